using UnityEngine;

/// <summary>
/// Scrolls the main texture vertically at speed units per second.
/// </summary>
public class WaterEffects : MonoBehaviour {

		public float speed;
		// Use this for initialization
		void Start () {
	
		}
	
		// Update is called once per frame
		void Update () {
				// Accessing material creates a per-renderer instance, so this object's water
				// scrolls separately.
				GetComponent<Renderer>().material.SetTextureOffset("_MainTex",new Vector2(0,Time.time * speed));
		}
}
