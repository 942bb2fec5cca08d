/*
 * Builds the race and runs its start and end. Awake instantiates the player car from Resources,
 * then spawns opponents either from child CarAIAgent markers or from the Player's challenge car
 * list, each with its control disabled; Start looks up the RaceUI, RaceCount and Rules used later.
 * StartCarRun turns the cars' control on, RaceStart marks the race started and may begin a
 * once-a-second position update, and RaceOver scores the race, shows the win or lose screen and
 * pays out gold. Other scripts reach it through the static GetInstance, which holds the last
 * instance to run Awake.
 */
using UnityEngine;
using System.Collections;

public class TrackManager : MonoBehaviour {

    /// <summary>
    /// Spawn point whose position and rotation the player car copies.
    /// </summary>
    public Transform _startPos;
    private static TrackManager _instance;
    public GameObject _PlayerCar { get; private set; }
    /// <summary>
    /// _aiCars holds only opponent transforms; _allCars holds the player car first and then every
    /// opponent.
    /// </summary>
    protected ArrayList _aiCars;
    protected ArrayList _allCars;
    protected CarControl _carControl;
    public  bool _IsStarted{ get; private set; }
    protected RaceUI _raceUI;
    private Rules _rule;
    private RaceCount _raceCount;

    /// <summary>
    /// Runs before Start, so the cars exist before RaceUI and RaceCount are looked up; it also sets
    /// the static instance, so GetInstance has nothing to return until this has run.
    /// </summary>
    void Awake()
    {
        _instance = this;
		_aiCars = new ArrayList();
		_allCars = new ArrayList();
        LoadingPlayerCar();
        Player player_ = Player.GetInstance();
        // Cleared here and set to true again in RaceStart.
        player_.GameItemkey = false;
        // Code true spawns computer opponents from the agent markers; false spawns the cars of the
        // Player's challenge list.
        if (player_.Code)
        {
            LoadingAICar();
        }
        else
        {
            LoadingPlayerAICar();

        }

    }

    /// <summary>
    /// When no instance is set or it has been destroyed, logs an error and still returns the
    /// reference, so callers must handle null.
    /// </summary>
    public static TrackManager GetInstance()
    {
        if( !_instance ){
		    Debug.LogError("TrackManager has not be actived!");		
		}   
		return _instance;
    }
    // Use this for initialization
    void Start () {
        // Looked up in Start, after the Awake calls; RaceOver and CountNo depend on these three
        // references.
        _raceUI = FindObjectOfType(typeof(RaceUI)) as RaceUI;

        _raceCount = GetComponent("RaceCount") as RaceCount;
        _rule = GetComponent("Rules") as Rules;
        
        _IsStarted = false;


    }

    void LoadingPlayerCar()
    {
        // The prefab path is Cars/ followed by the Player's Id, for example Cars/3 for Id 3.
        string resourceName = "Cars/" + Player.GetInstance().Id.ToString();
        _PlayerCar = Instantiate(Resources.Load(resourceName)) as GameObject;
        HelperTools.ChangeChildTagAndLayer(_PlayerCar, "Player", "Player");
        _PlayerCar.transform.position = _startPos.position;
        _PlayerCar.transform.rotation = _startPos.rotation;
        _carControl = _PlayerCar.GetComponent<CarControl>();
        // Control stays off until StartCarRun enables it.
        _carControl.enabled = false;
        _PlayerCar.AddComponent<CarPathRecord>();

        CarAttribute currentCar = Player.GetInstance().RetuenCarDate();

        Car _playerCar = _PlayerCar.GetComponent<Car>();
        // Top speed is the stored value divided by 5: a stored 200 gives 40.
        _playerCar._maxSpeed = currentCar._Maxjiasu / 5f;
        _playerCar._acceleration = currentCar._jiasu;
        _playerCar._no2Time = currentCar._DanqiTime;
        _playerCar._missleTime = currentCar._DaodanTime;
        _playerCar._driverName = Player.GetInstance().player_name;
        _playerCar._carName = Player.GetInstance().PlayerCarNames();
        // The player car is always the first entry of _allCars.
        _allCars.Add(_PlayerCar.transform);


    }
    /// <summary>
    /// Spawns one car per challenge entry, placing entry i on the i-th child CarAIAgent, so there
    /// must be at least as many agents as entries.
    /// </summary>
    void LoadingPlayerAICar()
    {


        Player player_ = Player.GetInstance();
        CarAIAgent[] _agents = GetComponentsInChildren<CarAIAgent>();
        for (int i = 0; i < player_.PlayerChallenge_CarArray.Count; i++)
        {
            PlayerChallenges carDate = player_.PlayerChallenge_CarArray[i] as PlayerChallenges;
            string resourceName = "Cars/" + carDate.PlayerID;
            GameObject instance_ = Instantiate(Resources.Load(resourceName)) as GameObject;
            HelperTools.ChangeChildTagAndLayer(instance_, "AICar", "AICar");
            instance_.transform.position = _agents[i].transform.position;
            instance_.transform.rotation = _agents[i].transform.rotation;
            instance_.AddComponent<CarPathRecord>();
			instance_.AddComponent<PlayerAI_No2>();
            instance_.AddComponent<PlayerAI_Missile>();
            // Audio, control, AI and effects start disabled; StartCarRun later turns control and
            // AI back on, while audio and effects stay off.
            instance_.GetComponent<CarAudio>().enabled = false;
            instance_.GetComponent<CarControl>().enabled = false;
            instance_.AddComponent<CarAI>().enabled = false;
            instance_.GetComponent<CarEffects>().enabled = false;
            // Hides the first child of SpeedLine, so the prefab must have a SpeedLine child with
            // at least one child of its own.
            instance_.transform.FindChild("SpeedLine").GetChild(0).gameObject.SetActive(false);
            Car playerCar_ = instance_.GetComponent<Car>();
            playerCar_._maxSpeed = carDate.PlayerMaxjiasu / 5f;
            playerCar_._acceleration = carDate.PlayerJiasu;
            playerCar_._no2Time = carDate.PlayerDanqiTime;
            playerCar_._missleTime = carDate.PlayerDaodanTime;
            playerCar_._driverName = carDate.PlayerName;
            // Shows the driver name on the first UILabel found under the car.
            instance_.GetComponentInChildren<UILabel>().text = playerCar_._driverName;
            
            _aiCars.Add(instance_.transform);
			_allCars.Add(instance_.transform);
            string carId = carDate.PlayerID.ToString();
            playerCar_._carName = Player.GetInstance().GetCarName(carId);
            

        }


    }

    /// <summary>
    /// Spawns one opponent per child CarAIAgent, taking prefab id, top speed and acceleration from
    /// the agent itself; unlike the challenge cars, nitro and missile times are not set here.
    /// </summary>
    void LoadingAICar()
    {
        CarAIAgent[] _agents = GetComponentsInChildren<CarAIAgent>();
        foreach (CarAIAgent item_ in _agents)
        {
            string resourceName = "Cars/" + item_._carID;
            GameObject instance_ = Instantiate(Resources.Load(resourceName)) as GameObject;
            HelperTools.ChangeChildTagAndLayer(instance_, "AICar", "AICar");
            instance_.transform.position = item_.transform.position;
            instance_.transform.rotation = item_.transform.rotation;
            instance_.AddComponent<CarPathRecord>();
			instance_.AddComponent<AI_No2>();
            instance_.AddComponent<AI_Missile>();
			instance_.GetComponent<CarAudio>().enabled = false;
            instance_.GetComponent<CarControl>().enabled = false;
            instance_.AddComponent<CarAI>().enabled = false;
            instance_.GetComponent<CarEffects>().enabled = false;
            instance_.transform.FindChild("SpeedLine").GetChild(0).gameObject.SetActive(false);
            Car _car = instance_.GetComponent<Car>();
            
            _car._maxSpeed = item_._maxSpeed;
            _car._acceleration = item_._acceleration;
            // Every agent-spawned opponent gets the same fixed driver name.
            _car._driverName = "电脑";
            _car._carName = Player.GetInstance().GetCarName(item_._carID);
            _aiCars.Add(instance_.transform);
			_allCars.Add(instance_.transform);


        }
    }

	/// <summary>
	/// Returns the nearest car within 80 degrees either side of reference_'s forward direction and
	/// closer than 300 units, or null if none qualifies; _allCars includes the player car, so it
	/// can be returned too.
	/// </summary>
	public Transform getNestCar(Transform reference_)
	{
		Transform nestCar = null;
		float currentDistance = 300;
		
		for(int i = 0;  i < _allCars.Count; i++){		
			Transform target = _allCars[i] as Transform;
			float currentAngle = HelperTools.GetAngle(reference_.forward,target.position-reference_.position);          
			// Cars behind or beside the reference are skipped before distance is compared.
			if( Mathf.Abs(currentAngle)>80)continue;
			float distance = Vector3.Distance(reference_.position,target.position);            
			if(distance<currentDistance){
				currentDistance = distance;
				nestCar = target;
			}
		}
		return nestCar;
	}
	
	/// <summary>
	/// Turns on player control and each opponent's control and AI, all of which were disabled at
	/// spawn.
	/// </summary>
	public void StartCarRun()
	{
		_carControl.enabled = true;
		foreach( Transform car_ in _aiCars){
			car_.GetComponent<CarControl>().enabled = true;
			car_.GetComponent<CarAI>().enabled = true;
		}
	}

    public void RaceStart()
    {
        Player player_ = Player.GetInstance();
        player_.GameItemkey = true;
        // The position update runs only with at least one opponent and Player._found true; it
        // first fires after 1 second and then every second.
        if ( (_aiCars.Count>0)&&(Player.GetInstance()._found))
        {
            InvokeRepeating("CountNo", 1, 1);
        }
        _IsStarted = true;
    }

    /// <summary>
    /// counter_ is not read here; the engine sound stops, the player car is handed to AI, and
    /// _rule.Count() recomputes the star level from the race counts before it is read below.
    /// </summary>
    public void RaceOver(uint counter_)
    {
        _PlayerCar.GetComponent<CarAudio>().StopEngine();
        _carControl.ChangeToAI();
        _rule.Count();

        float _completeTime = _raceCount.GetCompleteTime();
        int _Missiles = _raceCount.UseMissileCount;
        int _No2 = _raceCount.UseNo2Count;
        
        int _gold = _raceCount.GoldCount;
        // The minimum equals the value itself, so this only caps gold at 20000 and leaves any
        // lower value as it is.
        _gold = Mathf.Clamp(_gold, _gold, 20000);
        float _driftDistance = _raceCount.GetDriftMaxDistance();
        int _destoryBarricade = _raceCount.BarricadeCount;
        int _starNumber = _rule.GetStar();
        // Ranking is held to 1 through 10.
        int _ranking = Mathf.Clamp(_raceCount.GetPlayerRanking(), 1, 10);

        // Default payout is gold plus gold times stars: 100 gold and 2 stars give 200 star gold
        // and 300 in all.
        int _starGold = _gold * _starNumber;
        int _winGold = _starGold + _gold;
        Player temp_player = Player.GetInstance();
        // shibai is reset to 0 here and set to 1 only on a loss.
        temp_player.shibai = 0;
        if (_starNumber > 0)
        {
            int raceType = temp_player.GetLeiXing();
             if (raceType == 0) 
             {                                  
              
                Player.GetInstance().SetGuanka_Xing(_starNumber);
                temp_player.SetRW_GKS_NUM();
               
             }
             else if (raceType == 1)
             {
                 // Race type 1 pays a flat 500 per star instead: 2 stars pay 1000, and the
                 // collected gold is not added.
                 _starGold = 500 * _starNumber;
                 _winGold = _starGold;
                 // Race types 1 and 2 drop the first four entries of the challenge list on a win;
                 // the no-star branch does the same when Code is false.
                 Player.GetInstance().PlayerChallenge_CarArray.RemoveRange(0, 4);
             }
             else if( raceType == 2 ) 
             {
                 Player.GetInstance().PlayerChallenge_CarArray.RemoveRange(0, 4);
             }


            _raceUI.ShowWin(_completeTime, _Missiles, _No2, _driftDistance, _destoryBarricade, _gold, _starGold, _winGold, _starNumber,_ranking);            
        }
        else
        {
            // With Code false a loss pays nothing; with Code true stars are 0, so _winGold equals
            // the collected gold and that amount is still paid.
            if (!Player.GetInstance().Code)
            {                              
                _starGold = 0;        
                _winGold = 0;	
                Player.GetInstance().PlayerChallenge_CarArray.RemoveRange(0, 4);
     			
            }
            _raceUI.ShowLose(_completeTime, _Missiles, _No2, _driftDistance, _destoryBarricade, _gold, _starGold, _winGold, _starNumber,_ranking);
            Player.GetInstance().shibai = 1;
        }
        // Runs for every outcome, so the payout from whichever branch ran is always added.
        Player.GetInstance().AddGold( _winGold);
    }

    /// <summary>
    /// Called by InvokeRepeating from RaceStart; passes the opponents to RaceCount.Counter and
    /// shows the number it returns.
    /// </summary>
    void CountNo()
    {
        int num_ = _raceCount.Counter(_aiCars);
        _raceUI.ShowNo(num_);
    }

    /// <summary>
    /// Adds to the on-screen gold and to RaceCount.GoldCount, which RaceOver later caps and pays
    /// out; the default is 10.
    /// </summary>
    public void AddGold(int num_ = 10)
    {
        _raceUI.AddGold( num_ );
        _raceCount.GoldCount += num_;
    }

    public ArrayList GetAICars()
    {
        return _aiCars;
    }

    /// <summary>
    /// Counts the opponents plus the player car.
    /// </summary>
    public int GetCarNumbers()
    {
        return _aiCars.Count + 1;
    }
}
