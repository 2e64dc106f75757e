// The start: does the engine's part for level 1 on the engine stand-in. It loads the level as its
// scene holds it, then drives the bus onto the pick stop, chooses the route, waits for boarding,
// drives to the drop stop and waits for the level to end, printing each step.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>Level 1's scene: what the scene file holds, built on the engine stand-in.</summary>
public class Level1 {
	public GameManager game;
	public RouteInfo route;
	public Button routeButton;
	public Text distance;
	public GameObject controls, pick, drop;
	public GameObject[] buses=new GameObject[2];
	public Workers[] passengers=new Workers[2];
	/// <summary>
	/// Holds the isseated value last seen for each passenger, so Until logs a passenger only on the
	/// frame it changes from standing to seated.
	/// </summary>
	bool[] reported=new bool[2];

	/// <summary>
	/// LoadScene sets Application.loadedLevel to the index and wakes nothing until Build returns,
	/// so every field is filled before GameManager.Awake runs and sets currentLevel to 1-1=0.
	/// </summary>
	public static Level1 Load(int scene=1){
		Level1 level=new Level1();
		EngineHost.LoadScene(scene,level.Build);
		return level;
	}

	/// <summary>
	/// With a parent, x, y and z are local to it: drop points at (6,0,±2) under the drop stop at z
	/// 300 land at world z 298 and 302.
	/// </summary>
	public static GameObject Make(string name, float x, float y, float z, Transform parent=null, params Type[] types){
		GameObject g=new GameObject(name,types);
		if(parent) g.transform.SetParent(parent,false);
		g.transform.localPosition=new Vector3(x,y,z);
		return g;
	}
	public static Text Label(string name){ return Make(name,0,0,0,null,typeof(RectTransform),typeof(Text)).GetComponent<Text>(); }

	void Build(){
		GameObject controller=new GameObject("GameController");
		game=controller.AddComponent<GameManager>();
		route=controller.AddComponent<RouteInfo>();
		route.routeDialog=new GameObject("RouteDialog",typeof(RectTransform));
		route.routeDataDisplay=Make("RouteTable",0,0,0,route.routeDialog.transform,typeof(RectTransform)).transform;
		// RouteText is taken out of the scene, so it is never woken or found and serves only as a
		// template.
		route.uiText=EngineHost.Prefab(Label("RouteText").gameObject).GetComponent<Text>();
		routeButton=Make("RouteButton",0,0,0,route.routeDialog.transform,typeof(RectTransform),typeof(Button)).GetComponent<Button>();
		// currentLevel is read when the button is clicked, after GameManager.Awake has set it.
		routeButton.onClick.AddListener(()=>route.SelectCurrentMission(game.currentLevel));
		route.routeDialog.SetActive(false);
		game.timerText=Label("Timer");
		game.levelCompletePanel=new GameObject("LevelComplete");
		game.levelCompletePanel.SetActive(false);
		game.levelFailPanel=new GameObject("LevelFail");
		game.levelFailPanel.SetActive(false);
		new GameObject("RCCMainCamera",typeof(RCC_Camera));
		distance=Label("Distance");
		new GameObject("Dashboard").AddComponent<RCC_UIDashboardDisplay>().distanceText=distance;
		controls=new GameObject("Controls");

		pick=Stop("PickStop","Pick",40);
		drop=Stop("DropStop","Drop",300);
		WorkerManager dropStop=drop.GetComponent<WorkerManager>();
		dropStop.dropedPoint=true;
		dropStop.dropPos=new[]{Make("DropPoint0",6,0,-2,drop.transform).transform,Make("DropPoint1",6,0,2,drop.transform).transform};
		// While inactive, the drop stop gets no Update and its parking box is skipped by raycasts.
		drop.SetActive(false);
		for(int i=0;i<2;i++){
			// Passengers stand at x 6, at z 38 and 42, beside the pick stop.
			passengers[i]=Make("Passenger"+i,6,0,38+4*i,null,typeof(Workers),typeof(Animation)).GetComponent<Workers>();
		}
		// The pick stop and Level1 share this one array, so Until sees each passenger as the
		// stop's code moves it.
		pick.GetComponent<WorkerManager>().workers=passengers;
		new GameObject("Arrow").AddComponent<ArrowPointer>().points=new[]{pick.transform,drop.transform};
		for(int i=0;i<2;i++){
			buses[i]=Bus("Bus"+i);
		}
		// This must be set inside Build, because GameManager.Awake indexes it with TruckID when
		// the controller wakes.
		game.buses=buses;
	}

	GameObject Stop(string name, string tag, float z){
		GameObject stop=Make(name,0,0,z,null,typeof(WorkerManager));
		stop.tag=tag;
		// An 8x1x16 box around the stop: the pick stop spans z 32 to 48 and the drop stop z 292 to
		// 308, which hold DriveTo's targets of 38 and 298.
		Make("Parking",0,0,0,stop.transform,typeof(Collider)).GetComponent<Collider>().size=new Vector3(8,1,16);
		return stop;
	}

	GameObject Bus(string name){
		GameObject bus=Make(name,0,0.5f,0,null,typeof(PassangersScript),typeof(RCC_CarControllerV3),typeof(Rigidbody),typeof(Animation));
		bus.GetComponent<Animation>().clip="Door";
		PassangersScript passengersScript=bus.GetComponent<PassangersScript>();
		passengersScript.Targets=new[]{pick,drop};
		passengersScript.Controls=controls;
		passengersScript.animationName="Door";
		passengersScript.seatPosition=new List<Transform>();
		for(int k=0;k<4;k++){
			// k/2 is integer division: seats 0 and 1 sit at z -1 and seats 2 and 3 at z -3; even k
			// sits at x -0.8 and odd k at 0.8.
			passengersScript.seatPosition.Add(Make("Seat"+k,k%2==0 ? -0.8f : 0.8f,0.5f,-1-2*(k/2),bus.transform).transform);
		}
		Transform paths=Make("Paths",0,0,0,bus.transform,typeof(Paths)).transform;
		Make("Door",2.5f,-0.5f,2,paths);
		Make("Aisle",1,0,2,paths);
		// Every bus starts inactive, and GameManager.Awake activates only buses[TruckID].
		bus.SetActive(false);
		return bus;
	}

	/// <summary>
	/// This is valid only after Load, because route.currentCar is set in GameManager.Awake.
	/// </summary>
	public RCC_CarControllerV3 Car { get { return route.currentCar.GetComponent<RCC_CarControllerV3>(); } }

	public void Log(string step){ Console.WriteLine("["+(game.timerText.text ?? "no timer")+"] "+step); }

	/// <summary>Runs frames until done says so, or seconds run out; prints each passenger who
	/// sits down or gets off.</summary>
	public bool Until(Func<bool> done, float seconds=60){
		// Each pass runs one 1/30 s frame, so the default 60 seconds allows at most 1800 frames,
		// and done is checked once more for the result.
		for(float t=0;t<seconds && !done();t+=1/30f){
			EngineHost.Frame();
			for(int i=0;i<2;i++){
				if(passengers[i].isseated && !reported[i]){
					// A passenger that has a parent transform is reported as on the bus; one
					// without a parent is reported as dropped off.
					Log(passengers[i].name+(passengers[i].transform.parent ? " seated on the bus" : " got off at the drop stop"));
				}
				// This is copied every frame, so a passenger who stands and sits again is reported
				// again.
				reported[i]=passengers[i].isseated;
			}
		}
		return done();
	}

	/// <summary>Full throttle until the bus is past z, then off until it stands still.</summary>
	public void DriveTo(float z){
		Car.gasInput=1;
		// Neither wait's result is checked, so if z is never reached Main carries on after 60
		// seconds.
		Until(()=>Car.transform.position.z>=z);
		Car.gasInput=0;
		Until(()=>Car.speed==0);
	}
}

static class Program {
	static void Main(){
		// As the showroom leaves them once the second bus is bought and selected.
		PlayerPrefs.SetInt("TruckID",1);
		PlayerPrefs.SetInt("MaxSpeed",85);
		PlayerPrefs.SetInt("EnginePower",5000);
		// The prefs are set before Load because GameManager.Awake reads them while the scene
		// wakes; TruckID 1 selects Bus1.
		Level1 level=Level1.Load();
		level.Log("Level 1 loaded; driving "+PlayerPrefs.GetString("Carname")+" at up to "+level.Car.maxSpeed+" km/h");
		level.DriveTo(38);
		level.Until(()=>level.route.routeDialog.activeSelf);
		level.Log("Stopped at the pick stop; route shown: "+string.Join(" | ",level.route.routeDataDisplay.GetComponentsInChildren<Text>().Select(t=>t.text)));
		// Runs the button's listener as a tap would.
		level.routeButton.onClick.Invoke();
		level.Log("Route chosen; doors open, boarding");
		level.Until(()=>level.controls.activeSelf);
		level.Log("Doors closed; driving to the drop stop");
		level.DriveTo(298);
		level.Log("Stopped at the drop stop; dashboard: "+level.distance.text);
		level.Until(()=>level.game.isGameOver);
		level.Log(level.game.levelCompletePanel.activeSelf ? "Level complete" : "Level failed");
		// Reward is never set beforehand, so it reads 0 plus cashtoBeGiven if the level was
		// completed, and 0 if it failed.
		level.Log("Coins: "+PlayerPrefs.GetInt("Reward"));
	}
}
