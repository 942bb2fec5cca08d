using UnityEngine;

/// <summary>
/// A car's race values, set by TrackManager from the car table, a track slot or a challenge rival.
/// </summary>
public class Car : MonoBehaviour {

    public float _maxSpeed;
    public float _acceleration;
    public float _no2Time;
    public float _missleTime;
    public string _driverName;
    public string _carName;
}
