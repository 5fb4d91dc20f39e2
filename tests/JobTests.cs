using UnityEngine;
using Xunit;

// One test a job, each on the example's scene from fresh PlayerPrefs, driven by
// taps and frames as a player would. Taps are given at the centres of the 1024x600 layout's buttons.
public class JobTests
{
	/// <summary>
	/// Dialog centres follow Dialog.Draw: its row spans 320 to 370, centre 345; with two buttons
	/// the first starts at 522-140=382, width 120, centre 442, the second 140 further at 582, and a
	/// lone OK starts at 452, centre 512.
	/// </summary>
	const float Next=750, Prev=300, Row=320, Back=100, Play=939, Bottom=575, Yes=442, No=582, Ok=512, DialogRow=345;

	/// <summary>
	/// xUnit builds a new instance for every test, so each one starts with no saved keys.
	/// </summary>
	public JobTests()
	{
		PlayerPrefs.DeleteAll();
	}

	static void Tap(float x,float y)
	{
		// Scales layout units to the host's 1280x720 pixels: Next,Row 750,320 becomes 937.5,384.
		Host.Frame(Utils.getX(x),Utils.getY(y));
	}

	static bool Drawn(string text)
	{
		// A substring match, so a message prefix or a texture name is enough.
		return GUI.drawn.Exists(d=>d.Contains(text));
	}

	[Fact]
	public void ScreenOpens()
	{
		PlayerPrefs.SetInt("rupees",500);
		Host.CarSelectionScene();
		// Ten frames of 0.05 seconds each.
		Host.Wait(0.5f);
		Assert.Equal("LoadInterstitialAd(True)",Assert.Single(AdmobAd.Instance().calls));
		Assert.Equal("Car Selection",Assert.Single(GoogleAnalytics.instance.screens));
		Assert.Equal(ScreenOrientation.LandscapeLeft,Screen.orientation);
		Assert.Equal(1,PlayerPrefs.GetInt("car1"));
		Assert.NotNull(GameObject.Find("taxi1"));
		Assert.Null(GameObject.Find("taxi2"));
		Assert.Contains("texture bar_steering (37.5, 228.0, 25.0, 24.0)",GUI.drawn);
		Assert.Contains("label (1130.0, 114.0, 250.0, 180.0) \"500\"",GUI.drawn);
		Assert.Contains("label (187.5, 352.8, 250.0, 180.0) \" 0\"",GUI.drawn);
		Assert.False(Drawn("button_prev"));
	}

	[Fact]
	public void BrowseCars()
	{
		Host.CarSelectionScene();
		Host.Wait(1);
		Tap(Next,Row);
		Assert.Equal("touch",Assert.Single(AudioSource.played));
		Assert.Null(GameObject.Find("taxi1"));
		// The next car is expected only after waiting, not in the frame of the tap.
		Host.Wait(2);
		Assert.NotNull(GameObject.Find("taxi2"));
		Assert.True(Drawn("texture lock"));
		// The last car is expected locked and without a next button.
		Assert.False(Drawn("button_next"));
		Assert.Contains("texture bar_steering (37.5, 228.0, 187.5, 24.0)",GUI.drawn);
		Tap(Prev,Row);
		Host.Frame();
		Assert.NotNull(GameObject.Find("taxi1"));
		Assert.False(Drawn("texture lock"));
		Assert.Contains("texture bar_steering (37.5, 228.0, 180.6, 24.0)",GUI.drawn);
	}

	[Fact]
	public void UnlockCarWithEnoughRupees()
	{
		PlayerPrefs.SetInt("rupees",200);
		Host.CarSelectionScene();
		// The first frame runs Start, so the taps that follow reach a started screen.
		Host.Frame();
		Tap(Next,Row);
		Tap(Play,Bottom);
		// Prev while the unlock dialog is up must leave taxi2 shown.
		Tap(Prev,Row);
		Assert.NotNull(GameObject.Find("taxi2"));
		Tap(Yes,DialogRow);
		Assert.Equal(1,PlayerPrefs.GetInt("car2"));
		Assert.Equal(1,PlayerPrefs.GetInt("UnlockedCars"));
		// From 200 down to 50 rupees, so the expected price is 150.
		Assert.Equal(50,PlayerPrefs.GetInt("rupees"));
		Host.Frame();
		Assert.False(Drawn("Unlock this car?"));
		Assert.False(Drawn("texture lock"));
		Tap(Prev,Row);
		Assert.NotNull(GameObject.Find("taxi1"));
	}

	[Fact]
	public void NotEnoughRupeesThenNo()
	{
		PlayerPrefs.SetInt("rupees",100);
		Host.CarSelectionScene();
		Host.Frame();
		Tap(Next,Row);
		Tap(Play,Bottom);
		// With 100 rupees, Yes leads to the not enough rupees dialog instead of an unlock.
		Tap(Yes,DialogRow);
		Tap(Prev,Row);
		Assert.True(Drawn("Not enough rupees"));
		Assert.NotNull(GameObject.Find("taxi2"));
		Assert.Equal(0,PlayerPrefs.GetInt("car2"));
		Assert.Equal(100,PlayerPrefs.GetInt("rupees"));
		Tap(Ok,DialogRow);
		// OK closed the rupees dialog, so Play opens the unlock dialog again.
		Tap(Play,Bottom);
		Assert.False(Drawn("Not enough rupees"));
		Tap(No,DialogRow);
		Host.Frame();
		Assert.False(Drawn("Unlock this car?"));
		Assert.True(Drawn("texture lock"));
		Assert.Equal(0,PlayerPrefs.GetInt("car2"));
		Tap(Prev,Row);
		Assert.NotNull(GameObject.Find("taxi1"));
	}

	[Fact]
	public void PlayUnlockedCarAndBack()
	{
		PlayerPrefs.SetInt("car2",1);
		Host.CarSelectionScene();
		Host.Frame();
		Tap(Next,Row);
		Tap(Play,Bottom);
		Assert.Equal(3,Application.loadedLevel);
		Assert.Equal(1,PlayerPrefs.GetInt("currentcar"));
		Assert.Equal("taxi2",PlayerPrefs.GetString("selected_car"));
		Assert.Equal(20,PlayerPrefs.GetInt("steer"));
		Assert.Equal(65,PlayerPrefs.GetInt("engine"));
		// A default of -1 tells a stored 0 apart from a missing key.
		Assert.Equal(0,PlayerPrefs.GetInt("fourwheeldrive",-1));
		// A new scene resets the loaded level to -1 and the frame count, while PlayerPrefs keep
		// their values.
		Host.CarSelectionScene();
		Host.Frame();
		Tap(Back,Bottom);
		Assert.Equal(0,Application.loadedLevel);
	}

	[Fact]
	public void CheckCarUnlock()
	{
		Host.CarSelectionScene();
		Host.Frame();
		// Called statically, after Start ran in the frame before.
		Assert.Equal("taxi2",CarSelectionSceneScript.checkCarUnlock(150,0));
		Assert.Equal("taxi2",PlayerPrefs.GetString("checkCarUnlock_Name"));
		Assert.Equal(150,PlayerPrefs.GetInt("checkCarUnlock_Cash"));
		Assert.Equal(2,PlayerPrefs.GetInt("checkCarUnlock_car"));
		Assert.Equal(65,PlayerPrefs.GetInt("checkCarUnlock_engine"));
		// 100 is short of 150, so no car is named and the saved name and cash read back empty and
		// 0.
		Assert.Equal("",CarSelectionSceneScript.checkCarUnlock(100,0));
		Assert.Equal("",PlayerPrefs.GetString("checkCarUnlock_Name"));
		Assert.Equal(0,PlayerPrefs.GetInt("checkCarUnlock_Cash"));
		PlayerPrefs.SetInt("car2",1);
		Assert.Equal("",CarSelectionSceneScript.checkCarUnlock(1000,0));
	}

	[Fact]
	public void CharacterWalksToEachTargetAndBack()
	{
		Transform character=Host.CharacterScene(new Vector3(0,1,3),new Vector3(3,1,3));
		// Twenty frames: from the origin, the character should face +z toward the first target.
		Host.Wait(1);
		Assert.Equal("(0.00, 0.16, 0.47)",character.position.ToString());
		Assert.Equal(0,character.forward.y,2);
		Assert.Equal(1,character.forward.z,2);
		Host.Wait(6);
		Assert.True(character.forward.x>0.9f);
		Host.Wait(4);
		// By now it should be near the second target and turned back toward -x.
		Assert.True(Vector3.Distance(character.position,new Vector3(3,1,3))<1);
		Assert.True(character.forward.x<-0.9f);
	}
}
