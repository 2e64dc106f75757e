/*
 * Shows a consent dialog until the player answers once. Either button saves Conscent_toggle as 1,
 * so later starts hide the dialog, and saves UserBasedADS as 1 for yes or 0 for no.
 */
using UnityEngine;
using UnityEngine.UI;


public class UserConscent : MonoBehaviour {

		public GameObject consentDialaog;
		public Button yes;
		public Button no;

		// Use this for initialization
		void Start () {
				// A missing key reads as 0, so on first launch the buttons get bound.
				if(PlayerPrefs.GetInt("Conscent_toggle")==0){
						BindEvents();
				}else{
						consentDialaog.gameObject.SetActive(false);
				}
		
		}
	
		// Update is called once per frame
		void Update () {
	
		}

		public void BindEvents()
		{
				

				yes.onClick.AddListener(()=>{
						PlayerPrefs.SetInt("Conscent_toggle",1);
						PlayerPrefs.SetInt("UserBasedADS",1);
						consentDialaog.gameObject.SetActive(false);
				});

				no.onClick.AddListener(()=>{
						PlayerPrefs.SetInt("Conscent_toggle",1);
						PlayerPrefs.SetInt("UserBasedADS",0);
						consentDialaog.gameObject.SetActive(false);
				});
		}
}
