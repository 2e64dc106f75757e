/*
 * Runs bus-route levels as whole scenes. Each test stores a truck and top speed in prefs, loads a
 * level, drives to a z position and advances the clock until a condition holds or a limit passes.
 * It then checks the stops, passengers, reward, timer, camera switch and a walking passenger.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : EngineTest {
	/// <summary>
	/// Prefs are written before loading, so the scene sees truck 1 and top speed 80 from the start.
	/// </summary>
	static Level1 Load(int scene=1){
		PlayerPrefs.SetInt("TruckID",1);
		PlayerPrefs.SetInt("MaxSpeed",80);
		return Level1.Load(scene);
	}
	static Level1 AtPickStop(int scene=1){
		Level1 level=Load(scene);
		// z 38 is the pick-up stop in these scenes; Until is given one second for the route dialog
		// to open.
		level.DriveTo(38);
		Assert.True(level.Until(()=>level.route.routeDialog.activeSelf,1));
		return level;
	}

	[Fact]
	public void RouteRunBoardsDropsAndPaysTheRoute(){
		Level1 level=AtPickStop();
		// Bus 1 is the one shown, matching TruckID 1, and the driving controls stay off until the
		// route button is pressed.
		Assert.True(level.buses[1].activeSelf);
		Assert.False(level.buses[0].activeSelf);
		Assert.False(level.controls.activeSelf);
		level.routeButton.onClick.Invoke();
		Assert.True(level.Until(()=>level.controls.activeSelf,30));
		Assert.All(level.passengers,p=>Assert.Equal(level.buses[1].transform,p.transform.parent));
		Assert.False(level.pick.activeSelf);
		level.DriveTo(298);
		Assert.True(level.Until(()=>level.game.isGameOver,30));
		Assert.True(level.game.levelCompletePanel.activeSelf);
		Assert.Null(GameObject.Find("Arrow"));
		Assert.All(level.passengers,p=>Assert.True(p.isseated && p.transform.parent==null && p.transform.position.z>290));
		Assert.Equal(500,PlayerPrefs.GetInt("Reward"));
		// The dashboard writes "<km> km", so the number before the space must be positive after
		// the drive.
		Assert.True(double.Parse(level.distance.text.Split(' ')[0])>0);
	}

	[Fact]
	public void StopWithFewerThanTwoFreeSeatsResetsAfterThreeSecondsWithNobodyBoarding(){
		Level1 level=AtPickStop();
		// Dropping three seat positions leaves fewer than two free seats.
		level.buses[1].GetComponent<PassangersScript>().seatPosition.RemoveRange(0,3);
		level.routeButton.onClick.Invoke();
		// 2.8 s and 3.2 s bracket the three-second reset: controls still off, then back on with
		// nobody parented.
		EngineHost.Run(2.8f);
		Assert.False(level.controls.activeSelf);
		EngineHost.Run(0.4f);
		Assert.True(level.controls.activeSelf);
		Assert.True(level.drop.activeSelf);
		Assert.All(level.passengers,p=>Assert.Null(p.transform.parent));
	}

	[Fact]
	public void RouteTableShowsTheCurrentLevelAndTheTimerRunsOutToAFail(){
		Level1 level=AtPickStop(3);
		Assert.Equal(new[]{"Harbour","180","1000"},level.route.routeDataDisplay.GetComponentsInChildren<Text>().Select(t=>t.text));
		EngineHost.Frame();
		// After one frame of the 180-second timer about 179.98 s remain, shown as 2:59, so part
		// seconds are cut off.
		Assert.Equal("2:59",level.game.timerText.text);
		level.routeButton.onClick.Invoke();
		Assert.Equal(1000,level.route.cashtoBeGiven);
		level.game.createTimer(1);
		EngineHost.Run(1.1f);
		Assert.True(level.game.isGameOver);
		Assert.True(level.game.levelFailPanel.activeSelf);
		Assert.False(level.game.levelCompletePanel.activeSelf);
	}

	[Fact]
	public void CameraSwitchTogglesItsTwoCamerasExceptWhilePaused(){
		Level1 level=Load();
		Camerswitch cameraSwitch=new GameObject("Switch").AddComponent<Camerswitch>();
		cameraSwitch.Cameras=new[]{new GameObject("Standard",typeof(Camera)).GetComponent<Camera>(),new GameObject("Inside",typeof(Camera)).GetComponent<Camera>()};
		// Camera 1 starts disabled, so each change swaps which camera is enabled; while paused the
		// call leaves both as they are.
		cameraSwitch.Cameras[1].enabled=false;
		EngineHost.Frame();
		cameraSwitch.CameraChange();
		Assert.False(cameraSwitch.Cameras[0].enabled);
		Assert.True(cameraSwitch.Cameras[1].enabled);
		level.game.IsGamePaused=true;
		cameraSwitch.CameraChange();
		Assert.True(cameraSwitch.Cameras[1].enabled);
		level.game.IsGamePaused=false;
		cameraSwitch.CameraChange();
		Assert.True(cameraSwitch.Cameras[0].enabled);
		Assert.False(cameraSwitch.Cameras[1].enabled);
	}

	[Fact]
	public void WalkingPassengerHeadsForTheBusNamedUnderCarname(){
		Level1 level=Load();
		CharacterManager walker=Level1.Make("Walker",10,0.5f,0,null,typeof(Animation)).AddComponent<CharacterManager>();
		walker.speed=2;
		EngineHost.Frame();
		walker.ismoving=true;
		EngineHost.Run(1);
		Assert.InRange(Vector3.Distance(walker.transform.position,level.buses[1].transform.position),7.5f,8.5f);
		Assert.Equal("Walk",walker.GetComponent<Animation>().playing);
	}
}
