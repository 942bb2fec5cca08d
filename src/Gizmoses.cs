using UnityEngine;

/// <summary>
/// Base of the track's pickups, such as DengLong.
/// </summary>
public class Gizmoses : MonoBehaviour {
}
