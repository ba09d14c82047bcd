using UnityEngine;

/// <summary>
/// The player's radar; MainGame turns it off on game over.
/// </summary>
public class RadarSystem : MonoBehaviour {
}
