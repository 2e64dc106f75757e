/*
 * Sizes a follow camera to this object. When automatic is set, Awake measures the combined child
 * renderer bounds with rotation zeroed and derives distance and height from their z length.
 * SetCameraSettings copies those values to the scene's RCC_Camera.
 */
using UnityEngine;

[AddComponentMenu("BoneCracker Games/Realistic Car Controller/Camera/Camera Config")]
public class RCC_CameraConfig : MonoBehaviour {

	private Bounds combinedBounds;
	public bool automatic = true;

	public float distance = 10f;
	public float height = 5f;

	void Awake(){

		if(automatic){

			Quaternion originalRot = transform.rotation;
			// Bounds are world-axis aligned, so zeroing rotation makes z the object's own length.
			transform.rotation = Quaternion.identity;


			combinedBounds = GetComponentInChildren<Renderer>().bounds;

			Renderer[] allRenderer = GetComponentsInChildren<Renderer>();

            foreach (Renderer singleRend in allRenderer)
            {

				if(singleRend != GetComponent<Renderer>()){

					// Particle renderers are left out of the combined size.
					if(singleRend.GetComponent<ParticleSystem>() == null)
						combinedBounds.Encapsulate(singleRend.bounds);

				}

			}

			transform.rotation = originalRot;

			// A z size of 4 gives distance 4.4 and height 1.4.
			distance = combinedBounds.size.z * 1.1f;
			height = combinedBounds.size.z * .35f;

		}

	}

	public void SetCameraSettings(){

		RCC_Camera camera = FindObjectOfType<RCC_Camera>();

		if(!camera)
			return;

		camera.distance = distance;
		camera.height = height;

	}
	
}
