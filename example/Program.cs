/*
 * Runs the game's scripts as a console program. It builds each scene's objects in code, fills
 * their serialized fields, steps frames through EngineLoop and prints the text the labels end up
 * holding. The manager object is built once, before the first LoadScene. The hangar pass loops
 * five times, calling UnlockPlane whenever the buy button is showing and then NextPlane. The
 * flight pass calibrates tilt at rest, tilts the device, raises the throttle and prints eight
 * one-second samples.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part and no more: builds what the game's scenes would hold, sets the
/// serialized fields as the inspector would, feeds the device's tilt and runs frames through the
/// engine stand-in's loop, printing what the screens show.
/// </summary>
public static class Program
{
    public static void Main()
    {
        // ---- The GameManager object, kept across scenes
        GameObject manager = Inactive("GameManager");
        manager.tag = GameManager.Tag;
        GameManager gameManager = manager.AddComponent<GameManager>();
        manager.AddComponent<GameProgress>();
        Gold gold = manager.AddComponent<Gold>();
        Serialize(manager.AddComponent<UpgradeManager>(), "_upgradeValues", new[] { 3, 4, 5, 6, 8, 10 }, "_upgradePrices", new[] { 100, 200, 400, 800, 1600, 0 });
        IAPManager store = manager.AddComponent<IAPManager>();
        store.SmallGold = 1000;
        store.SmallRealMoney = 0.99f;
        manager.AddComponent<DontDestroyOnLoad>();
        manager.SetActive(true);

        // ---- The hangar
        SceneManager.LoadScene("Hangar");
        // This adds to whatever PlayerPrefs already holds under the gold key: with 500 saved,
        // Amount reads 2,000 afterwards, not 1,500.
        gold.Add(1500);
        string[] names = { "Cub", "Trainer", "Mustang", "Spitfire", "Jet" };
        GameObject canvas = Inactive("HangarCanvas");
        Hangar hangar = canvas.AddComponent<Hangar>();
        hangar._planeNames = names;
        hangar._planeCost = new[] { 0, 1000, 2500, 5000, 9000 };
        hangar._planes = new GameObject[5];
        hangar._dots = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            hangar._planes[i] = new GameObject("Model " + names[i]);
            hangar._dots[i] = new GameObject("Dot " + i);
            hangar._dots[i].SetActive(false);
        }
        hangar._nameLabel = Widget<Text>("Name");
        hangar._priceTag = Widget<Text>("Price");
        hangar._buyButton = new GameObject("Buy");
        hangar._notEnoughGold = new GameObject("Not enough gold");
        hangar._notEnoughGold.SetActive(false);
        canvas.SetActive(true);
        // One frame runs the pending Start messages, then FixedUpdate and Update, so the labels
        // read below show the state after the hangar's scripts have run once.
        EngineLoop.RunFrame(0.02f);

        // Gold.Format uses "#,0" in the invariant culture, so 12345 prints as 12,345.
        System.Console.WriteLine("== Hangar, gold " + Gold.Format(gold.Amount));
        for (int i = 0; i < 5; i++)
        {
            System.Console.WriteLine(hangar._nameLabel.text + "  price " + hangar._priceTag.text
                + (hangar._buyButton.activeSelf ? "  [buy]" : "  [unlocked]"));
            if (hangar._buyButton.activeSelf)
            {
                hangar.UnlockPlane();
                System.Console.WriteLine(hangar._notEnoughGold.activeSelf
                    ? "  buying: not enough gold"
                    : "  bought, gold left " + Gold.Format(gold.Amount));
                // Hidden again so that the next plane's attempt is judged by a fresh flag, not one
                // left over from this one.
                hangar._notEnoughGold.SetActive(false);
            }
            hangar.NextPlane();
        }
        hangar.NextPlane();
        System.Console.WriteLine("Selected plane: " + hangar._nameLabel.text + " (CurrentPlane " + gameManager.CurrentPlane + ")");

        // ---- A flight
        SceneManager.LoadScene("Mission");
        GameObject ground = new GameObject("Ground");
        // A slab one unit thick centred at y -0.5 has its top face at y 0 (-0.5 + 1/2). The
        // player, placed at y 100, therefore starts 100 units above it.
        ground.AddComponent<BoxCollider>().size = new Vector3(10000f, 1f, 10000f);
        ground.transform.position = new Vector3(0f, -0.5f, 0f);

        Slider throttle = Widget<Slider>("Throttle");
        throttle.value = 0.3f;
        GameObject player = Inactive("Player");
        player.tag = "Player";
        player.transform.position = new Vector3(0f, 100f, 0f);
        Airplane airplane = player.AddComponent<Airplane>();
        Serialize(airplane, "_throttleSlider", throttle);
        airplane.SpeedText = Widget<Text>("SpeedText");
        airplane.AltitudeText = Widget<Text>("AltitudeText");
        TiltControls tilt = player.AddComponent<TiltControls>();
        player.SetActive(true);

        // The device held level in landscape, then tilted right.
        Input.acceleration = new Vector3(0f, -0.7071f, -0.7071f);
        EngineLoop.RunFrame(0.02f);
        tilt.Calibrate();
        // Still unit length (0.25 + 0.375 + 0.375 = 1), with 0.5 on x, which is a 30-degree lean
        // since sin 30° = 0.5.
        Input.acceleration = new Vector3(0.5f, -0.6124f, -0.6124f);
        throttle.value = 1f;

        System.Console.WriteLine("== Flight, throttle raised from 0.3 to 1.0, device tilted right");
        for (int second = 1; second <= 8; second++)
        {
            // Run splits one second into Math.Round(1 / 0.02) = 50 frames, so the eight samples
            // span 400 frames.
            EngineLoop.Run(1f);
            System.Console.WriteLine("t=" + second + "s  speed " + airplane.SpeedText.text + "  altitude "
                + airplane.AltitudeText.text + "  heading " + player.transform.eulerAngles.y.ToString("0")
                + "  roll " + player.transform.eulerAngles.z.ToString("0"));
        }
    }

    private static GameObject Inactive(string name)
    {
        GameObject go = new GameObject(name);
        go.SetActive(false);
        return go;
    }

    private static T Widget<T>(string name) where T : Component
    {
        return new GameObject(name, typeof(RectTransform)).AddComponent<T>();
    }

    /// <summary>
    /// Sets private serialized fields, as the inspector would.
    /// </summary>
    private static void Serialize(object target, params object[] fields)
    {
        // fields alternates name and value, so the loop steps by two. An odd count makes fields[i
        // + 1] throw. A name that is not a private field of the target's own runtime class gives a
        // null FieldInfo, and SetValue then throws.
        for (int i = 0; i < fields.Length; i += 2)
        {
            target.GetType().GetField((string)fields[i], BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, fields[i + 1]);
        }
    }
}
