using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization=true)]

/// <summary>Each test starts from empty prefs, a running clock and a connected device.</summary>
public abstract class EngineTest {
	protected EngineTest(){
		PlayerPrefs.DeleteAll();
		Time.timeScale=1;
		Application.internetReachability=NetworkReachability.ReachableViaLocalAreaNetwork;
		Advertisement.result=ShowResult.Finished;
	}
}
