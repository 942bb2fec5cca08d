using UnityEngine;

/// <summary>
/// Nitro use of a challenge rival car.
/// </summary>
public class PlayerAI_No2 : MonoBehaviour {
}
