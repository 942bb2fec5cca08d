using UnityEngine;

/// <summary>
/// A start slot below the TrackManager: where a rival car starts, and for a track AI car its car id
/// and speeds.
/// </summary>
public class CarAIAgent : MonoBehaviour {

    public string _carID;
    public float _maxSpeed;
    public float _acceleration;
}
