using UnityEngine;

/// <summary>
/// Spins a loading icon at 100 degrees per second.
/// </summary>
public class Loading : MonoBehaviour {
		float rotationSpeed=100f;

		// Update is called once per frame
		void Update () {
				GetComponent<RectTransform>().Rotate(0,0,rotationSpeed * Time.deltaTime);
		}
}
