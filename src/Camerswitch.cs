/*
 * Switches the view between the first two entries of Cameras on each CameraChange call, ignoring
 * calls while GameManager reports the game over or paused; cv and counter advance together,
 * standard with index 0 and inside with index 1.
 */
using UnityEngine;

public class Camerswitch : MonoBehaviour {
		public Camera[] Cameras;
		RaycastHit hit;
		Ray ray;
		public Camera Hcamera;
		enum CameraViews{left,right,inside,standard};
		CameraViews cv;
		int counter;
		public GameObject CameraButton;
		void Start(){
				cv=CameraViews.standard;
				counter=0;
		}
		/// <summary>
		/// Example: from standard, camera 0 is disabled and camera 1 enabled; the next call
		/// reverses that, and the default branch ignores left and right.
		/// </summary>
		public void CameraChange(){
				if(!GameManager.Instance.isGameOver && !GameManager.Instance.IsGamePaused){
						switch(cv){
						case CameraViews.standard:
								Cameras[counter].enabled=false;
								counter++;
								Cameras[counter].enabled=true;
								cv=CameraViews.inside;
								break;
						case CameraViews.inside:
								Cameras[counter].enabled=false;
								counter=0;
								Cameras[counter].enabled=true;
								cv=CameraViews.standard;
								break;
						default:
								break;
						}
				}
		}
		void Update () {
		}
}
