using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a fresh player and, through Scene, a fresh scene.
public class JobTests
{
    readonly Player player;

    public JobTests()
    {
        // Clearing the private static singleton makes GetInstance build a new Player, so no flag
        // carries over between tests; the assembly attribute turns off parallel runs because this
        // state is shared.
        typeof(Player).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        player = Player.GetInstance();
    }

    static TrackManager Race<TRule>(bool code = true) where TRule : Rules
    {
        TrackManager track = Scene.Build<TRule>();
        // Code is set between building and the first frame, the same order the position test uses
        // for its flags.
        Player.GetInstance().Code = code;
        Host.RunFrame(0.05f);
        return track;
    }

    static RaceUI RaceUI { get { return (RaceUI)UnityEngine.Object.FindObjectOfType(typeof(RaceUI)); } }

    /// <summary>
    /// Texts come in hierarchy order, and the tests index them by position, so reordering child
    /// labels breaks them.
    /// </summary>
    static string[] Labels(Component parent)
    {
        return parent.GetComponentsInChildren<UILabel>().Select(label => label.text).ToArray();
    }

    static void Close(MonoBehaviour panel)
    {
        panel.gameObject.SendMessage(panel is CarIntensify_UI ? "Button_Close" : "OnClose", null);
    }

    [Theory]
    [InlineData(typeof(CarIntensify_UI), "libao_29_1")]
    [InlineData(typeof(DiTuXinXi_UI), "libao_29_1")]
    [InlineData(typeof(DiTuXuanZhe_UI), "shoufei_2_1")]
    public void GiftPanelCloses(Type type, string packSprite)
    {
        Scene.Build<Rule_Gold>();
        // The panel type comes from the test data, so the generic Scene.Add is called through
        // reflection.
        MonoBehaviour panel = (MonoBehaviour)typeof(Scene).GetMethod("Add").MakeGenericMethod(type).Invoke(null, null);
        player.isshow = "false";
        player.isBuy = "1";
        Close(panel);
        Assert.Equal(12000f, ((UIPanel)type.GetField("panel").GetValue(panel)).transform.localPosition.y);
        Assert.Equal(0f, ((UISprite)type.GetField("button").GetValue(panel)).transform.localScale.x);
        Assert.Contains(packSprite, panel.GetComponentsInChildren<UISprite>().Select(sprite => sprite.spriteName));
        Assert.All(panel.GetComponentsInChildren<UIButton>(), button => Assert.Equal("libao_goumai", button.normalSprite));
    }

    [Fact]
    public void InGameGiftPanelClosesAndResumes()
    {
        TrackManager track = Race<Rule_Gold>();
        // The player's pickup stops time, and closing the Game panel must set timeScale back to 1.
        Scene.Lantern().gameObject.SendMessage("OnTriggerEnter", track._PlayerCar.GetComponent<Collider>());
        Game game = Scene.Add<Game>();
        game.OnClose();
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(12000f, game.panel.transform.localPosition.y);
        Assert.Equal("libao_10", game.libao_10.spriteName);
        Assert.Equal("lijiqianggou", game.libao_b10.normalSprite);
    }

    [Theory]
    [InlineData("false", 0f, "libao_10_1")]
    [InlineData("true", 1f, "libao_10")]
    public void GaragePanelCloses(string isshow, float pack29Scale, string pack10)
    {
        Scene.Build<Rule_Gold>();
        Garage_UI garage = Scene.Add<Garage_UI>();
        player.isshow = isshow;
        garage.OnClose();
        Assert.Equal(1, player.LB_num);
        Assert.Equal(12000f, garage.panel.transform.localPosition.y);
        Assert.Equal(pack29Scale, garage.gold_29_2.transform.localScale.x);
        Assert.Equal(pack10, garage.libao_10.spriteName);
    }

    // Every gift panel: "false" picks each plain sprite name with "_1" added; isBuy picks the buttons.
    [Theory]
    [InlineData("1", "libao_goumai")]
    [InlineData("0", "lingquanniuAYX")]
    [InlineData("2", "lijiqianggou")]
    public void GiftPanelsFollowPlayerFlags(string isBuy, string buttonSprite)
    {
        Scene.Build<Rule_Gold>();
        foreach (MonoBehaviour panel in new MonoBehaviour[] { Scene.Add<CarIntensify_UI>(), Scene.Add<DiTuXinXi_UI>(), Scene.Add<DiTuXuanZhe_UI>(), Scene.Add<Garage_UI>(), Scene.Add<Game>() })
        {
            player.isBuy = isBuy;
            // Any isshow other than "false" gives the plain sprite names recorded here.
            player.isshow = "shown";
            Close(panel);
            string[] plain = panel.GetComponentsInChildren<UISprite>().Select(sprite => sprite.spriteName).ToArray();
            player.isshow = "false";
            Close(panel);
            // The comparison is ordered, so both closes must leave the same sprites in the same
            // order. A null sprite name stays null.
            Assert.Equal(plain.Select(name => name == null ? null : name + "_1"), panel.GetComponentsInChildren<UISprite>().Select(sprite => sprite.spriteName));
            Assert.All(panel.GetComponentsInChildren<UIButton>(), button => Assert.Equal(buttonSprite, button.normalSprite));
        }
    }

    [Theory]
    [InlineData("true", true)]
    [InlineData("True", false)]
    public void AndroidMessagesAreKept(string baoYou, bool baoyueshow)
    {
        Scene.Build<Rule_Gold>();
        GameObject android = Scene.Add<Is_key>().gameObject;
        // This is preset to the opposite value so the assert proves the message wrote it. Only the
        // exact string "true" counts.
        player.baoyueshow = !baoyueshow;
        android.SendMessage("OnValue", "k1");
        android.SendMessage("OnstartLibao", "s1");
        android.SendMessage("OnBaoYouShow", baoYou);
        Assert.Equal(("k1", "s1", baoyueshow), (player.Iskey, player.kaishilibao, player.baoyueshow));
    }

    [Theory]
    [InlineData(true, "Umeng event: 999\nAndroid call: com.unity3d.player.UnityPlayer.currentActivity.OpenActivity()\n")]
    [InlineData(false, "")]
    public void ActivityOpensOnlyWithIsCharge(bool isCharge, string logged)
    {
        Scene.Build<Rule_Gold>();
        player.IsCharge = isCharge;
        // A fixed "\n" keeps the expected text the same on every platform. Console.Out is put back
        // before asserting.
        StringWriter log = new StringWriter { NewLine = "\n" };
        TextWriter console = Console.Out;
        Console.SetOut(log);
        Scene.Add<New_HuoDong>().HuoDong();
        Console.SetOut(console);
        Assert.Equal(logged, log.ToString());
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void LanternPickedUpOnlyByThePlayer(bool byPlayer)
    {
        TrackManager track = Race<Rule_Gold>();
        DengLong lantern = Scene.Lantern();
        // GetAICars is not generic, so its items are cast to Transform.
        Transform car = byPlayer ? track._PlayerCar.transform : (Transform)track.GetAICars()[0];
        lantern.gameObject.SendMessage("OnTriggerEnter", car.GetComponent<Collider>());
        // Index 1 depends on the order of AudioSources under the player car.
        Assert.Equal(byPlayer, track._PlayerCar.GetComponentsInChildren<AudioSource>()[1].isPlaying);
        // Unity's bool conversion is false once the object is destroyed, so only the player's
        // pickup removes the lantern.
        Assert.Equal(!byPlayer, (bool)lantern);
        Assert.Equal(byPlayer ? 0f : 1f, Time.timeScale);
        Assert.Equal(byPlayer ? 0f : 12000f, lantern.mianfei.transform.localPosition.y);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void RaceIsSetUp(bool code)
    {
        TrackManager track = Race<Rule_Gold>(code);
        Car car = track._PlayerCar.GetComponent<Car>();
        Assert.Equal((60f, 10f, "玩家", "猎豹"), (car._maxSpeed, car._acceleration, car._driverName, car._carName));
        Assert.Equal(LayerMask.NameToLayer("Player"), track._PlayerCar.GetComponentInChildren<UILabel>().gameObject.layer);
        Car[] rivals = track.GetAICars().Cast<Transform>().Select(rival => rival.GetComponent<Car>()).ToArray();
        Assert.Equal(code ? new[] { "电脑", "电脑", "电脑", "电脑" } : new[] { "对手1", "对手2", "对手3", "对手4" }, rivals.Select(rival => rival._driverName));
        Assert.Equal(new[] { "闪电", "猎豹", "雷霆", "闪电" }, rivals.Select(rival => rival._carName));
        Assert.Equal(code ? 30f : 40f, rivals[0]._maxSpeed);
        Assert.Equal(new Vector3(-4f, 0f, -5f), rivals[0].transform.position);
        // Cars stay disabled until StartCarRun.
        Assert.All(rivals.Select(rival => rival.GetComponent<CarControl>()).Append(track._PlayerCar.GetComponent<CarControl>()), control => Assert.False(control.enabled));
        // One player car plus four rivals.
        Assert.Equal(5, track.GetCarNumbers());
    }

    [Theory]
    [InlineData(true, 4, "2")]
    [InlineData(false, 4, null)]
    [InlineData(true, 0, null)]
    public void RaceShowsPositionWithRivalsAndFound(bool found, int rivals, string shown)
    {
        TrackManager track = Scene.Build<Rule_Gold>();
        player.Code = false;
        player._found = found;
        // This keeps the first `rivals` entries: 4 removes nothing and 0 removes all four, so the
        // list must hold at least four. It runs before the first frame so the race is built with
        // that many rivals.
        player.PlayerChallenge_CarArray.RemoveRange(rivals, 4 - rivals);
        Host.RunFrame(0.05f);
        track.StartCarRun();
        track.RaceStart();
        Scene.Run(7f);
        Assert.True(track._PlayerCar.transform.position.z > 200f);
        Assert.Equal(shown, RaceUI._no.text);
    }

    [Fact]
    public void CoinsAreCounted()
    {
        TrackManager track = Race<Rule_Gold>();
        // The call without an argument adds 10: 10 + 25 gives the 35 checked below.
        track.AddGold();
        track.AddGold(25);
        Assert.Equal("35", RaceUI._gold.text);
        Assert.Equal(35, RaceCount.GetInstance().GoldCount);
    }

    // The missile at the origin looks down +z, at the first rival and a second one; the other cars are far.
    [Theory]
    [InlineData(0f, 100f, 150f, 0)]
    [InlineData(0f, 100f, 50f, 1)]
    [InlineData(0f, 301f, 5000f, -1)]
    [InlineData(98f, 19f, 5000f, 0)]
    [InlineData(99f, 15f, 5000f, -1)]
    [InlineData(0f, -50f, 5000f, -1)]
    public void MissileTargetsNearestCarAhead(float x, float z, float secondZ, int target)
    {
        TrackManager track = Race<Rule_Gold>();
        Transform[] cars = track.GetAICars().Cast<Transform>().Append(track._PlayerCar.transform).ToArray();
        // Every car is first parked at z 5000, which no row ever picks, so only the two cars
        // placed next can become the target.
        foreach (Transform car in cars) car.position = new Vector3(0f, 0f, 5000f);
        cars[0].position = new Vector3(x, 0f, z);
        cars[1].position = new Vector3(0f, 0f, secondZ);
        Assert.Same(target < 0 ? null : cars[target], track.getNestCar(new GameObject("Missile").transform));
    }

    [Fact]
    public void StarsFromTheLongestDrift()
    {
        TrackManager track = Race<Rule_Drift>();
        // Only the longest drift counts. 70 lies between the Rule_Drift rows for 60 (one star) and
        // 80 (two stars) and gives two.
        RaceCount.GetInstance().RecordDrift(70f);
        RaceCount.GetInstance().RecordDrift(55f);
        track.RaceOver(1);
        Assert.Equal("2", Labels(RaceUI._winPanel)[8]);
    }

    [Theory]
    [InlineData(typeof(Rule_Barricade), 9f, 3)]
    [InlineData(typeof(Rule_Barricade), 10f, 2)]
    [InlineData(typeof(Rule_Barricade), 20f, 1)]
    [InlineData(typeof(Rule_Barricade), 30f, 0)]
    [InlineData(typeof(Rule_Drift), 81f, 3)]
    [InlineData(typeof(Rule_Drift), 80f, 2)]
    [InlineData(typeof(Rule_Drift), 60f, 1)]
    [InlineData(typeof(Rule_Drift), 50f, 0)]
    [InlineData(typeof(Rule_Gold), 100f, 3)]
    public void RulesCountStars(Type rule, float count, int stars)
    {
        GameObject track = new GameObject("Track");
        RaceCount raceCount = track.AddComponent<RaceCount>();
        // The same number feeds both counters. Barricade stars rise as the count falls, drift
        // stars rise as it grows.
        raceCount.BarricadeCount = (int)count;
        raceCount.RecordDrift(count);
        Rules rules = (Rules)track.AddComponent(rule);
        rules.Count();
        Assert.Equal(stars, rules.GetStar());
    }

    [Fact]
    public void RaceOverShowsTheWinAndPays()
    {
        TrackManager track = Race<Rule_Gold>();
        track.StartCarRun();
        track.RaceStart();
        Scene.Run(2f);
        track.AddGold(100);
        RaceCount.GetInstance().BarricadeCount = 4;
        RaceCount.GetInstance().RecordDrift(12.5f);
        RaceCount.GetInstance().UseMissileCount = 2;
        RaceCount.GetInstance().UseNo2Count = 1;
        track.RaceOver(1);
        Assert.False(track._PlayerCar.GetComponent<AudioSource>().isPlaying);
        Assert.NotNull(track._PlayerCar.GetComponent<CarAI>());
        Assert.False(RaceUI._losePanel.gameObject.activeSelf);
        // Race time after two seconds of running, compared to three decimal places.
        Assert.Equal(2f, float.Parse(Labels(RaceUI._winPanel)[0]), 3);
        Assert.Equal(new[] { "2", "1", "12.5", "4", "100", "300", "400", "3", "5" }, Labels(RaceUI._winPanel).Skip(1));
        Assert.Equal(400, player.Gold);
    }

    // Won with three stars or lost with none, on the track (Code) or against challenge rivals.
    [Theory]
    [InlineData(true, 0, 0, 100, 400, 4, 1)]
    [InlineData(false, 1, 0, 100, 1500, 0, 0)]
    [InlineData(false, 2, 0, 25000, 80000, 0, 0)]
    [InlineData(false, 2, 30, 100, 0, 0, 0)]
    [InlineData(true, 0, 30, 100, 100, 4, 0)]
    public void RaceOverRewardsByRaceType(bool code, int leiXing, int barricades, int gold, int paid, int rivalsLeft, int cleared)
    {
        TrackManager track = Race<Rule_Barricade>(code);
        player.LeiXing = leiXing;
        RaceCount.GetInstance().GoldCount = gold;
        RaceCount.GetInstance().BarricadeCount = barricades;
        track.RaceOver(1);
        Assert.Equal((paid, rivalsLeft, cleared), (player.Gold, player.PlayerChallenge_CarArray.Count, player.RW_GKS_NUM));
        // shibai becomes 1 only on a lost race, here any barricade count above zero.
        Assert.Equal(barricades == 0 ? 0 : 1, player.shibai);
        Assert.Equal(barricades == 0, RaceUI._winPanel.gameObject.activeSelf);
        Assert.Equal(cleared == 1 ? 3 : 0, player.Guanka_Xing.GetValueOrDefault(player.Guanka));
    }

    [Fact]
    public void RankingShowsFinishedThenTheRest()
    {
        TrackManager track = Race<Rule_Gold>();
        track.StartCarRun();
        Scene.Run(10f);
        ClosingRankingUI ranking = (ClosingRankingUI)UnityEngine.Object.FindObjectOfType(typeof(ClosingRankingUI));
        ranking.Add(new ClosingRankingData { _driverName = "玩家", _carName = "猎豹", _compeleteTime = 75.4567f });
        ranking.Show();
        // 75.4567 s is shown as 1 min, 15 s and 456 ms, so the milliseconds are cut off rather
        // than rounded to 457.
        Assert.Equal(new[] { "玩家", "猎豹", "1", "15", "456" }, Labels(ranking._rankings[0]));
        // A car with no finish time shows "__" in its three time labels.
        Assert.Equal(new[] { "电脑", "雷霆", "__", "__", "__" }, Labels(ranking._rankings[2]));
        Assert.True(ranking._rankings[4].gameObject.activeSelf);
    }
}
