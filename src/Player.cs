using UnityEngine;

/// <summary>
/// The player, as GameManager holds it.
/// </summary>
public class Player : MonoBehaviour {
}
