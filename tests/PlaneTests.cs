/*
 * Checks tilt steering, throttle, flight aids, airbrakes and spawn stabilizing by building
 * aircraft objects, faking accelerometer input with Hold and stepping the engine loop. Plane
 * builds the tilt-controlled Airplane with its throttle slider and speed and altitude texts,
 * Aircraft adds chosen parts beside GAircraft and Aircraft, and Brakes puts a BrakeController over
 * ground at a given height. Assertions read the texts, Euler angles, control outputs, and
 * rigidbody drag and angular velocity.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlaneTests : EngineTest
{
    // x tilts right; deg turns about the long axis, 45 is level.
    private static Vector3 Hold(float x, float deg)
    {
        // The sideways part is x and the rest, c = √(1 − x²), is split by the angle so the vector
        // keeps length 1: Hold(0, 45) is (0, -0.707, -0.707); Hold(0.5, 65) has c ≈ 0.866, y ≈
        // -0.366, z ≈ -0.785.
        float c = System.MathF.Sqrt(1f - x * x), r = deg * Mathf.Deg2Rad;
        return new Vector3(x, -c * System.MathF.Cos(r), -c * System.MathF.Sin(r));
    }

    private static Airplane Plane(float throttle)
    {
        var slider = Widget<Slider>("Throttle");
        slider.value = throttle;
        // Inactive at height 100 so Airplane has its slider and texts when it wakes; the hold
        // starts level.
        GameObject player = Inactive("Player");
        player.transform.position = Vector3.up * 100f;
        var plane = player.AddComponent<Airplane>();
        Set(plane, "_throttleSlider", slider, "SpeedText", Widget<Text>("Speed"), "AltitudeText", Widget<Text>("Altitude"));
        player.AddComponent<TiltControls>();
        player.SetActive(true);
        Input.acceleration = Hold(0f, 45f);
        return plane;
    }

    private static GAircraft Aircraft(float y, params System.Type[] parts)
    {
        GameObject go = Inactive("Aircraft");
        go.transform.position = Vector3.up * y;
        var aircraft = go.AddComponent<GAircraft>();
        go.AddComponent<Aircraft>();
        foreach (var part in parts) { go.AddComponent(part); }
        go.SetActive(true);
        return aircraft;
    }

    private static GAircraft Aided(float y) => Aircraft(y, typeof(Rigidbody), typeof(AutoHeightControl), typeof(AutoStabilizer), typeof(FlightAssist));

    private static BrakeController Brakes(float y)
    {
        // Ground top is 0, so y is height above it.
        Ground(0f);
        var go = new GameObject("Plane");
        go.transform.position = Vector3.up * y;
        go.AddComponent<Rigidbody>();
        return go.AddComponent<BrakeController>();
    }

    private static float Drag(Component c) => c.GetComponent<Rigidbody>().drag;

    [Fact]
    public void TiltSteersPlaneAndThrottleSetsSpeed()
    {
        Airplane plane = Plane(0.1f);
        Run(1f);
        // At throttle 0.1 speed reads 6 after a second while altitude falls about ten from 100.
        Assert.Equal("6", plane.SpeedText.text);
        Assert.InRange(int.Parse(plane.AltitudeText.text), 90, 91);
        // At full throttle with a 0.5 right tilt at angle 65, speed is still rising at one second
        // (5 to 9) and reads 20 after fifteen; heading turns right, roll lies between -15 and -1
        // and pitch between 5 and 15.
        Get<Slider>(plane, "_throttleSlider").value = 1f;
        Input.acceleration = Hold(0.5f, 65f);
        Run(1f);
        Assert.InRange(float.Parse(plane.SpeedText.text), 5f, 9f);
        Run(14f);
        Assert.Equal("20", plane.SpeedText.text);
        Vector3 e = plane.transform.eulerAngles;
        Assert.InRange(e.y, 5f, 90f);
        Assert.InRange(e.z, 345f, 359f);
        Assert.InRange(e.x, 5f, 15f);
    }

    [Fact]
    public void FullThrottleHoldsHeightAndTiltIsClampedToLimits()
    {
        Airplane plane = Plane(1f);
        Run(2f);
        Assert.Equal(100f, plane.transform.position.y, 0.01f);
        // x of 2 is beyond any real hold; after a minute pitch settles at 45 and roll at 345
        // (-15), so both are clamped.
        Input.acceleration = new Vector3(2f, 0.7071f, -0.7071f);
        Run(60f);
        Assert.Equal(45f, plane.transform.eulerAngles.x, 1f);
        Assert.Equal(345f, plane.transform.eulerAngles.z, 1f);
    }

    [Fact]
    public void BrakeStopsPlaneThenWinScreenOpensAndStopBrakingResumes()
    {
        Airplane plane = Plane(1f);
        GameObject win = Inactive("WinScreen");
        Build<GenericCondition>("Condition", null, "_winScreen", win);
        // Braking from 20 must not reach 0 by 4.8 s but must by 5.1 s, when the win screen shows;
        // StopBraking restores 20 within 0.1 s.
        plane.Brake();
        Run(4.8f);
        Assert.NotEqual("0", plane.SpeedText.text);
        Assert.False(win.activeSelf);
        Run(0.3f);
        Assert.Equal("0", plane.SpeedText.text);
        Assert.True(win.activeSelf);
        plane.StopBraking();
        Run(0.1f);
        Assert.Equal("20", plane.SpeedText.text);
    }

    [Fact]
    public void BrakingFreezesSteeringAndRebrakingStartsOver()
    {
        Airplane plane = Plane(1f);
        plane.Brake();
        Input.acceleration = Hold(0.5f, 45f);
        Run(2f);
        // 12 after 2 s fits a straight fall from 20 to 0 over 5 s (20 × 3/5); the right tilt must
        // leave rotation at zero.
        Assert.Equal("12", plane.SpeedText.text);
        // Braking again restarts the fall from 20, so two more seconds read 12, not 4.
        plane.StopBraking();
        plane.Brake();
        Run(2f);
        Assert.Equal("12", plane.SpeedText.text);
        Assert.Equal(Vector3.zero, plane.transform.eulerAngles);
    }

    [Fact]
    public void CalibrateMakesCurrentHoldLevel()
    {
        var tilt = Plane(1f).GetComponent<TiltControls>();
        Input.acceleration = Hold(0f, 20f);
        Run(0.02f);
        // Calibrate takes the hold at angle 20 as level, so both turns read 0; angle 50, 30
        // degrees past it, reads vertical turn -0.5.
        tilt.Calibrate();
        Run(0.02f);
        Assert.Equal(0f, tilt.HorizontalTurn, 0.01f);
        Assert.Equal(0f, tilt.VerticalTurn, 0.01f);
        Input.acceleration = Hold(0f, 50f);
        Run(0.02f);
        Assert.Equal(-0.5f, tilt.VerticalTurn, 0.01f);
    }

    [Fact]
    public void ThrottleButtonsRiseToCapAndFallAndReplicaLags()
    {
        GAircraft aircraft = Aircraft(0f, typeof(ThrottleControl));
        var control = aircraft.GetComponent<ThrottleControl>();
        var replica = Build<ThrottleReplicator>("Replica", aircraft.gameObject);
        // Up raises the output 0.1 per second, 0.2 at 2 s, stopping at 0.3; the replica lags
        // between 0.01 and 0.1. Down for 3.5 s brings 0.3 to 0 and no lower while the replica is
        // still above 0.01.
        control.Up = true;
        Run(2f);
        Assert.Equal(0.2f, aircraft.inputThrottle_output, 0.01f);
        Assert.InRange(replica.throttle, 0.01f, 0.1f);
        Run(2f);
        Assert.Equal(0.3f, aircraft.inputThrottle_output, 0.001f);
        control.Up = false;
        control.Down = true;
        Run(3.5f);
        Assert.Equal(0f, aircraft.inputThrottle_output);
        Assert.InRange(replica.throttle, 0.01f, 0.2f);
    }

    [Fact]
    public void UpBeatsDownIdleHoldsAndReplicaStaysWithin0To1()
    {
        GAircraft aircraft = Aircraft(0f, typeof(ThrottleControl));
        var control = aircraft.GetComponent<ThrottleControl>();
        var replica = Build<ThrottleReplicator>("Replica", aircraft.gameObject);
        // Both held, up wins and the output rises 0.1 in a second; with neither it holds.
        control.Up = control.Down = true;
        Run(1f);
        Assert.Equal(0.1f, aircraft.inputThrottle_output, 0.01f);
        control.Up = control.Down = false;
        Run(1f);
        Assert.Equal(0.1f, aircraft.inputThrottle_output, 0.01f);
        // Outputs of 5 and -5 written directly must leave the replica clamped at 1 and 0.
        aircraft.inputThrottle_output = 5f;
        Run(20f);
        Assert.Equal(1f, replica.throttle);
        aircraft.inputThrottle_output = -5f;
        Run(20f);
        Assert.Equal(0f, replica.throttle);
    }

    [Fact]
    public void AidsSetThrottleByHeightElevatorByPitchAndAssistRoll()
    {
        GAircraft aircraft = Aided(50f);
        var body = aircraft.GetComponent<Rigidbody>();
        // At height 50, pitch 20 and roll 30, aids settle throttle 0.2 and elevator 0.6 and spin
        // the body with negative y and z against the roll.
        aircraft.transform.rotation = Quaternion.Euler(20f, 0f, 30f);
        Run(4f);
        Assert.Equal(0.2f, aircraft.inputThrottle_output, 0.001f);
        Assert.Equal(0.6f, aircraft.inputElevator_output, 0.01f);
        Assert.True(body.angularVelocity.y < 0f && body.angularVelocity.z < 0f);
        // At 400 with roll 30 and no pitch, throttle drops to 0.05, elevator to 0.4, and no spin
        // is added.
        aircraft.transform.position = Vector3.up * 400f;
        aircraft.transform.rotation = Quaternion.Euler(0f, 0f, 30f);
        body.angularVelocity = Vector3.zero;
        Run(4f);
        Assert.Equal(0.05f, aircraft.inputThrottle_output, 0.001f);
        Assert.Equal(0.4f, aircraft.inputElevator_output, 0.01f);
        Assert.Equal(Vector3.zero, body.angularVelocity);
    }

    [Fact]
    public void NoseUpHeightMidwayAndRollLimit()
    {
        GAircraft aircraft = Aided(200f);
        var body = aircraft.GetComponent<Rigidbody>();
        // At height 200, nose 20 up and rolled 135, throttle becomes 0.125 and the preset elevator
        // 0.6 is pulled to 0.4.
        aircraft.inputElevator_output = 0.6f;
        aircraft.transform.rotation = Quaternion.Euler(-20f, 0f, 135f);
        Run(3f);
        Assert.Equal(0.125f, aircraft.inputThrottle_output, 0.001f);
        Assert.Equal(0.4f, aircraft.inputElevator_output, 0.01f);
        // pitch 20 of 60 keeps 2/3, roll 135 counts as 90
        Vector3 torque = (Vector3.up * -0.5333f - aircraft.transform.forward * 0.8f) * 150f;
        // 0.5333 is 0.8 × 2/3; the sum is scaled by 150 and its y and z compared with angular
        // velocity within 0.5.
        Assert.Equal(torque.y, body.angularVelocity.y, 0.5f);
        Assert.Equal(torque.z, body.angularVelocity.z, 0.5f);
    }

    [Fact]
    public void DragFollowsThrottleAndGearAndBrakesOnlyNearGround()
    {
        GAircraft aircraft = Aircraft(0f, typeof(Rigidbody), typeof(Airbrake));
        Run(0.02f);
        // Airbrake drag is 0.04 at zero throttle, 0.01 at full, and 0.04 again once gears are
        // down.
        Assert.Equal(0.04f, Drag(aircraft), 0.0001f);
        aircraft.inputThrottle_output = 1f;
        Run(0.02f);
        Assert.Equal(0.01f, Drag(aircraft), 0.0001f);
        aircraft.inputGears_output = 1f;
        Run(0.02f);
        Assert.Equal(0.04f, Drag(aircraft), 0.0001f);
        // At height 5 a full input gives drag 1 after two steps; raised to 20, a new input of 0.3
        // leaves drag at 1.
        BrakeController brakes = Brakes(5f);
        brakes.SetBrakeInput(1f);
        Run(0.04f);
        Assert.Equal(1f, Drag(brakes));
        brakes.transform.position = Vector3.up * 20f;
        Run(0.02f);
        brakes.SetBrakeInput(0.3f);
        Run(0.04f);
        Assert.Equal(1f, Drag(brakes));
    }

    [Fact]
    public void BrakesUsePreviousStepPermissionAndKeepItWithoutGround()
    {
        // Drag follows input only if the previous step allowed braking: at 7.9 the first step
        // gives 0, the second 0.5. At 8.1 the permission from the last 7.9 step still passes 0.7,
        // but the next input, 0.9, is refused.
        BrakeController brakes = Brakes(7.9f);
        brakes.SetBrakeInput(0.5f);
        Run(0.02f);
        Assert.Equal(0f, Drag(brakes));
        Run(0.02f);
        Assert.Equal(0.5f, Drag(brakes));
        brakes.transform.position = Vector3.up * 8.1f;
        brakes.SetBrakeInput(0.7f);
        Run(0.02f);
        Assert.Equal(0.7f, Drag(brakes));
        brakes.SetBrakeInput(0.9f);
        Run(0.02f);
        Assert.Equal(0.7f, Drag(brakes));
        // One step at height 1 restores permission; with the ground hidden it is kept, so drag
        // follows 0.2.
        brakes.transform.position = Vector3.up;
        Run(0.02f);
        GameObject.Find("Ground").SetActive(false);
        Run(0.02f);
        brakes.SetBrakeInput(0.2f);
        Run(0.02f);
        Assert.Equal(0.2f, Drag(brakes));
    }

    [Fact]
    public void SpawnStabilizerLocksRotationForItsTimeThenGoes()
    {
        GameObject go = Inactive("Plane");
        var body = go.AddComponent<Rigidbody>();
        body.angularDrag = 0.7f;
        // Angular drag must stay infinite through 1.9 s, return to the earlier 0.7 by 2.1 s, and
        // the component must remove itself.
        Set(go.AddComponent<SpawnStabilizer>(), "_timeToStabilize", 2f);
        go.SetActive(true);
        Run(1.9f);
        Assert.Equal(float.PositiveInfinity, body.angularDrag);
        Run(0.2f);
        Assert.Equal(0.7f, body.angularDrag);
        Assert.Null(go.GetComponent<SpawnStabilizer>());
    }
}
