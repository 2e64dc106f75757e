using UnityEngine;

/// <summary>
/// A passenger: once sent, walks the path points in turn and then to its position (a seat, or a
/// drop point), then sits or stands there and reports to its manager.
/// </summary>
public class Workers : MonoBehaviour {
		public float speed=2f;
		public bool isseated;
		Transform[] paths;
		Transform position;
		int pathIndex;
		bool walking;
		bool dropping;
		WorkerManager manager;

		public void Get_paths(Transform[] points){
				paths=points;
				pathIndex=0;
		}
		public void Set_animator(bool drop){
				dropping=drop;
				GetComponent<Animation>().CrossFade("Walk");
		}
		public Transform Set_worker_Position{
				set{
						position=value;
						walking=true;
				}
		}
		public void Set_Instance(WorkerManager workerManager){
				manager=workerManager;
		}

		void Update(){
				if(!walking || GameManager.Instance.isGameOver || GameManager.Instance.IsGamePaused){
						return;
				}
				Transform next=pathIndex<paths.Length ? paths[pathIndex] : position;
				transform.LookAt(new Vector3(next.position.x,transform.position.y,next.position.z));
				transform.position=Vector3.MoveTowards(transform.position,next.position,speed*Time.deltaTime);
				if(Vector3.Distance(transform.position,next.position)>0.01f){
						return;
				}
				if(pathIndex<paths.Length){
						pathIndex++;
						return;
				}
				walking=false;
				isseated=true;
				GetComponent<Animation>().CrossFade(dropping ? "Idle" : "Sit");
				manager.Set_Who_Isfinished();
		}
}
