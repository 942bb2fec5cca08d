using UnityEngine;
using System.Collections;
using System.Linq;

/// <summary>
/// Counts the race beside the TrackManager: gold, barricades, missiles, nitro, drifts, time, and the
/// cars' order by how far each has driven.
/// </summary>
public class RaceCount : MonoBehaviour {

    private static RaceCount _instance;
    public int GoldCount;
    public int BarricadeCount;
    public int UseMissileCount;
    public int UseNo2Count;
    private float _driftMaxDistance;
    private float _completeTime;

    void Awake()
    {
        _instance = this;
    }

    public static RaceCount GetInstance()
    {
        return _instance;
    }

    void Update()
    {
        if (GetComponent<TrackManager>()._IsStarted)
        {
            _completeTime += Time.deltaTime;
        }
    }

    public void RecordDrift(float distance_)
    {
        if (distance_ > _driftMaxDistance)
        {
            _driftMaxDistance = distance_;
        }
    }

    public float GetDriftMaxDistance()
    {
        return _driftMaxDistance;
    }

    public float GetCompleteTime()
    {
        return _completeTime;
    }

    // The player's position: 1 plus the AI cars that have driven further.
    public int Counter(ArrayList aiCars_)
    {
        float player_ = Distance(GetComponent<TrackManager>()._PlayerCar.transform);
        int no_ = 1;
        foreach (Transform car_ in aiCars_)
        {
            if (Distance(car_) > player_)
            {
                no_++;
            }
        }
        return no_;
    }

    public int GetPlayerRanking()
    {
        return Counter(GetComponent<TrackManager>().GetAICars());
    }

    // Fills the list with every car's transform, leader first.
    public void SortByRanking(ArrayList list_)
    {
        TrackManager track_ = GetComponent<TrackManager>();
        list_.AddRange(track_.GetAICars().Cast<Transform>().Prepend(track_._PlayerCar.transform).OrderByDescending(Distance).ToList());
    }

    float Distance(Transform car_)
    {
        return car_.GetComponent<CarPathRecord>()._distance;
    }
}
