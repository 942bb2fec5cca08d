using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The player's saved state: the flags from the Android side, gold, the current car, race and stage,
/// and the challenge rivals. A single instance, not a component.
/// </summary>
public class Player {

    private static Player _instance;

    public string isshow;
    public string isBuy;
    public string Iskey;
    public string kaishilibao;
    public string player_name;
    public int LB_num;
    public int Id;
    public int shibai;
    public bool baoyueshow;
    public bool IsCharge;
    public bool GameItemkey;
    public bool Code;
    public bool _found;
    public ArrayList PlayerChallenge_CarArray = new ArrayList();
    public int Gold;
    // The current race type: 0 a stage, 1 and 2 the challenge kinds.
    public int LeiXing;
    public int Guanka;
    // The best stars of each stage, and how many stages are cleared.
    public Dictionary<int, int> Guanka_Xing = new Dictionary<int, int>();
    public int RW_GKS_NUM;

    // The car table: per car id, its name and attributes.
    private static readonly Dictionary<string, (string, CarAttribute)> _cars = new Dictionary<string, (string, CarAttribute)> {
        { "1", ("闪电", new CarAttribute { _Maxjiasu = 250f, _jiasu = 8f, _DanqiTime = 3f, _DaodanTime = 5f }) },
        { "2", ("猎豹", new CarAttribute { _Maxjiasu = 300f, _jiasu = 10f, _DanqiTime = 3f, _DaodanTime = 6f }) },
        { "3", ("雷霆", new CarAttribute { _Maxjiasu = 350f, _jiasu = 12f, _DanqiTime = 4f, _DaodanTime = 6f }) },
    };

    public static Player GetInstance()
    {
        if (_instance == null)
        {
            _instance = new Player();
        }
        return _instance;
    }

    public void AddGold(int num_)
    {
        Gold += num_;
    }

    public int GetLeiXing()
    {
        return LeiXing;
    }

    public void SetGuanka_Xing(int star_)
    {
        int best_;
        if (!Guanka_Xing.TryGetValue(Guanka, out best_) || star_ > best_)
        {
            Guanka_Xing[Guanka] = star_;
        }
    }

    public void SetRW_GKS_NUM()
    {
        RW_GKS_NUM++;
    }

    public CarAttribute RetuenCarDate()
    {
        return _cars[Id.ToString()].Item2;
    }

    public string PlayerCarNames()
    {
        return GetCarName(Id.ToString());
    }

    public string GetCarName(string id_)
    {
        return _cars[id_].Item1;
    }
}
