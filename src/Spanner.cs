using UnityEngine;

/// <summary>
/// Has no behaviour.
/// </summary>
public class Spanner : MonoBehaviour {

		// Use this for initialization
		void Start () {
	
		}
}
