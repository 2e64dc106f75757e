// Stand-ins for the vehicle-physics package's car controller, camera and dashboard, with no physics:
// the car drives straight ahead at gasInput times its top speed while it can be controlled and its
// body is not kinematic; the camera keeps its distance and height and the side it looks from; the
// dashboard writes the km driven to a Text.
using UnityEngine;
using UnityEngine.UI;

public class RCC_CarControllerV3 : MonoBehaviour {
	public bool canControl=true;
	public float gasInput;
	/// <summary>km/h</summary>
	public float speed;
	public float maxSpeed;
	public float enginePower;

	void Update(){
		speed=canControl && !GetComponent<Rigidbody>().isKinematic ? gasInput*maxSpeed : 0f;
		transform.position+=transform.forward*(speed/3.6f*Time.deltaTime);
	}
}

public class RCC_Camera : MonoBehaviour {
	public float distance=10f, height=5f;
	/// <summary>Degrees around the car: 0 behind it, -90 its left side.</summary>
	public float orbit;
	public void RotateLeft(){ orbit=-90f; }
	public void RotateBack(){ orbit=0f; }
}

public class RCC_UIDashboardDisplay : MonoBehaviour {
	public Text distanceText;
	public void showDistanceText(double km){ distanceText.text=km+" km"; }
}
