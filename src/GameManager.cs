using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sits beside RouteInfo on the game controller: drives the bus chosen in the showroom, runs the
/// level timer and ends the level as won or lost.
/// </summary>
public class GameManager : MonoBehaviour {
		public static GameManager Instance;
		public bool isGameOver;
		public bool IsGamePaused;
		public int currentLevel;
		// One inactive bus per truck index of the showroom.
		public GameObject[] buses;
		public Text timerText;
		public GameObject levelCompletePanel;
		public GameObject levelFailPanel;
		float timeLeft;
		bool timerRunning;

		void Awake(){
				Instance=this;
				currentLevel=Application.loadedLevel-1;
				GameObject bus=buses[PlayerPrefs.GetInt("TruckID")];
				bus.SetActive(true);
				GetComponent<RouteInfo>().currentCar=bus;
				PlayerPrefs.SetString("Carname",bus.name);
				RCC_CarControllerV3 car=bus.GetComponent<RCC_CarControllerV3>();
				car.maxSpeed=PlayerPrefs.GetInt("MaxSpeed");
				car.enginePower=PlayerPrefs.GetInt("EnginePower");
		}

		void Update(){
				if(!timerRunning || isGameOver){
						return;
				}
				timeLeft-=Time.deltaTime;
				int seconds=(int)System.Math.Max(timeLeft,0);
				timerText.text=(seconds/60)+":"+(seconds%60).ToString("00");
				if(timeLeft<=0){
						timerRunning=false;
						isGameOver=true;
						levelFailPanel.SetActive(true);
				}
		}

		public void createTimer(int seconds){
				timeLeft=seconds;
				timerRunning=true;
		}

		public void GamecompleteMessage(){
				isGameOver=true;
				levelCompletePanel.SetActive(true);
				PlayerPrefs.SetInt("Reward",PlayerPrefs.GetInt("Reward")+GetComponent<RouteInfo>().cashtoBeGiven);
		}
}
