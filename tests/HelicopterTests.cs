/*
 * Builds helicopter, cargo and shadow objects in an empty scene, steps the engine loop in 0.02 s
 * slices and checks positions and angles. Ground contact is faked by sending trigger and collision
 * messages with throwaway colliders. Real ground comes from the Ground helper's box, which
 * teleports and height checks find below a point. Helpers build objects inactive and set fields
 * before activating them, so components see those fields when they wake, and then run one step so
 * start-up is done before any reads.
 */
using UnityEngine;
using Xunit;

public class HelicopterTests : EngineTest
{
    /// <summary>
    /// Returns a box collider on its own object, trigger or not, to pass as the argument of trigger
    /// and collision messages.
    /// </summary>
    private static Collider Col(bool trigger)
    {
        var c = new GameObject("Collider").AddComponent<BoxCollider>();
        c.isTrigger = trigger;
        return c;
    }

    /// <summary>
    /// Held state stays set until changed, so tests must release keys themselves.
    /// </summary>
    private static void Keys(bool held, params KeyCode[] keys)
    {
        foreach (KeyCode key in keys) { Input.SetKey(key, held); }
    }

    private static Transform Child(string name, GameObject parent)
    {
        var t = new GameObject(name).transform;
        t.parent = parent.transform;
        return t;
    }

    /// <summary>
    /// The helicopter root stays inactive at height 10 while the Stabilizer (holding Model) and
    /// Camera children are made and assigned, so the dynamics component sees all three transforms
    /// when it wakes. stab is handed back so tests can read the rotation the controls give it.
    /// </summary>
    private HelicopterDynamics Heli(out Transform stab)
    {
        Build<TrasportAceAchievement>("Ace");
        var root = Inactive("Helicopter");
        root.transform.position = new Vector3(0f, 10f, 0f);
        stab = Child("Stabilizer", root);
        Build<GroundDetection>("GroundDetection", root);
        var heli = root.AddComponent<HelicopterDynamics>();
        Set(heli, "_stabilizer", stab, "_helicopter", Child("Model", stab.gameObject), "_camera", Child("Camera", root));
        root.SetActive(true);
        Run(0.02f);
        return heli;
    }

    [Fact]
    public void UpClimbsForwardOnlyAirborneAndYawTurns()
    {
        var heli = Heli(out Transform stab);
        var ground = heli.GroundDetectionComponent.gameObject;
        // A non-trigger collider entering marks the helicopter grounded; for one second forward,
        // down and yaw must leave it within 0.001 of its start and the stabilizer unturned.
        ground.SendMessage("OnTriggerEnter", Col(false));
        heli.Forward = heli.Down = true;
        heli.Yaw = 1f;
        Run(1f);
        Near(new Vector3(0f, 10f, 0f), heli.transform.position, 0.001f);
        Assert.Equal(0f, stab.localEulerAngles.y);
        // Once off the ground, one second of up plus forward must lift it more than 5 above its
        // start of 10 and carry it over 10 units sideways, while yaw 1 turns the stabilizer
        // between 30 and 180 degrees.
        ground.SendMessage("OnTriggerExit", Col(false));
        heli.Down = false;
        heli.Up = true;
        Run(1f);
        Vector3 p = heli.transform.position;
        Assert.True(p.y > 15f && new Vector2(p.x, p.z).magnitude > 10f);
        Assert.InRange(stab.localEulerAngles.y, 30f, 180f);
    }

    [Fact]
    public void PitchHeldWithinLimitsAndDownBackwardWhenAirborne()
    {
        var heli = Heli(out Transform stab);
        // With no ground trigger sent it counts as airborne, so down with backward drops it below
        // 9 and back past z -5 in a second.
        heli.Down = heli.Backward = true;
        Run(1f);
        Assert.True(heli.transform.position.y < 9f && heli.transform.position.z < -5f);
        heli.Down = heli.Backward = false;
        // Each pitch is held for 150 steps, three seconds; pitch must never pass 60 degrees either
        // way and must end at -60 times the input, so -1 ends at +60 and 1 at -60.
        foreach (float pitch in new[] { -1f, 1f })
        {
            heli.Pitch = pitch;
            for (int i = 0; i < 150; i++)
            {
                Run(0.02f);
                Assert.InRange(Mathf.DeltaAngle(0f, stab.localEulerAngles.x), -60.01f, 60.01f);
            }
            Assert.Equal(-60f * pitch, Mathf.DeltaAngle(0f, stab.localEulerAngles.x), 0);
        }
    }

    [Fact]
    public void TeleportLandsOnGroundBelowThenDescendsHalfASecond()
    {
        Ground(0f);
        var heli = Heli(out Transform stab);
        // Ground top is 0, so teleporting from height 40 must put the helicopter straight down at
        // (50, 0, 20) facing yaw 90 before any step runs.
        heli.Teleport(new Vector3(50f, 40f, 20f), Quaternion.Euler(0f, 90f, 0f));
        Assert.Equal(new Vector3(50f, 0f, 20f), heli.transform.position);
        Assert.Equal(90f, stab.eulerAngles.y, 2);
        // drop is how far one step lowers it. Step 0 is skipped, steps 1 to 25 must each drop more
        // than the last, step 26 is free, and later drops must not grow: the descent speeds up for
        // about 25 × 0.02 = 0.5 s.
        float last = 0f;
        for (int i = 0; i < 50; i++)
        {
            float y = heli.transform.position.y;
            Run(0.02f);
            float drop = y - heli.transform.position.y;
            Assert.True(i == 0 || i == 26 || (i < 26 ? drop > last : drop <= last));
            last = drop;
        }
    }

    [Fact]
    public void TeleportAfterFlightStaysWhereItLanded()
    {
        Ground(3f);
        var heli = Heli(out Transform stab);
        heli.Forward = heli.Up = true;
        heli.Yaw = 1f;
        Run(3f);
        heli.Forward = heli.Up = false;
        heli.Yaw = 0f;
        Run(0.02f);
        // Ground top is 3, so the teleport lands at (60, 3, 60); held grounded for three seconds
        // it must not move, and after leaving the ground its yaw must read 0 from the identity
        // rotation, not the heading flown before.
        heli.Teleport(new Vector3(60f, 100f, 60f), Quaternion.identity);
        heli.GroundDetectionComponent.gameObject.SendMessage("OnTriggerEnter", Col(false));
        Run(3f);
        Near(new Vector3(60f, 3f, 60f), heli.transform.position, 0.001f);
        heli.GroundDetectionComponent.gameObject.SendMessage("OnTriggerExit", Col(false));
        Run(0.1f);
        Assert.Equal(0f, Mathf.DeltaAngle(0f, stab.eulerAngles.y), 1);
    }

    [Fact]
    public void TeleportWithNothingBelowKeepsThePoint()
    {
        var heli = Heli(out Transform stab);
        // This ground is made after the helicopter with its top at 60, above the target height 40,
        // so nothing lies below and the point is kept.
        Ground(60f);
        heli.Teleport(new Vector3(5f, 40f, 5f), Quaternion.identity);
        Assert.Equal(new Vector3(5f, 40f, 5f), heli.transform.position);
    }

    /// <summary>
    /// The model is made first so it can fill the _helicopter field, then parented under the built
    /// object.
    /// </summary>
    private static FakeControl2 Fake(out Transform model)
    {
        model = new GameObject("Model").transform;
        var fake = Build<FakeControl2>("Helicopter", null, "_helicopter", model);
        model.parent = fake.transform;
        Run(0.02f);
        return fake;
    }

    [Fact]
    public void ButtonsEaseFiftyUnitsAndThirtyDegreesKeysTiltModel()
    {
        var fake = Fake(out Transform model);
        fake.MoveUp();
        Run(2f);
        fake.TurnRight();
        Run(2f);
        fake.MoveForward();
        Run(2f);
        // Up eases 50 units, turn right 30 degrees, and forward 50 units along heading 30: x = 50
        // × sin 30 = 25, z = 50 × cos 30 ≈ 43.3.
        Near(new Vector3(25f, 50f, 43.3f), fake.transform.position);
        // With W and D held the model must pitch 25 to 30 degrees and roll -30 to -25 (local z 330
        // to 335).
        Keys(true, KeyCode.W, KeyCode.D);
        Run(1f);
        Assert.InRange(model.localEulerAngles.x, 25f, 30.01f);
        Assert.InRange(model.localEulerAngles.z, 329.99f, 335f);
    }

    [Fact]
    public void SpaceBeatsForwardAndReleasedKeysLevelModel()
    {
        var fake = Fake(out Transform model);
        Transform t = fake.transform;
        Keys(true, KeyCode.S, KeyCode.A);
        Run(1f);
        Assert.True(t.position.z < -30f && t.eulerAngles.y > 300f && model.localEulerAngles.z > 25f);
        // S and A stay held; with Space added, height must pass 30 in a second and z must not
        // grow, so W adds no forward motion.
        Keys(true, KeyCode.Space, KeyCode.W);
        float z = t.position.z;
        Run(1f);
        Assert.True(t.position.y > 30f && t.position.z <= z + 0.01f);
        Assert.InRange(model.localEulerAngles.x, 330f, 335f);
        // Releasing all keys must level the model within half a degree in two seconds.
        Keys(false, KeyCode.Space, KeyCode.W, KeyCode.S, KeyCode.A);
        Run(2f);
        Assert.True(Quaternion.Angle(model.localRotation, Quaternion.identity) < 0.5f);
    }

    [Fact]
    public void BodyHitCrashesGearHitAndGroundTriggerGroundTriggersIgnored()
    {
        var screen = Inactive("CrashScreen");
        Build<ConditionCrash>("Conditions", null, "_crashScreen", screen);
        var ace = Build<TrasportAceAchievement>("Ace");
        var go = new GameObject("Plane");
        Collider body = go.AddComponent<BoxCollider>();
        go.AddComponent<GAircraft>();
        go.AddComponent<CrashDetector>();
        go.AddComponent<CrashDetection>();
        var ground = go.AddComponent<GroundDetection>();
        var aircraft = go.AddComponent<Aircraft>();
        var gear = Child("Gear", go).gameObject;
        gear.AddComponent<GSLandingGearAux>();
        Run(0.02f);
        // A contact made with the gear's new collider and the body grounds the aircraft without
        // crashing it; the exit message clears grounding.
        go.SendMessage("OnCollisionEnter", new Collision(new ContactPoint(gear.AddComponent<BoxCollider>(), body)));
        Assert.True(aircraft.IsGrounded && !aircraft.IsCrashed);
        go.SendMessage("OnCollisionExit");
        Assert.False(aircraft.IsGrounded);
        // A contact between the body and a separate collider counts as a crash.
        go.SendMessage("OnCollisionEnter", new Collision(new ContactPoint(body, Col(false))));
        Assert.True(aircraft.IsCrashed);
        // A trigger collider entering must neither show the crash screen nor ground the
        // GroundDetection component.
        go.SendMessage("OnTriggerEnter", Col(true));
        Assert.False(screen.activeSelf || ground.IsGrounded);
        // The non-trigger body entering grounds it and a trigger collider's exit leaves it
        // grounded; by then the crash screen shows and one landing is counted. Only the body's own
        // exit clears grounding.
        go.SendMessage("OnTriggerEnter", body);
        go.SendMessage("OnTriggerExit", Col(true));
        Assert.True(screen.activeSelf && ground.IsGrounded && ace.timesLanded == 1);
        go.SendMessage("OnTriggerExit", body);
        Assert.False(ground.IsGrounded);
    }

    [Fact]
    public void CargoFallsFreeRaisesEventAfterTenSecondsHighDropEarnsFlag()
    {
        int raised = 0;
        Build<CrashTrigger>("CrashTrigger").gameObject.AddComponent<CargoTrigger>().CargoEvent += () => raised++;
        var heli = Build<DropCargoHeightCheck>("Helicopter");
        heli.transform.position = new Vector3(0f, 200f, 0f);
        // With no ground, a height check at 200 sets the unlock flag.
        heli.HeightCheck();
        Assert.True(heli.CargoUnlockAchievement);
        var cargo = Inactive("Cargo");
        cargo.transform.parent = heli.transform;
        // The cargo starts one unit below, at world height 199; activated, it must drop its
        // parent, so moving the helicopter leaves it at 199.
        cargo.transform.localPosition = Vector3.down;
        cargo.AddComponent<Cargo>();
        cargo.SetActive(true);
        heli.transform.position = Vector3.zero;
        Assert.True(cargo.transform.parent == null);
        Near(new Vector3(0f, 199f, 0f), cargo.transform.position, 0.001f);
        // The event must not fire by 9.9 s and must fire once by 10.1 s; deactivating the cargo
        // destroys it, which the engine's null comparison reports.
        Run(9.9f);
        Assert.Equal(0, raised);
        Run(0.2f);
        Assert.Equal(1, raised);
        cargo.SetActive(false);
        Assert.True(cargo == null);
    }

    [Fact]
    public void GroundWithin150KeepsFlagOff()
    {
        Ground(0f);
        var heli = Build<DropCargoHeightCheck>("Helicopter");
        // Ground top 0: height 149 leaves the flag off and 151 sets it.
        heli.transform.position = new Vector3(0f, 149f, 0f);
        heli.HeightCheck();
        Assert.False(heli.CargoUnlockAchievement);
        heli.transform.position = new Vector3(0f, 151f, 0f);
        heli.HeightCheck();
        Assert.True(heli.CargoUnlockAchievement);
    }

    [Fact]
    public void ShadowWhereLightRayMeetsGroundAndTrailFadesInByHeight()
    {
        var plane = new GameObject("Airplane");
        plane.transform.eulerAngles = new Vector3(10f, 40f, 0f);
        var trail = plane.AddComponent<LineRenderer>();
        plane.AddComponent<VaporGenerator>();
        new GameObject("LightDirection").transform.position = new Vector3(1f, -1f, 0f);
        Build<GameManager>("GameManager").CurrentPlane = 1;
        Ground(0f);
        var loc = new GameObject("CasterLocation");
        loc.transform.position = new Vector3(0f, 50f, 0f);
        var shadow = new GameObject("Shadow");
        GameObject[] shadows = { Inactive("Shadow0"), Inactive("Shadow1") };
        Build<ShadowCaster>("ShadowCaster", null, "shadowCasterLoc", loc, "shadow", shadow, "shadows", shadows);
        // Trail alpha must equal (y - 100) / 150 clamped to 0..1: heights 40, 175 and 250 give 0,
        // 0.5 and 1.
        foreach (float y in new[] { 40f, 175f, 250f })
        {
            plane.transform.position = new Vector3(0f, y, 0f);
            Run(0.02f);
            Assert.Equal(Mathf.Clamp01((y - 100f) / 150f), trail.startColor.a, 3);
        }
        Assert.True(shadows[1].activeSelf && !shadows[0].activeSelf);
        // A ray from (0, 50, 0) along the LightDirection position (1, -1, 0) meets y = 0 at x =
        // 50; the shadow sits 0.25 above, and shadows[1], picked by plane 1, copies only the yaw
        // of 40.
        Near(new Vector3(50f, 0.25f, 0f), shadow.transform.position, 0.01f);
        Near(new Vector3(0f, 40f, 0f), shadows[1].transform.localEulerAngles, 0.01f);
    }
}
