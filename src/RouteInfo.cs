/*
 * Loads route definitions from the Route text asset in Resources, shows the current level's name,
 * time and cash as UI texts, and links the route dialog to the bus. Each line of the asset becomes
 * one RouteData made from comma-separated key=value pairs. ShowRoutesInfo, called from a Pick
 * stop, opens the dialog and starts a timer on this object's GameManager. SelectCurrentMission
 * then stores the chosen route's cash and time and starts boarding on currentCar.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using UnityEngine.UI;

public class RouteInfo :MonoBehaviour{
		/*
		 * Route,Time,Cash.
		 */
		public class RouteData
		{
				public string routeName;
				public int routetime;
				public int cashPerroute;
		}
		public GameObject routeDialog;
		public Transform routeDataDisplay;
		public Text uiText;

		List<RouteData> routeListData;
		int perpassangeCash;
		int timePerLevel;
		[HideInInspector]
		public int cashtoBeGiven;
		[HideInInspector]
		public GameObject currentCar;
		TextAsset asset;


		void Awake(){
		}
		// Use this for initialization
		void Start () {
				routeListData=new List<RouteData>();	
				asset=(TextAsset)Resources.Load("Route",typeof(TextAsset));
				ReadDataFromFile();
				PopulateDataInTable();

		}
		void ReadDataFromFile()
		{
				// Example: the line Route=North,Time=60,Cash=100 gives routeName North, routetime
				// 60 and cashPerroute 100.
				string[] lines=asset.ToString().Split('\n');
				
				foreach(string line in lines){
						string[] values=line.Split(',');
						RouteData data=new RouteData();
						foreach(string pair in values){
								string[] keyValue=pair.Split('=');
								for(int i=0;i<keyValue.Length;i++){
										// Keys must match exactly, with no spaces around them, and
										// each needs a value after '='; values are trimmed, which
										// also drops a trailing carriage return.
										if(keyValue[i].CompareTo("Route")==0){
												data.routeName=keyValue[i+1].Trim();
										}else if(keyValue[i].CompareTo("Time")==0){
												data.routetime=Convert.ToInt32(keyValue[i+1].Trim());
										}else if(keyValue[i].CompareTo("Cash")==0){
												data.cashPerroute=Convert.ToInt32(keyValue[i+1].Trim());
												
										}
								}
						}
						// Every line adds an entry, even a blank one with default fields, so each
						// entry's index is its line number, which PopulateDataInTable looks up by
						// currentLevel.
						routeListData.Add(data);
				}
				
		}	
		
		void PopulateDataInTable()
		{

				RouteData data=routeListData[GameManager.Instance.currentLevel];

				// The name cell is added only when routeName is not empty; the time and cash cells
				// are always added after it, in that order.
				if(data.routeName!=string.Empty){
						Text nameText=Instantiate(uiText);
						nameText.transform.SetParent(routeDataDisplay.transform,false);
						nameText.text=data.routeName;
				}	
				Text timeText=Instantiate(uiText);
				timeText.transform.SetParent(routeDataDisplay.transform,false);
				timeText.text=data.routetime.ToString();

				Text cashText=Instantiate(uiText);
				cashText.transform.SetParent(routeDataDisplay.transform,false);
				cashText.text=data.cashPerroute.ToString();


		}
		/// <summary>
		/// missionID indexes routeListData directly, so it must be a valid line index of the asset.
		/// </summary>
		public void SelectCurrentMission(int missionID)
		{
				cashtoBeGiven=routeListData[missionID].cashPerroute;
				timePerLevel=routeListData[missionID].routetime;
				routeDialog.gameObject.SetActive(false);
				currentCar.GetComponent<PassangersScript>().PerformInitialTasks();
				currentCar.GetComponent<PassangersScript>().PerformInBusTask();
				currentCar.GetComponent<PassangersScript>().SetDropStopOnDistanceBase_number =missionID;

		}
		public void ShowRoutesInfo(){
				routeDialog.gameObject.SetActive(true);
				GetComponent<GameManager>().createTimer(routeListData[GameManager.Instance.currentLevel].routetime);
		}
}
