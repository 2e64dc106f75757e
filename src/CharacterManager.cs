/*
 * Walks a character toward a target found by name at Start, but only while ismoving is set and the
 * game is neither over nor paused.
 */
using UnityEngine;

public class CharacterManager : MonoBehaviour {
		Transform target;
		public bool ismoving;
		public float speed;

		public Selecttype selectType;

		public enum Selecttype
		{
				Pick,
				drop
		}
		void OnEnable () {
				ismoving=false;
		}
		void Start(){
				// Pick targets the object named by the stored Carname preference and drop targets
				// the object named position, so an active object with that name must exist when
				// Start runs.
				switch(selectType){
				case Selecttype.Pick:
						target=GameObject.Find(PlayerPrefs.GetString("Carname")).transform;
						break;
				case Selecttype.drop:
						target=GameObject.Find("position").transform;
						break;
				}
		}
		// Update is called once per frame
		void Update () {
				if(ismoving){
						if(!GameManager.Instance.isGameOver && !GameManager.Instance.IsGamePaused){
								// Scaling by Time.deltaTime makes speed units per second, whatever
								// the frame rate.
								transform.position += transform.forward * speed *  Time.deltaTime;
								// Using the character's own height makes it turn only around the
								// vertical axis, never tilting up or down toward the target.
								transform.LookAt(new Vector3(target.position.x,transform.position.y,target.position.z));
								transform.GetComponent<Animation>().CrossFade("Walk");
						}                        
				}		
		}
}
