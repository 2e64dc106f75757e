/*
 * Stores the last awoken instance statically and passes each show request to the ad service by
 * placement id; the rewarded coroutine ends at once, and results arrive only through the callback.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using System;
using System.Collections;

/// <summary>
/// Shows the interstitial and rewarded ads.
/// </summary>
public class adstest : MonoBehaviour {
		public static adstest Instance;

		void Awake(){
				Instance=this;
		}
		public void ShowAdmobInterstitial(){
				Advertisement.Show("video");
		}
		public IEnumerator ShowRewardedAd(Action<ShowResult> callback){
				Advertisement.Show("rewardedVideo",new ShowOptions{resultCallback=callback});
				yield break;
		}
}
