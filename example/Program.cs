// The start: plays the engine's and the scene's part for the game's scripts, then runs each job once
// and prints what the scripts computed.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

Console.OutputEncoding = System.Text.Encoding.UTF8;
TrackManager track = Scene.Build<Rule_Gold>();
Player player = Player.GetInstance();
Host.RunFrame(0.02f);
RaceUI raceUI = (RaceUI)UnityEngine.Object.FindObjectOfType(typeof(RaceUI));
ClosingRankingUI ranking = (ClosingRankingUI)UnityEngine.Object.FindObjectOfType(typeof(ClosingRankingUI));
foreach (Transform car in track.GetAICars().Cast<Transform>().Prepend(track._PlayerCar.transform))
{
    Car values = car.GetComponent<Car>();
    Console.WriteLine($"car {values._carName}, driver {values._driverName}, top speed {values._maxSpeed}, at ({car.position.x}, {car.position.z})");
}

track.StartCarRun();
track.RaceStart();
for (int second = 1; second <= 10; second++)
{
    Scene.Run(1f);
    Console.WriteLine($"second {second}: position {raceUI._no.text}, player car at z {track._PlayerCar.transform.position.z:F1}");
    if (second == 4)
    {
        GameObject missile = new GameObject("Missile");
        missile.transform.position = track._PlayerCar.transform.position + Vector3.forward * 3f;
        Transform target = track.getNestCar(missile.transform);
        Console.WriteLine($"missile fired: target {(target ? target.GetComponent<Car>()._carName + " at z " + target.position.z.ToString("F1") : "none")}");
    }
}
track.AddGold(120);
track.AddGold();
Console.WriteLine($"gold shown {raceUI._gold.text}, counted {RaceCount.GetInstance().GoldCount}");

DengLong lantern = Scene.Lantern();
lantern.gameObject.SendMessage("OnTriggerEnter", track._PlayerCar.GetComponent<Collider>());
Console.WriteLine($"lantern taken: lantern left {(bool)lantern}, mianfei at y {lantern.mianfei.transform.localPosition.y}, time scale {Time.timeScale}");
Game game = Scene.Add<Game>();
game.OnClose();
Console.WriteLine($"in-game gift closed: time scale {Time.timeScale}, {Scene.Describe(game)}");

track.RaceOver(1);
UIPanel screen = raceUI._winPanel.gameObject.activeSelf ? raceUI._winPanel : raceUI._losePanel;
Console.WriteLine($"{(screen == raceUI._winPanel ? "win" : "lose")} screen: " + string.Join(", ", screen.GetComponentsInChildren<UILabel>().Select(label => label.text)));
Console.WriteLine($"player gold {player.Gold}, stage stars {player.Guanka_Xing[player.Guanka]}, cleared {player.RW_GKS_NUM}");

ranking.Add(new ClosingRankingData { _driverName = player.player_name, _carName = player.PlayerCarNames(), _compeleteTime = RaceCount.GetInstance().GetCompleteTime() });
ranking.Show();
foreach (Transform row in ranking._rankings)
{
    Console.WriteLine("ranking: " + string.Join(" ", row.GetComponentsInChildren<UILabel>().Select(label => label.text)));
}

foreach (MonoBehaviour panel in new MonoBehaviour[] { Scene.Add<CarIntensify_UI>(), Scene.Add<DiTuXinXi_UI>(), Scene.Add<DiTuXuanZhe_UI>(), Scene.Add<Garage_UI>() })
{
    panel.gameObject.SendMessage(panel is CarIntensify_UI ? "Button_Close" : "OnClose", null);
    Console.WriteLine($"{panel.GetType().Name} closed: {Scene.Describe(panel)}");
}
Console.WriteLine($"LB_num {player.LB_num}");

GameObject android = Scene.Add<Is_key>().gameObject;
android.SendMessage("OnValue", "1");
android.SendMessage("OnstartLibao", "1");
android.SendMessage("OnBaoYouShow", "true");
Console.WriteLine($"from Android: Iskey {player.Iskey}, kaishilibao {player.kaishilibao}, baoyueshow {player.baoyueshow}");

Console.WriteLine($"activity button, IsCharge {player.IsCharge}:");
Scene.Add<New_HuoDong>().HuoDong();

/// <summary>
/// What the scene and the prefabs would hold, built in code, and the frames that run it.
/// </summary>
public static class Scene
{
    static readonly string[] CarIds = { "1", "2", "3" };

    // An empty scene, the player as a saved game holds them, the car prefabs, the race screens, and
    // the track with its rule TRule, start position and four AI slots. Awake runs at the first frame.
    public static TrackManager Build<TRule>() where TRule : Rules
    {
        Host.Reset();
        Player player = Player.GetInstance();
        player.player_name = "玩家";
        player.Id = 2;
        player.Code = true;
        player._found = true;
        player.Guanka = 1;
        for (int i = 0; i < 4; i++)
        {
            player.PlayerChallenge_CarArray.Add(new PlayerChallenges { PlayerID = i % 3 + 1, PlayerName = "对手" + (i + 1), PlayerMaxjiasu = 200f + 20f * i, PlayerJiasu = 8f + i, PlayerDanqiTime = 3f, PlayerDaodanTime = 5f });
        }
        foreach (string id in CarIds)
        {
            Host.AddResource("Cars/" + id, CarPrefab());
        }

        RaceUI raceUI = Add<RaceUI>();
        foreach (UIPanel panel in new[] { raceUI._winPanel, raceUI._losePanel })
        {
            panel.gameObject.SetActive(false);
            for (int i = 0; i < 10; i++) Child<UILabel>(panel.gameObject, "value" + i);
        }
        ClosingRankingUI ranking = Add<ClosingRankingUI>();
        ranking._rankings = new Transform[5];
        for (int row = 0; row < 5; row++)
        {
            GameObject rowObject = Child<Transform>(ranking.gameObject, "row" + row).gameObject;
            rowObject.SetActive(false);
            Child<UISprite>(rowObject, "background");
            for (int i = 1; i <= 5; i++) Child<UILabel>(rowObject, "label" + i);
            ranking._rankings[row] = rowObject.transform;
        }

        GameObject track = new GameObject("Track");
        TrackManager manager = track.AddComponent<TrackManager>();
        track.AddComponent<RaceCount>();
        track.AddComponent<TRule>();
        manager._startPos = new GameObject("StartPos").transform;
        manager._startPos.parent = track.transform;
        for (int i = 0; i < 4; i++)
        {
            CarAIAgent agent = Child<CarAIAgent>(track, "Agent" + i);
            agent.transform.localPosition = new Vector3(i % 2 == 0 ? -4f : 4f, 0f, -5f * (i / 2 + 1));
            agent._carID = CarIds[i % 3];
            agent._maxSpeed = 30f + 5f * i;
            agent._acceleration = 14f + i;
        }
        return manager;
    }

    // A car as its prefab holds it: the scripts, a collider, the speed lines and the name tag.
    static GameObject CarPrefab()
    {
        GameObject car = new GameObject("Car");
        car.AddComponent<Car>();
        car.AddComponent<CarControl>();
        car.AddComponent<CarAudio>();
        car.AddComponent<CarEffects>();
        car.AddComponent<Collider>();
        GameObject speedLine = Child<Transform>(car, "SpeedLine").gameObject;
        Child<Transform>(speedLine, "Lines");
        Child<UILabel>(car, "NameTag");
        return car;
    }

    // A scene object with the script T, each empty widget field given a child holding that widget.
    public static T Add<T>() where T : MonoBehaviour
    {
        T script = new GameObject(typeof(T).Name).AddComponent<T>();
        foreach (FieldInfo field in typeof(T).GetFields().Where(field => field.FieldType.IsSubclassOf(typeof(MonoBehaviour))))
        {
            field.SetValue(script, Child<Component>(script.gameObject, field.Name, field.FieldType));
        }
        return script;
    }

    // The lantern, its mianfei panel parked off screen until the lantern is taken.
    public static DengLong Lantern()
    {
        DengLong lantern = Add<DengLong>();
        lantern.mianfei.transform.localPosition = new Vector3(0f, 12000f, 0f);
        return lantern;
    }

    static T Child<T>(GameObject parent, string name, Type type = null) where T : Component
    {
        GameObject child = new GameObject(name);
        child.transform.parent = parent.transform;
        return (T)(type == null && typeof(T) == typeof(Transform) ? child.transform : child.AddComponent(type ?? typeof(T)));
    }

    // Frames of a twentieth of a second, as the player loop runs them.
    public static void Run(float seconds)
    {
        for (int frame = 0; frame < seconds * 20; frame++) Host.RunFrame(0.05f);
    }

    // The sprite names, hidden sprites and button sprites of a panel.
    public static string Describe(MonoBehaviour panel)
    {
        return string.Join(", ", panel.GetComponentsInChildren<UISprite>()
            .Select(sprite => sprite.transform.localScale.x == 0f ? sprite.gameObject.name + " hidden" : sprite.spriteName)
            .Concat(panel.GetComponentsInChildren<UIButton>().Select(button => button.normalSprite)).Where(text => text != null));
    }
}
