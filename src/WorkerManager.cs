/*
 * Sends a stop's workers out one at a time, two seconds apart, along the children of a path
 * holder, either into bus seats or to drop positions. dropedPoint picks the direction: false walks
 * the children in order and parents each worker to the bus, while true reverses the order and
 * unparents them. Finished workers are counted in Set_Who_Isfinished, and once all have reported,
 * the bus's ResetAll runs one second later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class WorkerManager : MonoBehaviour {
		public Workers[] workers;
		public Transform[] paths;
		public Transform[] dropPos;
		public Transform workerspaths;
		int currentworker;
		public PassangersScript _parkingRef;
		int finished;

		public bool dropedPoint;
		// Use this for initialization
		void Start () {
				finished=0;
		}
		

		// Update is called once per frame
		void Update () {
	
		}
		public IEnumerator WaitforeachWorker(GameObject pathHolder,List<Transform> seats){
				currentworker=0;
				workerspaths=pathHolder.transform;
				paths =new Transform[workerspaths.childCount];
				if(!dropedPoint){
						for(int p=0;p<(workerspaths.childCount);p++){
								paths[p]=workerspaths.GetChild(p);
						}
				}else{
						// Example: with children A, B, C the reversed fill gives paths [C, B, A].
						for(int p=workerspaths.childCount-1;p>=0;p--){
								paths[workerspaths.childCount-1-p]=workerspaths.GetChild(p);
						}	
				}
				while(currentworker<workers.Length){
						yield return new WaitForSeconds(2);
						workers[currentworker].Get_paths(paths);
						workers[currentworker].isseated=false;
				workers[currentworker].Set_animator(dropedPoint);
				if (!dropedPoint) {
						workers[currentworker].transform.SetParent(_parkingRef.transform,true);
				}else{
						workers[currentworker].transform.SetParent(null,true);
				}
						// Worker i gets seat i, so seats needs at least as many entries as
						// workers.
						workers[currentworker].Set_worker_Position=seats[currentworker];

				workers[currentworker].Set_Instance(this);
						currentworker++;

				}

		}
		public void Set_Who_Isfinished(){
				finished++;
				if(finished==workers.Length){
						_parkingRef.Invoke("ResetAll",1);
						// Clearing the reference means SetInstance must be called again before the
						// next batch reports in.
						_parkingRef=null;
						finished=0;

				}
		}

		public void SetInstance(PassangersScript p){
				_parkingRef=p;
		}
}
