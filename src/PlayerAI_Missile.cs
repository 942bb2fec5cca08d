using UnityEngine;

/// <summary>
/// Missile use of a challenge rival car.
/// </summary>
public class PlayerAI_Missile : MonoBehaviour {
}
