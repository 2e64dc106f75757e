/*
 * Keeps one persistent instance that checks network reachability every frame outside the macOS
 * editor. Going offline shows a dialog and freezes time by setting Time.timeScale to zero after
 * caching the old scale; coming back online while the dialog is still showing hides it and
 * restores that scale.
 */
using UnityEngine;

public class NoInternetConnection :MonoBehaviour{
		private static NoInternetConnection nointernetConnnection;
		public RectTransform nointernetDialog;
		private float cachetimescale;
		private bool internetDisconnected;

		/// <summary>
		/// The first instance takes the static slot and survives scene loads, and any later copy
		/// destroys itself.
		/// </summary>
		void Start(){
				if(nointernetConnnection==null){
						nointernetConnnection=this;
						DontDestroyOnLoad(gameObject);
				}else{
						Destroy(gameObject);
				}
		}
		
		
		void Update(){
				if(Application.platform!= RuntimePlatform.OSXEditor){
						// Going offline pauses and caches the time scale once.
						if(IsOffline() && !internetDisconnected){
								internetDisconnected=true;
								nointernetDialog.gameObject.SetActive(true);
								cachetimescale=Time.timeScale;
								Time.timeScale=0;
						}
						
						if(!IsOffline() && internetDisconnected){
								// Time is restored only while the dialog is still active.
								if(nointernetDialog.gameObject.activeSelf){
										nointernetDialog.gameObject.SetActive(false);
										Time.timeScale=cachetimescale;
										internetDisconnected=false;
								}
						}
				}
		}
		public void Quit_button_click(){
				Application.Quit();
		}
		/// <summary>
		/// Only NotReachable counts as offline; carrier or local-network reachability counts as
		/// online.
		/// </summary>
		public bool IsOffline(){
				return Application.internetReachability==NetworkReachability.NotReachable;
		}
}
