using UnityEngine;
using UnityEngine.Purchasing;
using System;

/// <summary>
/// Asks the store for in-app products; a paid unlock-all stores Buses_Unlocked and tells
/// purchaseDoneEvent.
/// </summary>
public class Purchaser : MonoBehaviour {
		public static Purchaser Instance;
		public Action purchaseDoneEvent;

		void Awake(){
				Instance=this;
		}
		public void BuyNonConsumable(string productId){
				if(Store.Purchase(productId)){
						PlayerPrefs.SetInt("Buses_Unlocked",1);
						if(purchaseDoneEvent!=null){
								purchaseDoneEvent();
						}
				}
		}
}
