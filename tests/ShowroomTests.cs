/*
 * Checks the bus showroom, which keeps its state in prefs. Reward is the coin balance, TruckN
 * holds 3 once bus N is owned, TruckID, MaxSpeed and EnginePower describe the chosen bus, and
 * Buses_Unlocked records the unlock purchase. Enter rebuilds the scene each time and keeps the
 * component in select, so a test can re-enter after changing prefs.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

public class ShowroomTests : EngineTest {
	VehicleSelect select;

	/// <summary>Loads the showroom with five buses priced 0 to 4000 and runs its Start.</summary>
	VehicleSelect Enter(){
		EngineHost.LoadScene(0,()=>{
			new GameObject("Ads",typeof(adstest),typeof(Purchaser));
			select=new GameObject("Showroom",typeof(RectTransform),typeof(AudioSource)).AddComponent<VehicleSelect>();
			select.vehicles=new GameObject[5];
			for(int i=0;i<5;i++){
				// Each bus becomes a prefab, so browsing shows copies named Bus<i>(Clone).
				select.vehicles[i]=EngineHost.Prefab(new GameObject("Bus"+i,typeof(RCC_CarControllerV3)));
			}
			select.point=new GameObject("Point").transform;
			select.nextModal=new GameObject("Levels",typeof(RectTransform));
			select.Values=new[]{0,1000,2000,3000,4000};
			select.Buy=new GameObject("Buy");
			select.TotalScore=Level1.Label("Coins");
			select.VehicleValue=Level1.Label("Price");
			select.purchaseItem=new GameObject("UnlockAll",typeof(RectTransform),typeof(Button)).GetComponent<Button>();
		});
		EngineHost.Frame();
		return select;
	}

	[Fact]
	public void BrowsingWrapsRoundAndOwnsNothing(){
		// Going back from bus 0 wraps to bus 4 (4000); two steps forward wrap through 0 to bus 1
		// (1000).
		Enter().PrevVehicle();
		Assert.Equal("4000",select.VehicleValue.text);
		Assert.NotNull(GameObject.Find("Bus4(Clone)"));
		select.NextVehicle();
		select.NextVehicle();
		Assert.Equal("1000",select.VehicleValue.text);
		// Re-entering starts at bus 0, and browsing stored no ownership or selection.
		Enter();
		Assert.Equal("0",select.VehicleValue.text);
		Assert.Equal(0,PlayerPrefs.GetInt("Truck1"));
		Assert.Equal(0,PlayerPrefs.GetInt("TruckID"));
	}

	[Fact]
	public void BuyingNeedsTheCoinsAndTakesThePrice(){
		PlayerPrefs.SetInt("Reward",999);
		Enter().NextVehicle();
		// Bus 1 costs 1000: 999 coins buy nothing; 1500 marks Truck1 owned with 3, leaves 500 and
		// hides Buy after a frame.
		select.BuyVehicle();
		Assert.Equal(0,PlayerPrefs.GetInt("Truck1"));
		Assert.Equal(999,PlayerPrefs.GetInt("Reward"));
		PlayerPrefs.SetInt("Reward",1500);
		select.BuyVehicle();
		EngineHost.Frame();
		Assert.Equal(3,PlayerPrefs.GetInt("Truck1"));
		Assert.Equal(500,PlayerPrefs.GetInt("Reward"));
		Assert.False(select.Buy.activeSelf);
	}

	[Fact]
	public void SelectingStoresAnOwnedBusAndSlidesToTheNextPanel(){
		Enter().NextVehicle();
		// Bus 1 is not owned yet, so selecting stores nothing.
		select.SelectVehicle();
		Assert.Equal(0,PlayerPrefs.GetInt("MaxSpeed"));
		PlayerPrefs.SetInt("Truck1",3);
		select.nextModal.GetComponent<RectTransform>().anchoredPosition3D=new Vector3(-1400,0,0);
		select.SelectVehicle();
		// Over one second the showroom slides out to x 1400 and the levels panel slides in from
		// -1400 to 0.
		EngineHost.Run(1);
		Assert.Equal(1,PlayerPrefs.GetInt("TruckID"));
		Assert.Equal(85,PlayerPrefs.GetInt("MaxSpeed"));
		Assert.Equal(5000,PlayerPrefs.GetInt("EnginePower"));
		Assert.Equal(1400,select.GetComponent<RectTransform>().anchoredPosition3D.x);
		Assert.Equal(0,select.nextModal.GetComponent<RectTransform>().anchoredPosition3D.x);
	}

	[Fact]
	public void OnlyARewardedAdWatchedToTheEndPays(){
		// Only a finished ad adds 1000 coins; a skipped one adds nothing.
		Enter().WatchVideo();
		Assert.Equal(1000,PlayerPrefs.GetInt("Reward"));
		Advertisement.result=ShowResult.Skipped;
		select.WatchVideo();
		Assert.Equal(1000,PlayerPrefs.GetInt("Reward"));
	}

	[Fact]
	public void UnlockAllNeedsAPaidPurchaseOrAStoredOne(){
		// Without PayNext the store answers unpaid, so nothing unlocks and the button stays
		// visible.
		Enter().purchaseItem.onClick.Invoke();
		Assert.Equal(0,PlayerPrefs.GetInt("Truck4"));
		Assert.True(select.purchaseItem.gameObject.activeSelf);
		Store.PayNext();
		select.purchaseItem.onClick.Invoke();
		Assert.Equal(1,PlayerPrefs.GetInt("Buses_Unlocked"));
		Assert.Equal(3,PlayerPrefs.GetInt("Truck4"));
		PlayerPrefs.DeleteAll();
		// With only the stored flag, InitInApp_vehicle on a fresh showroom marks Truck4 owned
		// again and hides the button.
		PlayerPrefs.SetInt("Buses_Unlocked",1);
		Enter().InitInApp_vehicle();
		Assert.Equal(3,PlayerPrefs.GetInt("Truck4"));
		Assert.False(select.purchaseItem.gameObject.activeSelf);
	}

	[Fact]
	public void BackButtonSlidesThePanelsAndRestoresTheMenuButtons(){
		BackButtonClick back=null;
		RectTransform button=null;
		EngineHost.LoadScene(0,()=>{
			back=new GameObject("Back").AddComponent<BackButtonClick>();
			back.current=(RectTransform)new GameObject("Showroom",typeof(RectTransform)).transform;
			back.previous=(RectTransform)new GameObject("Menu",typeof(RectTransform),typeof(MainMenuScene)).transform;
			button=(RectTransform)new GameObject("Play",typeof(RectTransform)).transform;
			button.localScale=new Vector3(0,0,0);
			back.previous.GetComponent<MainMenuScene>().buttons=new[]{button};
		});
		// The menu starts at -1400 with its button at scale 0; one second later the showroom is at
		// 1400, the menu at 0 and the button at scale 1.
		back.previous.anchoredPosition3D=new Vector3(-1400,0,0);
		back.Back_buttonClick();
		EngineHost.Run(1);
		Assert.Equal(1400,back.current.anchoredPosition3D.x);
		Assert.Equal(0,back.previous.anchoredPosition3D.x);
		Assert.Equal(1,button.localScale.x);
	}
}
