/*
 * Checks the menu-scene components one at a time. Load builds a component in scene 0 through a
 * callback, runs one frame and returns it. Each test then drives frames or clicks and checks
 * prefs, active flags, time scale, camera fit, per-frame motion or drawn labels.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScreenTests : EngineTest {
	/// <summary>
	/// The callback runs during LoadScene, so the component's references are in place before its
	/// first frame runs.
	/// </summary>
	static T Load<T>(Action<T> build) where T : Component {
		T component=null;
		EngineHost.LoadScene(0,()=>{
			component=new GameObject(typeof(T).Name).AddComponent<T>();
			build(component);
		});
		EngineHost.Frame();
		return component;
	}

	static UserConscent LoadConsent(){
		return Load<UserConscent>(c=>{
			c.consentDialaog=new GameObject("Consent");
			c.yes=new GameObject("Yes",typeof(Button)).GetComponent<Button>();
			c.no=new GameObject("No",typeof(Button)).GetComponent<Button>();
		});
	}

	[Fact]
	public void ConsentStoresTheChoiceAndStaysHiddenOnceAnswered(){
		UserConscent consent=LoadConsent();
		consent.yes.onClick.Invoke();
		Assert.Equal(1,PlayerPrefs.GetInt("UserBasedADS"));
		Assert.False(consent.consentDialaog.activeSelf);
		// Clearing prefs forgets the answer, so the dialog shows again; a stored no (0) still
		// counts as answered and keeps a fresh dialog hidden.
		PlayerPrefs.DeleteAll();
		consent=LoadConsent();
		Assert.True(consent.consentDialaog.activeSelf);
		consent.no.onClick.Invoke();
		Assert.Equal(0,PlayerPrefs.GetInt("UserBasedADS"));
		Assert.False(consent.consentDialaog.activeSelf);
		Assert.False(LoadConsent().consentDialaog.activeSelf);
	}

	[Fact]
	public void OfflinePausesAndOnlineRestoresTheEarlierTimeScale(){
		NoInternetConnection offline=Load<NoInternetConnection>(n=>n.nointernetDialog=(RectTransform)new GameObject("Offline",typeof(RectTransform)).transform);
		offline.nointernetDialog.gameObject.SetActive(false);
		// Time scale 0.5 is set first, so the test sees that coming back online restores that
		// value, not 1.
		Time.timeScale=0.5f;
		Application.internetReachability=NetworkReachability.NotReachable;
		EngineHost.Frame();
		Assert.True(offline.nointernetDialog.gameObject.activeSelf);
		Assert.Equal(0,Time.timeScale);
		Application.internetReachability=NetworkReachability.ReachableViaLocalAreaNetwork;
		EngineHost.Frame();
		Assert.False(offline.nointernetDialog.gameObject.activeSelf);
		Assert.Equal(0.5f,Time.timeScale);
		// A second NoInternetConnection destroys its own object within a frame, while the first
		// survives loading scene 2.
		GameObject second=new GameObject("Second");
		second.AddComponent<NoInternetConnection>();
		EngineHost.Frame();
		Assert.Null(GameObject.Find("Second"));
		EngineHost.LoadScene(2,()=>{});
		Assert.NotNull(GameObject.Find("NoInternetConnection"));
		offline.Quit_button_click();
		Assert.True(Application.quit);
	}

	[Fact]
	public void CameraConfigTakesTheLengthOfTheVehicleWithoutItsParticles(){
		RCC_Camera camera=null;
		RCC_CameraConfig config=Load<RCC_CameraConfig>(c=>{
			camera=new GameObject("Camera").AddComponent<RCC_Camera>();
			c.transform.rotation=Quaternion.Euler(0,90,0);
			c.gameObject.AddComponent<Renderer>().size=new Vector3(2,1,4);
			// The length comes to 6 with the body, not 30 with the smoke, since renderers on a
			// ParticleSystem are left out: distance 6*1.1 = 6.6, height 6*0.35 = 2.1, despite the
			// root's 90-degree turn.
			Level1.Make("Body",0,0,1,c.transform,typeof(MeshRenderer)).GetComponent<MeshRenderer>().size=new Vector3(2,2,6);
			Level1.Make("Smoke",0,0,0,c.transform,typeof(Renderer),typeof(ParticleSystem)).GetComponent<Renderer>().size=new Vector3(1,1,30);
		});
		Assert.Equal(6*1.1f,config.distance,4);
		Assert.Equal(6*0.35f,config.height,4);
		config.SetCameraSettings();
		Assert.Equal(config.distance,camera.distance);
		Assert.Equal(config.height,camera.height);
	}

	[Fact]
	public void EachFrameLooksSpinsAndScrolls(){
		CameraLook look=Load<CameraLook>(c=>c.target=Level1.Make("Target",10,0,0));
		Loading spinner=new GameObject("Spinner",typeof(RectTransform),typeof(Loading)).GetComponent<Loading>();
		TextureVideo video=new GameObject("Video",typeof(MeshRenderer),typeof(TextureVideo)).GetComponent<TextureVideo>();
		WaterEffects water=new GameObject("Water",typeof(Renderer),typeof(WaterEffects)).GetComponent<WaterEffects>();
		water.speed=2;
		// One half-second frame: the look faces the target at x 10, the spinner turns 50 degrees,
		// the video offset moves 0.25 and the water offset is elapsed time times speed 2.
		EngineHost.Frame(0.5f);
		Assert.Equal(1,look.transform.forward.x,4);
		Assert.Equal(Math.Sin(50*Math.PI/180),(spinner.transform.rotation*Vector3.right).y,4);
		Assert.Equal(0.25f,video.GetComponent<MeshRenderer>().material.mainTextureOffset.x);
		Assert.Equal(Time.time*2,water.GetComponent<Renderer>().material.mainTextureOffset.y);
	}

	[Fact]
	public void AdTestScreenDrawsItsThreeButtons(){
		Load<testscene>(s=>{});
		// The labels must match exactly and in drawing order.
		Assert.Equal(new[]{"Banner Ad","Instertitial Ad","Leatbold Ad"},GUI.drawn);
	}
}
