using UnityEngine;

/// <summary>
/// Drives a car once TrackManager or CarControl hands it over; its driving is not among these scripts.
/// </summary>
public class CarAI : MonoBehaviour {
}
