using FluffyUnderware.Curvy;
using FluffyUnderware.Curvy.Examples;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class CockpitTests : EngineTest
{
    /// <summary>
    /// Adds T to the GameObject of the given component and returns it.
    /// </summary>
    static T AddTo<T>(Component component) where T : Component { return component.gameObject.AddComponent<T>(); }
    static Vector3 Vector(float x, float y, float z) { return new Vector3(x, y, z); }
    /// <summary>
    /// Creates a bare named object at the given world position; the tests use these as camera
    /// targets, pivots and reference points.
    /// </summary>
    static Transform At(string name, float x, float y, float z) { var point = new GameObject(name).transform; point.position = Vector(x, y, z); return point; }

    [Fact]
    public void InstrumentsAndWidgetsShowTheirState()
    {
        var player = Inactive("Player");
        player.tag = "Player";
        player.transform.position = Vector(0, 120, 0);
        player.transform.rotation = Quaternion.Euler(-30, 0, 20);
        player.AddComponent<GAircraft>().inputThrottle_output = 0.75f;
        player.AddComponent<Aircraft>();
        player.SetActive(true);
        var bar = Build<Slider>("Bar");
        bar.maxValue = 1000;
        Text altitude = Build<Text>("Alt"), speed = Build<Text>("Speed"), debug = Build<Text>("Debug");
        AddTo<Altimeter>(altitude)._altimeterSlider = bar;
        AddTo<Speedometer>(speed)._player = player.transform;
        AddTo<DebugInfoLabel>(debug);
        var horizon = Build<AttitudeIndicator>("Horizon", null, "_airplane", player.transform).transform;
        var logo = Inactive("Logo");
        var label = Build<Text>("Charges");
        var water = Build<WaterIndicator>("Water", null, "_indicatorGO", logo, "_label", label, "_charges", 3);
        var heat = AddTo<OverheatIndicator>(Build<Image>("Heat"));
        var led = AddTo<Image>(Build<Blink>("Led"));
        var anim = Build<FireButtonAnimation>("Fire", null, "_idle", new Sprite(), "_fire", new Sprite());
        var fire = AddTo<Image>(anim);
        var rect = (RectTransform)new GameObject("Forward", typeof(RectTransform)).transform;
        rect.anchoredPosition = new Vector2(10, 5);
        var button = AddTo<ForwardBackwardButton>(rect);
        Set(button, "_newY", 40f);
        // Ten 0.02 s steps each move the player 0.2 along z, which is 10 units a second. At 1.944
        // knots per metre per second that is 19.4, matching the expected 019 knots, while the
        // height stays at 120.
        for (int i = 0; i < 10; i++)
        {
            player.transform.position += Vector(0, 0, 0.2f);
            Run(0.02f);
        }
        Assert.True(altitude.text == "+120 m" && bar.value == 120 && speed.text == "019 knots");
        Assert.StartsWith("Throttle = 0.75\nAltitude = 120", debug.text);
        // The player has pitch -30 and roll 20; the horizon's expected local roll of 340 is those
        // 20 degrees turned the other way (360 - 20).
        Near(Vector(0, -56.5f, 0), horizon.localPosition, 0.01f);
        Assert.Equal(340f, horizon.localEulerAngles.z, 1f);
        Assert.True(logo.activeSelf && label.text == "3/3");
        // The indicator starts at 3/3 charges, and one spend lowers the label to 2/3.
        water.SpendCharge();
        Assert.Equal("2/3", label.text);
        heat.SetHeatingValue(0.5f);
        Assert.Equal(0.4195f, Get<Image>(heat, "_mask").fillAmount, 0.001f);
        // Pressing moves the button to the stored _newY of 40 with x kept at 10; releasing returns
        // it to its starting (10, 5).
        button.OnButtonDown();
        Assert.Equal(new Vector2(10, 40), rect.anchoredPosition);
        button.OnButtonUp();
        Assert.Equal(new Vector2(10, 5), rect.anchoredPosition);
        // Right after firing the fire sprite is shown, and after 0.12 s of run time the idle
        // sprite is back.
        anim.Fire();
        Assert.Same(anim._fire, fire.sprite);
        Run(0.12f);
        Assert.Same(anim._idle, fire.sprite);
        // After 0.1 s more the blinking Image is enabled, and after a further 0.16 s it is
        // disabled.
        Run(0.1f);
        Assert.True(led.enabled);
        Run(0.16f);
        Assert.False(led.enabled);
    }

    [Fact]
    public void FollowCameraDragsAndSwitches()
    {
        // The external pair looks from (0, 0, -10) toward (0, 0, 10). The interior pair looks from
        // the seat at the origin toward the nose at (-5, 0, 0), so its forward is (-1, 0, 0).
        Transform target = At("Target", 0, 0, 10), pivot = At("Pivot", 0, 0, -10), nose = At("Nose", -5, 0, 0), seat = At("Seat", 0, 0, 0);
        var cam = Build<CameraFollow>("Camera", null, "Target", target, "Pivot", pivot);
        var change = Build<ChangeCamera>("Switch", null, "_camera", cam, "_externalTarget", target,
            "_externalPivot", pivot, "_interiorTarget", nose, "_interiorPivot", seat);
        Run(0.02f);
        // After one step the camera sits on its pivot.
        Near(pivot.position, cam.transform.position, 0.01f);
        cam.OnBeginDrag();
        Input.mousePosition = Vector(270, 0, 0); // 90 degrees
        Run(0.1f);
        // The drag turns the view a quarter turn, so forward swings from +z to +x.
        Near(Vector3.right, cam.transform.forward, 0.01f);
        cam.OnEndDrag();
        // The first switch moves the camera to the interior pair; the second restores the external
        // pivot and target.
        change.Switch();
        Run(0.02f);
        Near(Vector(-1, 0, 0), cam.transform.forward, 0.01f);
        change.Switch();
        Assert.True(cam.Pivot == pivot && cam.Target == target);
    }

    [Fact]
    public void PivotSelectCockpitToggleAndOrbit()
    {
        Transform[] pivots = { At("P0", 0, 0, 0), At("P1", 3, 2, 1) };
        var cam = At("Cam", 9, 9, 9);
        var selector = Build<CameraPivotSelector>("Pivots", null, "_pivots", pivots, "_camera", cam);
        // Indices 2 and -1 lie outside the two-element array. The assert shows they leave the
        // camera parented to pivots[1] at zero local position.
        selector.SetPivot(1);
        selector.SetPivot(2);
        selector.SetPivot(-1);
        Assert.True(cam.parent == pivots[1] && cam.localPosition == Vector3.zero);

        // CurrentPlane 1 picks cockpit C1 and model Jet. The first switch shows that cockpit and
        // hides the exterior camera and both models; the second brings back the exterior and the
        // chosen model.
        Build<GameManager>("GameManager").CurrentPlane = 1;
        GameObject[] models = { new GameObject("Cub"), new GameObject("Jet") }, cockpits = { Inactive("C0"), Inactive("C1") };
        var exterior = new GameObject("Exterior");
        var planes = Build<PlaneSelector>("Planes", null, "_planes", models);
        var cockpit = Build<CockpitCamera>("Cockpit", null, "_cockpits", cockpits, "_exteriorCamera", exterior, "_planeSelector", planes);
        Run(0.02f);
        cockpit.SwitchCamera();
        Assert.True(cockpits[1].activeSelf && !exterior.activeSelf && !models[1].activeSelf && !models[0].activeSelf);
        cockpit.SwitchCamera();
        Assert.True(exterior.activeSelf && models[1].activeSelf && !cockpits[1].activeSelf);

        var orbit = Build<OrbitCockpitCamera>("Orbit", cockpits[1]);
        // Angle in degrees between the orbit camera's local rotation and identity.
        System.Func<float> angle = () => Quaternion.Angle(Quaternion.identity, orbit.transform.localRotation);
        // The drag goes on while the cockpit view is switched off and on again. After 0.5 s the
        // view has turned about 89.5 degrees, and once the drag ends it returns to 0 within 0.3 s.
        cockpit.SwitchCamera();
        Run(0.02f);
        orbit.OnBeginDrag();
        Input.mousePosition = Vector(270, 0, 0);
        orbit.OnDrag();
        cockpit.SwitchCamera();
        Input.mousePosition = Vector3.zero;
        orbit.OnDrag();
        orbit.OnEndDrag();
        cockpit.SwitchCamera();
        Run(0.5f);
        Assert.Equal(89.5f, angle(), 0.5f);
        orbit.OnEndDrag();
        Run(0.3f);
        Assert.Equal(0f, angle(), 0.5f);
    }

    [Fact]
    public void PauseSettingsRestartAndHangar()
    {
        // The GameManager object is kept through the Mission load, which in this stub empties the
        // scene of every other object.
        Build<DontDestroyOnLoad>("GameManager").gameObject.AddComponent<GameManager>();
        SceneManager.LoadScene("Mission");
        var tilt = Build<TiltControls>("Plane");
        GameObject joystick = Inactive("Joystick"), paused = Inactive("Pause"), menu = Inactive("Settings");
        var pause = paused.AddComponent<PauseScreen>();
        var settings = menu.AddComponent<SettingsScreen>();
        pause._settingsScreen = menu;
        Set(settings, "_tiltControl", tilt, "_joystick", joystick, "_pauseScreen", paused);
        var button = Build<PauseButton>("Button", null, "_pauseScreen", paused);
        // While paused, time scale is 0, and a tilt of 0.5 does not reach HorizontalTurn.
        button.Pause();
        Input.acceleration = Vector(0.5f, 0, 0);
        Run(0.1f);
        Assert.True(Time.timeScale == 0 && paused.activeSelf && tilt.HorizontalTurn == 0);
        pause.GoToSettings();
        Assert.True(menu.activeSelf && !paused.activeSelf);
        // Choosing the joystick disables tilt control, shows the joystick and goes from settings
        // back to the pause screen.
        settings.SetJoystickControl();
        Assert.True(joystick.activeSelf && !tilt.enabled && paused.activeSelf && !menu.activeSelf);
        settings.SetTiltControl();
        // After resuming with tilt control, one 0.02 s step is enough for HorizontalTurn to follow
        // the 0.5 tilt.
        pause.ResumeGame();
        Run(0.02f);
        Assert.True(Time.timeScale == 1 && !paused.activeSelf && !joystick.activeSelf && tilt.HorizontalTurn > 0.49f);
        button.Pause();
        // Restarting reloads Mission, which removes the pause screen object, so it compares equal
        // to null, and leaves time scale at 1.
        pause.RestartMission();
        Assert.True(SceneManager.GetActiveScene().name == "Mission" && paused == null && Time.timeScale == 1);
        new GameObject("Pause").AddComponent<PauseScreen>().GoToHangar();
        Assert.Equal("Hangar", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void EngineGearCrashAndCheckPointSounds()
    {
        PlayerPrefs.SetFloat("Sound", 0.5f);
        // The object stays inactive until every component and AudioSource is in place, then it is
        // activated.
        var go = Inactive("Visual models");
        var wheels = new GameObject("Wheels");
        Build<GearAnimation>("Gear", go, "wheels", wheels);
        go.AddComponent<GAircraft>().inputThrottle_output = 1;
        go.AddComponent<ThrottleReplicator>().throttle = 1;
        var sounds = go.AddComponent<SoundManager>();
        // Gives every public AudioSource field of SoundManager its own AudioSource on the object.
        foreach (var field in typeof(SoundManager).GetFields())
        {
            if (field.FieldType == typeof(AudioSource)) { field.SetValue(sounds, go.AddComponent<AudioSource>()); }
        }
        go.SetActive(true);
        Run(0.02f);
        // With the saved volume of 0.5 and full throttle, the expected full-engine volume 0.375 is
        // 0.75 of 0.5, and the idle volume 0.125 is 0.25 of 0.5.
        Assert.True(sounds.engineFull.pitch == 1.25f && sounds.engineFull.volume == 0.375f && sounds.engineIdle.volume == 0.125f);
        // Retracting hides the wheels and starts gearStart. gearMiddle is not yet playing at 0.9
        // s, is playing by 1.1 s, is joined by gearEnd by 3.1 s, and has stopped by 4.1 s.
        new WheelEvent { isRetracting = true }.OnStateEnter(null, default(AnimatorStateInfo), 0);
        Assert.True(!wheels.activeSelf && sounds.gearStart.isPlaying);
        Run(0.9f);
        Assert.False(sounds.gearMiddle.isPlaying);
        Run(0.2f);
        Assert.True(sounds.gearMiddle.isPlaying && !sounds.gearEnd.isPlaying);
        Run(2);
        Assert.True(sounds.gearEnd.isPlaying && sounds.gearMiddle.isPlaying);
        Run(1);
        Assert.False(sounds.gearMiddle.isPlaying);
        sounds.CheckPoint();
        Assert.True(sounds.checkPoint.isPlaying);
        // A WheelEvent that is not retracting shows the wheels again, and gearMiddle is left at
        // pitch 1 and the saved volume of 0.5.
        new WheelEvent().OnStateEnter(null, default(AnimatorStateInfo), 0);
        Assert.True(wheels.activeSelf && sounds.gearMiddle.pitch == 1 && sounds.gearMiddle.volume == 0.5f);
        sounds.prop = true;
        Run(0.02f);
        Assert.True(sounds.engineIdle.pitch == 1.2f && sounds.engineFull.pitch == 1);
        sounds.engineFull.Play();
        // Death plays crash and stops the engine and gear sounds; with true, the engine keeps
        // playing and crashWater stays silent.
        sounds.Death();
        Assert.True(sounds.crash.isPlaying && !sounds.engineFull.isPlaying && !sounds.gearEnd.isPlaying);
        sounds.engineFull.Play();
        sounds.Death(true);
        Assert.True(sounds.engineFull.isPlaying && !sounds.crashWater.isPlaying);
    }

    [Fact]
    public void VolumesDefaultSavedAndApplied()
    {
        AudioSource sfx = Build<AudioSource>("Sfx"), music = Build<AudioSource>("Music"), radio = Build<AudioSource>("Radio");
        Build<SetSound>("SetSound", null, "Sound", sfx, "Music", music);
        Run(0.02f);
        // With no saved Sound value, 0.5 is stored and applied to music.
        Assert.True(PlayerPrefs.GetFloat("Sound") == 0.5f && music.volume == 0.5f);
        PlayerPrefs.SetFloat("Sound", 0.8f);
        var engine = Build<AudioSource>("Engine");
        engine.volume = 0.5f;
        AddTo<SetSoundAirPlane>(engine);
        var volume = Build<VolumeSlider>("Volume", null, "_audioSources", new[] { radio });
        var slider = AddTo<Slider>(volume);
        var sound = AddTo<Slider>(Build<VolumeLoad>("Sound slider"));
        Run(0.02f);
        // With 0.8 saved, the engine's own 0.5 becomes 0.4 (0.5 × 0.8), while the effects source,
        // both sliders and the radio take 0.8 itself.
        Assert.True(engine.volume == 0.4f && sfx.volume == 0.8f && slider.value == 0.8f && radio.volume == 0.8f && sound.value == 0.8f);
        // Moving the slider saves the new value and applies it to the listed sources.
        volume.OnValueChanged(0.3f);
        Assert.True(PlayerPrefs.GetFloat("Sound") == 0.3f && radio.volume == 0.3f);
    }

    [Fact]
    public void VideoPopupShownOnce()
    {
        var first = Inactive("Popup");
        // The first popup, built with _once false, is shown; a second one built with the default
        // setting stays hidden.
        Build<VideoPopup>("Video", null, "_videoPopup", first, "_once", false);
        Run(0.02f);
        var second = Inactive("Popup");
        Build<VideoPopup>("Video", null, "_videoPopup", second);
        Run(0.02f);
        Assert.True(first.activeSelf && !second.activeSelf);
    }

    [Fact]
    public void KeptObjectSurvivesSceneLoad()
    {
        GameObject kept = Build<DontDestroyOnLoad>("Kept").gameObject, other = new GameObject("Other");
        SceneManager.LoadScene("Hangar");
        // The kept object survives the Hangar load, and the other is gone.
        Assert.True(kept != null && other == null);
    }

    [Fact]
    public void SplineMotorAxisAndMetadataHeight()
    {
        var spline = Build<CurvySpline>("Spline");
        Build<HeightMetadata>("CP0", spline.gameObject, "m_Height", 0.2f);
        Build<HeightMetadata>("CP1", spline.gameObject, "m_Height", 0.6f).transform.position = Vector(10, 0, 0);
        // Vertical input 0.5 at MaxSpeed 5 for 1 s gives 0.5 × 5 × 1 = 2.5, the expected distance
        // along the spline from (0, 0, 0) toward (10, 0, 0).
        Input.SetAxis("Vertical", 0.5f);
        var motor = Build<MotorController>("Car", null, "Spline", spline, "MaxSpeed", 5f);
        var lift = Build<MetaDataController>("Lift", null, "Spline", spline, "Speed", 5f, "m_MaxHeight", 10f);
        Run(1);
        Near(Vector(2.5f, 0, 0), motor.transform.position, 0.01f);
        // At x = 5, halfway between the control points, the heights 0.2 and 0.6 average 0.4, and
        // 0.4 times m_MaxHeight 10 gives the expected y of 4.
        Near(Vector(5, 4, 0), lift.transform.position, 0.01f);
        var junction = Build<MDJunctionControl>("Junction");
        // Each Toggle flips UseJunction, which starts out false.
        junction.Toggle();
        Assert.True(junction.UseJunction);
        junction.Toggle();
        Assert.False(junction.UseJunction);
    }
}
