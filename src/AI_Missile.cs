using UnityEngine;

/// <summary>
/// Missile use of a track AI car.
/// </summary>
public class AI_Missile : MonoBehaviour {
}
