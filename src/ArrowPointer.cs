using UnityEngine;

/// <summary>
/// Points at the current stop; after the last stop it hides.
/// </summary>
public class ArrowPointer : MonoBehaviour {
		public static ArrowPointer instance;
		public Transform[] points;
		int current;

		void Awake(){
				instance=this;
		}
		void Update(){
				transform.LookAt(points[current]);
		}
		public void PointToNextPoint(){
				current++;
				if(current>=points.Length){
						gameObject.SetActive(false);
				}
		}
}
