/*
 * Runs a vehicle showroom that spawns the saved truck prefab at a display point and lets the
 * player cycle through the prefabs. Ownership is kept in PlayerPrefs keys "Truck" plus index,
 * where 3 means owned. Update reads PlayerPrefs every frame, so purchases, ad rewards and unlocks
 * show up in the score, price and Buy button without further calls. Selecting an owned truck saves
 * its index and stats, slides this panel out and the next one in, and shows an interstitial.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class VehicleSelect : MonoBehaviour {

	public GameObject[] vehicles;
	public Transform point;
	public GameObject nextModal;
	public int[] Values;
	public GameObject Buy;
	int ID;
	public Text TotalScore;
	public Text VehicleValue;
	GameObject currentTruck;
	public AudioClip button_click;
	int[,] enginePowers;

	static VehicleSelect instance;


	[Header ("Inapp Stuff")]
	public Button purchaseItem;
	public string inApp_sku;


	void Start ()
	{
		// Each row holds MaxSpeed and EnginePower for the truck at that index; for example, ID 4
		// gives 100 and 5500.
		enginePowers = new int[,] {{80,5000},{85,5000},{90,5000},{95,5000},{100,5500}};
		ID = PlayerPrefs.GetInt ("TruckID");
		// The first truck is always owned (3).
		PlayerPrefs.SetInt ("Truck0",3);
		// The truck is spawned for display only; canControl false stops the controller from
		// driving it.
		currentTruck = Instantiate (vehicles [ID], point.position, point.rotation);
		currentTruck.GetComponent<RCC_CarControllerV3> ().canControl = false;
		LeanTween.scale (purchaseItem.GetComponent<RectTransform>(), new Vector3 (0.8f, 0.8f, 0f), 0.8f).setLoopType (LeanTweenType.pingPong);
		// Clearing the event first leaves UnlockAll_trucks as its only handler, so repeated clicks
		// do not stack subscriptions.
		purchaseItem.onClick.AddListener (() => { 
			Purchaser.Instance.purchaseDoneEvent = null;
			Purchaser.Instance.purchaseDoneEvent+= UnlockAll_trucks;
			Purchaser.Instance.BuyNonConsumable (inApp_sku);
		});

	}

	public VehicleSelect Instance{

		get{ 

			if (instance == null) {
				instance = new VehicleSelect ();
			}
			return instance;
		}
	}

	void Update ()
	{
		TotalScore.text = PlayerPrefs.GetInt ("Reward").ToString ();
		VehicleValue.text = Values [ID].ToString ();
		if (PlayerPrefs.GetInt ("Truck" + ID) == 3) {
			Buy.SetActive (false);
		} else {
			Buy.SetActive (true);
		}
	}

	public void NextVehicle ()
	{
		// Wraps around, so with 5 vehicles, Next from ID 4 returns to 0.
		if (ID < vehicles.Length - 1)
		{
			ID += 1;
		}
		else
		{
			ID = 0;
		}
		Destroy (currentTruck.gameObject);
		currentTruck = Instantiate (vehicles [ID], point.position, point.rotation);
		currentTruck.GetComponent<RCC_CarControllerV3> ().canControl = false;
		GetComponent<AudioSource> ().PlayOneShot (button_click);

		VehicleValue.text = Values [ID].ToString ();
	}

	public void PrevVehicle ()
	{
		if (ID > 0)
		{
			ID -= 1;
		}
		else
		{
			ID = vehicles.Length - 1;
		}
		Destroy (currentTruck.gameObject);
		currentTruck = Instantiate (vehicles [ID], point.position, point.rotation);
		currentTruck.GetComponent<RCC_CarControllerV3> ().canControl = false;
		GetComponent<AudioSource> ().PlayOneShot (button_click);

		VehicleValue.text = Values [ID].ToString ();
	}

	public void SelectVehicle ()
	{
		if (PlayerPrefs.GetInt ("Truck" + ID) == 3) {
			PlayerPrefs.SetInt ("TruckID", ID);
			PlayerPrefs.SetInt ("MaxSpeed", enginePowers [ID, 0]);
			PlayerPrefs.SetInt ("EnginePower", enginePowers [ID, 1]);
			LeanTween.move (gameObject.GetComponent<RectTransform> (), new Vector3 (1400, 0f, 0f), 0.6f).setEase (LeanTweenType.easeSpring);
			LeanTween.move (nextModal.GetComponent<RectTransform> (), new Vector3 (0f, 0f, 0f), 0.6f).setEase (LeanTweenType.easeSpring);
			adstest.Instance.ShowAdmobInterstitial ();
			GetComponent<AudioSource> ().PlayOneShot (button_click);
		}
	}

	public void WatchVideo ()
	{
		StartCoroutine (adstest.Instance.ShowRewardedAd (CallBack));
	}

	public void BuyVehicle ()
	{
		// With a price of 2000 and 2500 coins, the truck becomes owned and 500 coins remain; with
		// too few coins nothing changes.
		if (Values [ID] <= PlayerPrefs.GetInt ("Reward")) {
			PlayerPrefs.SetInt ("Truck" + ID, 3);
			PlayerPrefs.SetInt ("Reward", PlayerPrefs.GetInt ("Reward") - Values [ID]);
			GetComponent<AudioSource> ().PlayOneShot (button_click);
		}
	}

	private void CallBack (ShowResult result)
	{
		if (result == ShowResult.Finished) {
			// Only a fully watched video pays 1000 coins; any other result gives nothing.
			PlayerPrefs.SetInt ("Reward", PlayerPrefs.GetInt ("Reward") + 1000);
		}
	}


	#region - InApp_Added-
	void UnlockAll_trucks()
	{
		for (int i = 0; i < 5; i++) {
			PlayerPrefs.SetInt ("Truck" + i, 3);
		}
		purchaseItem.gameObject.SetActive (false);

	}

	public void InitInApp_vehicle ()
	{
		// Runs the unlock again when the "Buses_Unlocked" flag is 1.
		if (PlayerPrefs.GetInt ("Buses_Unlocked") == 1) {
			UnlockAll_trucks ();
		}
	}
	#endregion
}
