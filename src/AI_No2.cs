using UnityEngine;

/// <summary>
/// Nitro use of a track AI car.
/// </summary>
public class AI_No2 : MonoBehaviour {
}
