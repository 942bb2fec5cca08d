using UnityEngine;

/// <summary>
/// A car's visual effects; TrackManager keeps them off on rival cars.
/// </summary>
public class CarEffects : MonoBehaviour {
}
