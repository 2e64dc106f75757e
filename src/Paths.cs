using UnityEngine;

/// <summary>
/// Marks the object on the bus whose children are the points passengers walk through.
/// </summary>
public class Paths : MonoBehaviour {
}
