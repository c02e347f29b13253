/*
 * Checks the hangar, upgrade, shop and win screens and the push and notification listeners against
 * a manager object from Manager that holds gold, progress, upgrade tables and pack values and
 * survives scene loads. Shared Text and Slider widgets and a hidden warning object are handed to
 * each screen through its serialized fields and read back to see what it shows. Output captures
 * the console lines written for analytics events and opened links. Listener tests clear a static
 * instance flag first, and the push test answers on a local HTTP listener.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : EngineTest
{
    const string Open = "Application.OpenURL: ";
    GameObject manager, warn;
    Gold gold;
    Text[] texts;
    Slider[] sliders;

    void Manager(int gold, LandingMissionInfo info = null)
    {
        // Built inactive and tagged so each component has its fields when it wakes. The tests read
        // level n as _upgradeValues[n] at price _upgradePrices[n]: level 0 is value 3 for 100,
        // level 5 value 10.
        manager = Inactive("GameManager");
        manager.tag = GameManager.Tag;
        Set(manager.AddComponent<GameManager>(), "_currentInfo", info);
        manager.AddComponent<GameProgress>();
        this.gold = manager.AddComponent<Gold>();
        Set(manager.AddComponent<UpgradeManager>(), "_upgradeValues", new[] { 3, 4, 5, 6, 8, 10 }, "_upgradePrices", new[] { 100, 200, 400, 800, 1600, 0 });
        Set(manager.AddComponent<IAPManager>(), "SmallGold", 1000, "MediumGold", 5000, "BigGold", 12000,
            "SmallRealMoney", 0.99f, "MediumRealMoney", 4.99f, "BigRealMoney", 19.99f);
        manager.AddComponent<DontDestroyOnLoad>();
        manager.SetActive(true);
        // Gold is added only once the Gold component is awake.
        this.gold.Add(gold);
        texts = Widgets<Text>(6);
        sliders = Widgets<Slider>(6);
        warn = Inactive("Warning");
    }

    /// <summary>
    /// ConvertAll over an empty array of length n calls the factory n times, giving n separate
    /// objects.
    /// </summary>
    static T[] Widgets<T>(int n) where T : Component => System.Array.ConvertAll(new T[n], _ => Widget<T>("W"));

    static GameObject[] NewObjects(int n, bool on) => System.Array.ConvertAll(new GameObject[n], _ => { var go = new GameObject("O"); go.SetActive(on); return go; });

    static string[] Texts(params Text[] texts) => texts.Select(x => x.text).ToArray();
    /// <summary>
    /// Indexes of objects active in their own right; used to check that exactly one plane or dot is
    /// selected.
    /// </summary>
    static int[] ActiveIndexes(GameObject[] a) => Enumerable.Range(0, a.Length).Where(i => a[i].activeSelf).ToArray();

    Hangar MakeHangar()
    {
        // Names, costs, five shown planes and five hidden dots are all set before the hangar
        // wakes.
        Hangar hangar = Inactive("Hangar").AddComponent<Hangar>();
        hangar._planeNames = new[] { "Cub", "Trainer", "Mustang", "Spitfire", "Jet" };
        hangar._planeCost = new[] { 0, 1000, 2500, 5000, 9000 };
        hangar._planes = NewObjects(5, true);
        hangar._dots = NewObjects(5, false);
        (hangar._nameLabel, hangar._priceTag, hangar._buyButton, hangar._notEnoughGold) = (texts[0], texts[1], new GameObject("Buy"), warn);
        hangar.gameObject.SetActive(true);
        return hangar;
    }

    void Shows(Hangar hangar, int i, string name, string price, bool buy)
    {
        Assert.Equal(new[] { name, price }, Texts(texts[0], texts[1]));
        Assert.Equal(buy, hangar._buyButton.activeSelf);
        Assert.Equal(new[] { i }, ActiveIndexes(hangar._dots));
        Assert.Equal(new[] { i }, ActiveIndexes(hangar._planes));
    }

    [Fact]
    public void HangarSelectsBuysAndPassesPlaneOn()
    {
        Manager(1500);
        var hangar = MakeHangar();
        Run(0.02f);
        // Plane 0 costs 0 and has no buy button; the next shows its price with a thousands
        // separator and the button.
        Shows(hangar, 0, "Cub", "0", false);
        hangar.NextPlane();
        Shows(hangar, 1, "Trainer", "1,000", true);
        // Buying the 1,000 plane with 1,500 gold leaves 500, unlocks it, logs the event and hides
        // the button and warning.
        Assert.Contains("Analytics.CustomEvent: BoughtPlane {plane=Trainer}", Output(hangar.UnlockPlane));
        Assert.Equal(500, gold.Amount);
        Assert.True(manager.GetComponent<GameProgress>().IsPlaneUnlocked(1));
        Assert.False(hangar._buyButton.activeSelf || warn.activeSelf);
        // After a scene load a PlaneSelector with five planes must show only plane 1, the one last
        // chosen in the hangar.
        SceneManager.LoadScene("Mission");
        var selector = Build<PlaneSelector>("Player", null, "_planes", NewObjects(5, true));
        Run(0.02f);
        Assert.Equal(new[] { 1 }, ActiveIndexes(selector._planes));
    }

    [Fact]
    public void WrapsBothWaysAndTooLittleGoldBuysNothing()
    {
        Manager(1000);
        var hangar = MakeHangar();
        // Previous from 0 wraps to plane 4; its 9,000 price against 1,000 gold buys nothing, logs
        // nothing, shows the warning and keeps the button.
        hangar.PreviousPlane();
        Shows(hangar, 4, "Jet", "9,000", true);
        Assert.DoesNotContain("BoughtPlane", Output(hangar.UnlockPlane));
        Assert.True(warn.activeSelf && hangar._buyButton.activeSelf);
        Assert.Equal(1000, gold.Amount);
        // Next wraps 4 to 0, then reaches the 1,000 plane, which exactly 1,000 gold buys, leaving
        // 0.
        hangar.NextPlane();
        Shows(hangar, 0, "Cub", "0", false);
        hangar.NextPlane();
        hangar.UnlockPlane();
        Assert.Equal(0, gold.Amount);
    }

    UpgradeScreen Upgrades()
    {
        UpgradeScreen screen = Inactive("Upgrades").AddComponent<UpgradeScreen>();
        string[] parts = { "_engine", "_frame", "_gears" };
        // Part i gets label texts[i], price texts[i + 3], current bar sliders[2i] and next bar
        // sliders[2i + 1], the order Shows checks.
        for (int i = 0; i < 3; i++) { Set(screen, parts[i] + "Label", texts[i], parts[i] + "Price", texts[i + 3], parts[i] + "Current", sliders[2 * i], parts[i] + "Next", sliders[2 * i + 1]); }
        Set(screen, "_notEnoughMoney", warn);
        screen.gameObject.SetActive(true);
        return screen;
    }

    void Shows(string[] expected, params float[] bars)
    {
        Assert.Equal(expected, Texts(texts));
        for (int i = 0; i < 6; i++) { Assert.Equal(bars[i], sliders[i].value, 4); }
    }

    static T Labels<T>(Text[] labels, int i) where T : Component => Build<T>("Labels", null, "_engineLabel", labels[i], "_frameLabel", labels[i + 1], "_gearsLabel", labels[i + 2]);

    [Fact]
    public void UpgradeScreenShowsStatsAndBuysLevels()
    {
        // Engine and frame at level 0 show "03/10" at 100, gears at level 2 "05/10" at 400; each
        // bar is value / 10 for the current and next level, so 0.3 and 0.4, gears 0.5 and 0.6.
        Manager(150, new LandingMissionInfo { EngineRequirement = 5, FrameRequirement = 4, GearsRequirement = 3 });
        PlayerPrefsHelper.SetGearsLevel(2);
        var screen = Upgrades();
        Shows(new[] { "03/10", "03/10", "05/10", "100", "100", "400" }, 0.3f, 0.4f, 0.3f, 0.4f, 0.5f, 0.6f);
        // The engine upgrade costs 100 of 150, reaching level 1: "04/10", price 200, bars 0.4 and
        // 0.5. The frame then costs 100 against 50 gold, so it warns and charges nothing.
        screen.UpgradeEngine();
        Assert.Equal(50, gold.Amount);
        Shows(new[] { "04/10", "03/10", "05/10", "200", "100", "400" }, 0.4f, 0.5f, 0.3f, 0.4f, 0.5f, 0.6f);
        Assert.False(warn.activeSelf);
        screen.UpgradeFrame();
        Assert.True(warn.activeSelf);
        Assert.Equal(50, gold.Amount);
        // StatLabels show current values 4, 3, 5; UpgradesRequired shows the mission's 5, 4, 3.
        Text[] labels = Widgets<Text>(6);
        Labels<StatLabels>(labels, 0);
        Labels<UpgradesRequired>(labels, 3);
        Assert.Equal(new[] { "4", "3", "5", "5", "4", "3" }, Texts(labels));
    }

    [Fact]
    public void TopLevelReadsMaxAndCannotBeBoughtFurther()
    {
        // Levels 5, 4, 5 give values 10, 8, 10; top-level parts show "MAX" and full bars, while
        // the frame shows 1600 and a full next bar.
        Manager(5000);
        PlayerPrefsHelper.SetEngineLevel(5);
        PlayerPrefsHelper.SetFrameLevel(4);
        PlayerPrefsHelper.SetGearsLevel(5);
        var screen = Upgrades();
        Shows(new[] { "10/10", "08/10", "10/10", "MAX", "1600", "MAX" }, 1f, 1f, 0.8f, 1f, 1f, 1f);
        // The first frame upgrade costs 1600, leaving 3400; the second, at the top level, charges
        // nothing.
        screen.UpgradeFrame();
        screen.UpgradeFrame();
        Assert.Equal(3400, gold.Amount);
        Assert.Equal(new[] { "10/10", "MAX", "MAX" }, Texts(texts[1], texts[3], texts[4]));
        Assert.Equal(1f, sliders[2].value);
    }

    [Fact]
    public void ShopShowsPacksAndOnlyPaidPurchasesAddGold()
    {
        Manager(0);
        var shop = Build<ShopScreen>("Shop", null, "_smallGoldLabel", texts[0], "_mediumGoldLabel", texts[1], "_bigGoldLabel", texts[2],
            "_smallMoneyLabel", texts[3], "_mediumMoneyLabel", texts[4], "_bigMoneyLabel", texts[5], "_notEnoughGold", warn);
        Run(0.02f);
        Assert.Equal(new[] { "1,000", "5,000", "12,000", "$0.99", "$4.99", "$19.99" }, Texts(texts));
        System.Action buyAll = () => { shop.BuySmallGold(); shop.BuyMediumGold(); shop.BuyBigGold(); shop.BuyNoAds(); };
        // Unpaid purchases add nothing and leave NoAds unset. Paid ones add 1000 + 5000 + 12000 =
        // 18000 and set NoAds to 1; finally restores unpaid answers for later tests.
        buyAll();
        Assert.Equal(new[] { 0, 0 }, new[] { gold.Amount, PlayerPrefs.GetInt("NoAds") });
        AppStore.AnswerPaidForTests(true);
        try { buyAll(); }
        finally { AppStore.AnswerPaidForTests(false); }
        Assert.Equal(new[] { 18000, 1 }, new[] { gold.Amount, PlayerPrefs.GetInt("NoAds") });
        // Disabling the shop must hide the warning.
        warn.SetActive(true);
        shop.gameObject.SetActive(false);
        Assert.False(warn.activeSelf);
    }

    [Fact]
    public void WinScreenAwardsMedalsAndSavesGradesOnEachEnable()
    {
        // Mission 7 pays 300, 200 and 100 per medal. The player starts 12 units from the Spot at
        // the origin, and 10 s pass before the win screen opens.
        Manager(50, new LandingMissionInfo { ID = 7, GoldReward = 300, SilverReward = 200, BronzeReward = 100 });
        Build<TimeGrading>("Timer", null, "_timeForA", 30f, "_timeForB", 60f);
        Build<PositionGrading>("Spot", null, "_distanceForA", 5f, "_distanceForB", 20f);
        Transform player = new GameObject("Player") { tag = "Player" }.transform;
        player.position = new Vector3(0f, 0f, 12f);
        Run(10f);
        GameObject[] medals = NewObjects(6, false);
        // Medals 0 to 2 are time gold, silver, bronze; 3 to 5 are precision gold, silver, bronze.
        GameObject win = Build<WinScreen>("Win", null, "_timeGold", medals[0], "_timeSilver", medals[1], "_timeBronze", medals[2],
            "_precisionGold", medals[3], "_precisionSilver", medals[4], "_precisionBronze", medals[5], "_reward", texts[0]).gameObject;
        // Saved values are gold, the finished flag and the time and precision grades, with -1 for
        // a missing grade key.
        void Check(int[] shown, string reward, params int[] saved)
        {
            Assert.Equal(shown, ActiveIndexes(medals));
            Assert.Equal(reward, texts[0].text);
            Assert.Equal(saved, new[] { gold.Amount, PlayerPrefs.GetInt("MissionFinished7"), PlayerPrefs.GetInt("TimeGrade7", -1), PlayerPrefs.GetInt("PrecisionGrade7", -1) });
        }
        // Each reopening sees 30 s more and the new distance.
        void Again(Vector3 position)
        {
            win.SetActive(false);
            player.position = position;
            Run(30f);
            win.SetActive(true);
        }
        // 10 s grades A (under 30), distance 12 grades B (5 to 20): time gold and precision silver
        // pay 300 + 200, gold 50 + 500 = 550, grades 0 and 1.
        Check(new[] { 0, 4 }, "500", 550, 1, 0, 1);
        Again(new Vector3(3f, 0f, 4f));
        // 40 s is B and (3, 0, 4) is 5 away, an A: again 500, gold 1050, grades 1 and 0; medals
        // shown earlier stay active.
        Check(new[] { 0, 1, 3, 4 }, "500", 1050, 1, 1, 0);
        Again(new Vector3(0f, 20.5f, 0f));
        // 70 s and 20.5 are both past their B limits: two bronzes pay 200, gold 1250, grades 2 and
        // 2, so saved grades follow the latest run, not the best.
        Check(new[] { 0, 1, 2, 3, 4, 5 }, "200", 1250, 1, 2, 2);
    }

    /// <summary>
    /// Statics outlive the per-test scene reset, so clearing _instanceFound lets a single-instance
    /// component be built again.
    /// </summary>
    static void Fresh(System.Type type) => type.GetField("_instanceFound", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);

    static string PushRequest(string senderId, int waitMs)
    {
        // Port 0 makes the OS choose a free loopback port; the probe is stopped so HttpListener
        // can take it.
        var probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        string link = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        var server = new HttpListener();
        server.Prefixes.Add(link + "/");
        server.Start();
        // The three statics are swapped for the local link, given sender id and a bundle id, and
        // restored in finally.
        var saved = (vg_interstitial.houseadslink, vg_interstitial.GAndroidPushNotId, vg_interstitial.GBundleId);
        (vg_interstitial.houseadslink, vg_interstitial.GAndroidPushNotId, vg_interstitial.GBundleId) = (link, senderId, "com.ex.fly");
        try
        {
            Fresh(typeof(NativeGCMListener));
            Build<NativeGCMListener>("Push");
            var request = server.GetContextAsync();
            // Polls in 20 ms slices, stepping the engine 0.02 s each time, until a request arrives
            // or waitMs runs out (5000 ms is 250 slices); returns its path and query, or null.
            for (int i = 0; i < waitMs / 20 && !request.IsCompleted; i++) { Run(0.02f); System.Threading.Thread.Sleep(20); }
            return request.IsCompleted ? request.Result.Request.Url.PathAndQuery : null;
        }
        finally
        {
            server.Stop();
            (vg_interstitial.houseadslink, vg_interstitial.GAndroidPushNotId, vg_interstitial.GBundleId) = saved;
        }
    }

    [Fact]
    public void DeviceCodeIsSentToPushServerOnlyWithASenderId()
    {
        // The request must carry a 32-digit lowercase hex device code, the bundle id and the
        // device identifier.
        Assert.Matches("^/androidpush\\.php\\?savedevicecode=[0-9a-f]{32}&bid=com\\.ex\\.fly&deviceid="
            + SystemInfo.deviceUniqueIdentifier + "$", PushRequest("1234", 5000));
        // The Push object must survive a scene load; the loop is then reset for a separate second
        // run.
        SceneManager.LoadScene("Mission");
        Assert.NotNull(GameObject.Find("Push"));
        EngineLoop.Reset();
        string sent = "";
        // With an empty sender id the failure is logged and no request comes within a second, so
        // sent stays null.
        Assert.Contains("OnFailedToRegisterDevice", Output(() => sent = PushRequest("", 1000)));
        Assert.Null(sent);
    }

    [Fact]
    public void ClickedNotificationOpensOnlyStoreAndWebLinks()
    {
        Fresh(typeof(NativeNotificationListener));
        Build<NativeNotificationListener>("First");
        // With the flag cleared the first listener stays and the second one's object is destroyed.
        Assert.True(Build<NativeNotificationListener>("Second").gameObject == null);
        System.Func<string, string, string> click = (action, info) => Output(() => NativeNotificationAgent.ClickNotification(
            new Dictionary<string, string> { { "action", action }, { "actioninfo", info } })).Trim();
        // opengame escapes its info into a store details link (& to %26, = to %3D); openurl opens
        // an https link as given, while a javascript link and the update action open nothing.
        Assert.Equal(Open + "market://details?id=com.ex.fly%26x%3D1", click("opengame", "com.ex.fly&x=1"));
        Assert.Equal(Open + "https://ex.com/a", click("openurl", "https://ex.com/a"));
        Assert.Equal("", click("openurl", "javascript:alert(1)") + click("update", "https://ex.com/"));
    }

    [Fact]
    public void EachSocialButtonOpensItsPage()
    {
        string[] opens = { Open + "https://www.facebook.com/ExampleStudio", Open + "https://instagram.com/example_studio/",
            Open + "https://twitter.com/examplestudio", Open + "market://search?q=pub:Ex Studio",
            Open + "https://play.google.com/store/apps/details?id=com.ex.fly", "Social.ShowAchievementsUI" };
        // Enum values 0 to 4 open fixed social and store pages built from the game and publisher
        // ids; value 5 shows the achievements UI.
        for (int i = 0; i < 6; i++)
        {
            var button = Build<SocialButton>("Social", null, "socalType", (SocialButton.SocalType)i,
                "AndroidGameID", "com.ex.fly", "AndroidPublisherID", "Ex Studio");
            Assert.Equal(opens[i], Output(() => button.OnPointerClick(new PointerEventData())).Trim());
        }
    }
}
