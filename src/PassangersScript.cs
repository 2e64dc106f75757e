/*
 * Runs a bus's stop cycle. Each frame it adds travelled distance to the dashboard and raycasts
 * down to see whether the bus is on a Targets stop, facing its way and slow; a match freezes the
 * bus, hides the controls and branches on the stop's tag. Pick opens the RouteInfo dialog, whose
 * selection calls PerformInitialTasks and PerformInBusTask to board workers through that stop's
 * WorkerManager; Drop hands the onboard workers to the stop's WorkerManager to walk off. Once
 * every worker is done, WorkerManager invokes ResetAll, which plays the animationName clip
 * backward, unfreezes the bus and activates the next target, ending the game after the last.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Linq;

public class PassangersScript : MonoBehaviour {
		public GameObject[] Targets;
		public List<Transform> seatPosition;
		List<Transform> currentSeats;
		public List<Workers> passangersOnbus;
		RaycastHit hit;
		public bool parked;
		public GameObject Controls;
		public int Totaltargets;
		int counter;
		GameObject current;
		int[] objectiveperlevel;
		int objectivecounter;
		RCC_CarControllerV3 rccar;
		public RCC_Camera rcCamera;
		public string animationName;
		RCC_UIDashboardDisplay rcdash;
		double distanceCovered;
		Vector3 startpos;
		float totalSeats;
		int stationState;
		RouteInfo gamecontroller;
		void OnEnable(){

				startpos=transform.position;
				parked=false;
				rccar=GetComponent<RCC_CarControllerV3>();
				rcCamera=GameObject.Find("RCCMainCamera").GetComponent<RCC_Camera>();
				gamecontroller=FindObjectOfType<RouteInfo>();
				rcdash=FindObjectOfType<RCC_UIDashboardDisplay>();
		}
		void Start () {
				
				// The objective count comes from the scene build index minus one: scene 1 gets 3,
				// scene 2 gets 2, and the table covers scene indices 1 to 10 only.
				objectiveperlevel =new int[]{3,2,2,3,3,4,4,4,4,4};
				objectivecounter=objectiveperlevel[Application.loadedLevel-1];
				counter=0;
				passangersOnbus=new List<Workers>();
				// Taken before CreateSeatCapacity starts removing entries, so it holds the
				// original seat count.
				totalSeats=seatPosition.Count;
		}

		void Update(){
				// The fall check below is empty, so a fallen bus only keeps running.
				stationState=0;
				if (transform.position.y< -6 && !GameManager.Instance.isGameOver) {

				}

				// Called outside the game-state check, so distance keeps being measured after game
				// over or while paused.
				DistanceCovered();

				if(!GameManager.Instance.isGameOver && !GameManager.Instance.IsGamePaused){
						// The same downward ray of up to 20 units is cast for each target, and its
						// hit's parent is compared with each entry in turn.
						for(int i=0;i < Targets.Length;i++){
								if(Physics.Raycast(transform.position,-Vector3.up,out hit,20)){
										if(hit.collider.transform.parent!=null){
												if(hit.collider.transform.parent.gameObject==Targets[i] && !GameManager.Instance.isGameOver){

														// A dot product above 0.9 means the bus faces within
														// about 26 degrees of the stop's forward direction.
														if(Vector3.Dot(transform.forward,hit.collider.transform.parent.forward) > 0.9f){
																if(rccar.speed <5){
																		if(Targets[i].tag.Contains(hit.collider.transform.parent.tag)){
																				// parked stays true until ResetAll, which stops the
																				// stop from retriggering every frame while the bus
																				// sits on it.
																				if(parked==true){
																						return;
																				}
																				current=Targets[i];
																				// Zeroes throttle and makes the rigidbody kinematic,
																				// holding the bus still during boarding.
																				StartStop=true;
																				Controls.SetActive(false);
																				CurrentTag(current);
																				parked=true;
																		}																		
																}
														}
												}												
										}								
								}
						}
				}		
		}

		void CurrentTag(GameObject selectedobject){
				
				switch(selectedobject.transform.tag){
				case "Drop":
						// ToArray gives the stop its own array, so the Clear below empties only
						// the bus list.
						current.GetComponent<WorkerManager>().workers=passangersOnbus.ToArray();
						ArrowPointer.instance.PointToNextPoint();
						StartCoroutine(current.GetComponent<WorkerManager>().WaitforeachWorker(GetComponentInChildren<Paths>().gameObject,current.GetComponent<WorkerManager>().dropPos.ToList()));
						current.GetComponent<WorkerManager>().SetInstance(this);
						PerformInitialTasks();
						passangersOnbus.Clear();
						break;
				case "Pick":

						gamecontroller.ShowRoutesInfo();
						ArrowPointer.instance.PointToNextPoint();
						break;
				default:
						break;	
				}
		}

		/// <summary>
		/// Reached through Invoke, either from WorkerManager after all workers finish or from
		/// PerformInBusTask when seats run out; CancelInvoke drops any pending duplicate call.
		/// </summary>
		public void ResetAll(){
				if(!GameManager.Instance.isGameOver && !GameManager.Instance.IsGamePaused){
						parked=false;
						rcCamera.RotateBack();
						// Speed -1 starting at the clip's length plays animationName backward to
						// its start.
						GetComponent<Animation>()[animationName].speed = -1;
						GetComponent<Animation>()[animationName].time = this.GetComponent<Animation>()[animationName].length;
						GetComponent<Animation>().Play();
						CancelInvoke("ResetAll");
						counter++;
						current.gameObject.SetActive(false);
						Controls.SetActive(true);

						StartStop=false;

						// counter counts finished stops: with 3 targets, the third ResetAll
						// reaches 3 and completes the game instead of indexing past Targets.
						if(counter==Targets.Length){
								current.gameObject.SetActive(false);
								GameManager.Instance.GamecompleteMessage();
								return;
						}else{
								current =Targets[counter];
								current.gameObject.SetActive(true);
						}	
				}

		}
		/// <summary>
		/// Write-only property: true freezes the bus and false releases it, with throttle zeroed
		/// either way.
		/// </summary>
		public bool StartStop{
				set{
						GetComponent<RCC_CarControllerV3>().gasInput=0f;
						transform.GetComponent<Rigidbody>().isKinematic=value;

				}
		}
		public int SetDropStopOnDistanceBase_number{
				get;
				set;
		}

		/// <summary>
		/// Reserves the first two seats: with seats [a,b,c,d], currentSeats becomes [a,b], the loop
		/// removes a and then b, and it stops when currentSeats[0] no longer matches the new head
		/// c.
		/// </summary>
		void CreateSeatCapacity(){
				currentSeats=new List<Transform>();
				for(int i=0;i <2;i++){
						currentSeats.Add(seatPosition[i]);
				}

				int k=0;

				while(currentSeats[k]==seatPosition[0]){
						seatPosition.Remove(currentSeats[k]);
						if(seatPosition.Count==0){
								break;
						}
						k++;
						if(k>=currentSeats.Count){
								k=0;
						}
				}
				passangersOnbus=current.GetComponent<WorkerManager>().workers.ToList(); 
		}

		void DistanceCovered(){
				// Each frame adds the straight-line step since the last frame divided by 1000, so
				// 1500 units moved shows 1.5 on the dashboard.
				distanceCovered+=Vector3.Distance(transform.position,startpos)/1000;
				rcdash.showDistanceText(Math.Round(distanceCovered,1));
				startpos=transform.position;
		}


		public void PerformInitialTasks(){
				rcCamera.RotateLeft();
				GetComponent<Animation>()[animationName].speed = 1;
				GetComponent<Animation>().Play();
		}
		/// <summary>
		/// Fewer than two remaining seats means nobody boards and the stop resets after three
		/// seconds; otherwise two seats are reserved, workers walk in and one objective is used up.
		/// </summary>
		public void PerformInBusTask(){
				if(seatPosition.Count>=2){
						CreateSeatCapacity();
						StartCoroutine(current.GetComponent<WorkerManager>().WaitforeachWorker(GetComponentInChildren<Paths>().gameObject,currentSeats));	
						current.GetComponent<WorkerManager>().SetInstance(this);	
						objectivecounter--;						
				}else{
						Invoke("ResetAll",3);
				}
		}
}
