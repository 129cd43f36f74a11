// Each test drives the example as a player would, then looks at the scene it left loaded. The
// engine's state is static, so all tests stay in this one class and run one at a time.
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Jobs
{
	/// <summary>
	/// Level1 opens the level page and picks level 1. Hooked then enters crane mode and hooks the
	/// cargo, and Won loads the truck and drives it into the win zone.
	/// </summary>
	const string Level1 = "click play\nclick Level1\n";
	const string Hooked = Level1 + "enter Crane PickZone\nenter Hook Cargo\n";
	const string Won = Hooked + "wait 2\nenter Truck Cargo\nenter Truck WinZone\nwait 3\n";
	/// <summary>
	/// The two ad lines a run ends with when a panel opens in the game scene.
	/// </summary>
	const string Ads = "StartApp banner shown at top\nStartApp interstitial shown\n";

	static string Run (string commands, int level = 1)
	{
		StringWriter output = new StringWriter ();
		// Everything printed during the run is captured. Program.Run restarts the engine, clearing
		// saves, timeScale, volume and the quit flag, and leaves the last scene loaded for the
		// asserts.
		System.Console.SetOut (output);
		Program.Run (level, new StringReader (commands));
		return output.ToString ();
	}

	static bool Shown (string name)
	{
		// False for an inactive, destroyed or missing object, through Object's bool conversion.
		return GameObject.Find (name);
	}

	static T Get<T> (string name) where T : Component
	{
		// Throws NullReferenceException when the object isn't shown.
		return GameObject.Find (name).GetComponent<T> ();
	}

	static void AssertTexts (string category, string particle, Color color)
	{
		Assert.Equal (category, Get<Text> ("Text Category_Name").text);
		Assert.Equal (particle, Get<Text> ("Text Particle_Name").text);
		// Color is a struct, so Equal compares its four fields.
		Assert.Equal (color, Get<Text> ("Text Category_Name").color);
		Assert.Equal (color, Get<Text> ("Text Particle_Name").color);
	}

	[Fact]
	public void MenuStartsWithBannerMainPanelAndOnlyLevelOneUnlocked ()
	{
		Assert.StartsWith ("StartApp banner shown at top", Run (""));
		Assert.True (Shown ("Main"));
		Run ("click play");
		Assert.True (Get<Button> ("Level1").interactable);
		// Each level button's child 0 is the number Label the example adds.
		Assert.True (GameObject.Find ("Level1").transform.GetChild (0).GetComponent<Text> ().enabled);
		Assert.False (Get<Button> ("Level2").interactable);
		Assert.False (GameObject.Find ("Level2").transform.GetChild (0).GetComponent<Text> ().enabled);
	}

	[Fact]
	public void PlayShowsTheLevelPageAloneAndBackReturns ()
	{
		Run ("click play");
		Assert.True (Shown ("Levels"));
		Assert.False (Shown ("Main"));
		Run ("click play\nclick back");
		Assert.True (Shown ("Main"));
		Assert.False (Shown ("Levels"));
	}

	[Fact]
	public void NextAndPreviousSwitchTheLevelPages ()
	{
		Run ("click play\nclick next_");
		Assert.True (Shown ("Levels2"));
		Assert.False (Shown ("Levels"));
		Run ("click play\nclick next_\nclick previous_");
		Assert.True (Shown ("Levels"));
		Assert.False (Shown ("Levels2"));
	}

	[Fact]
	public void UnlockedLevelLoadsTheGameWithItsTimeAndLockedIsRefused ()
	{
		// Level2 is refused as locked, then Level1 loads build index 2 with 60 + 10 × 1 = 70 s,
		// shown "01:10".
		string output = Run ("click play\nclick Level2\n" + Level1);
		Assert.Contains ("can't click Level2", output);
		Assert.Contains ("StartApp interstitial shown", output);
		Assert.Equal (2, Application.loadedLevel);
		Assert.True (Shown ("Level1"));
		Assert.Equal ("01:10", Get<Text> ("Time").text);
	}

	[Fact]
	public void EscapeAndQuitShowTheQuitPanelNoHidesItYesEndsTheProgram ()
	{
		Assert.Contains ("StartApp interstitial shown", Run ("key Escape"));
		Assert.True (Shown ("Quit"));
		Run ("click quit\nclick No");
		Assert.False (Shown ("Quit"));
		// Yes sets Application.quit, so "click help_" is never read and Help stays hidden.
		Run ("click quit\nclick yes\nclick help_");
		Assert.True (Application.quit);
		Assert.False (Shown ("Help"));
	}

	[Fact]
	public void RateAndMoreGamesOpenTheStore ()
	{
		string output = Run ("click rate\nclick moreGames");
		Assert.Contains ("open https://play.google.com/store/apps/details?id=", output);
		Assert.Contains ("open https://play.google.com/store/apps/developer?id=", output);
	}

	[Fact]
	public void HelpShowsAndHidesTheHelpPanel ()
	{
		Run ("click help_");
		Assert.True (Shown ("Help"));
		Run ("click help_\nclick NOhelp_");
		Assert.False (Shown ("Help"));
	}

	[Fact]
	public void GameStartsOnTheChosenLevelWithTheTimerCountingDown ()
	{
		Assert.EndsWith ("StartApp banner hidden\n", Run (Level1));
		Assert.True (Shown ("Level1"));
		Assert.False (Shown ("Level2"));
		Assert.False (Get<Button> ("Arrows").interactable);
		// "wait 1" runs ten 0.1 s frames: 70 s becomes 69, "01:09".
		Run (Level1 + "wait 1");
		Assert.Equal ("01:09", Get<Text> ("Time").text);
	}

	[Fact]
	public void CraneHandleTurnsWithinItsLimits ()
	{
		string crane = Level1 + "enter Crane PickZone\n";
		Assert.Contains ("sound machine", Run (crane + "press Down\nwait 1\nrelease Down"));
		// Compared to three decimals, since frame steps leave float rounding.
		Assert.Equal (151, Get<Transform> ("Handle").eulerAngles.z, 3);
		Run (crane + "press Down\nwait 3\nrelease Down\npress Left\nwait 1\nrelease Left");
		Assert.Equal (165, Get<Transform> ("Handle").eulerAngles.z);
		Assert.Equal (11, Get<Transform> ("Handle").eulerAngles.y, 3);
		Run (crane + "press Up\nwait 3\nrelease Up\npress Right\nwait 1\nrelease Right");
		Assert.Equal (130, Get<Transform> ("Handle").eulerAngles.z);
		// A turn of −11 degrees is wrapped by eulerAngles: (−11 % 360 + 360) % 360 = 349.
		Assert.Equal (349, Get<Transform> ("Handle").eulerAngles.y, 3);
	}

	[Fact]
	public void SteeringAndArrowsSwapTheControls ()
	{
		Run (Level1 + "click Steering");
		Assert.True (RCC_Settings.instance.useSteeringWheelForSteering);
		Assert.False (Get<Button> ("Steering").interactable);
		Assert.True (Get<Button> ("Arrows").interactable);
		Run (Level1 + "click Steering\nclick Arrows");
		Assert.False (RCC_Settings.instance.useSteeringWheelForSteering);
		Assert.True (Get<Button> ("Steering").interactable);
		Assert.False (Get<Button> ("Arrows").interactable);
	}

	[Fact]
	public void TimeRunningOutShowsTheFailPanelAlone ()
	{
		// The 70 s timer has run out by 71 s.
		Assert.EndsWith (Ads, Run (Level1 + "wait 71"));
		Assert.True (Shown ("Fail"));
		Assert.False (Shown ("Win") || Shown ("Pause"));
		// The panels slow time to 0.001 and mute sound, not zero time.
		Assert.Equal (0.001f, Time.timeScale);
		Assert.Equal (0, AudioListener.volume);
	}

	[Fact]
	public void PickZoneSwitchesToCraneModeAndGoesLoadZoneStays ()
	{
		// 1.5 s after entering, crane mode shows. By 2 s the pick zone itself is hidden, while the
		// load zone stays.
		Run (Level1 + "enter Crane PickZone\nwait 1.5");
		Assert.True (Shown ("CraneArm") && Shown ("CraneUI") && Shown ("PickZone"));
		Assert.False (Shown ("HUD"));
		Assert.True (Get<Rigidbody> ("Crane").isKinematic);
		Run (Level1 + "enter Crane PickZone\nwait 2");
		Assert.False (Shown ("PickZone"));
		Run (Level1 + "enter Crane LoadZone\nwait 2");
		Assert.True (Shown ("CraneArm") && Shown ("CraneUI") && Shown ("LoadZone"));
	}

	[Fact]
	public void CargoOnTheHookThenCraneModeEndsAndTheTruckAppears ()
	{
		Assert.Contains ("sound attached", Run (Hooked + "wait 1.5"));
		Assert.Equal ("Hook", GameObject.Find ("Cargo").transform.parent.gameObject.name);
		Assert.True (Get<Rigidbody> ("Cargo").isKinematic);
		Assert.True (Get<Animator> ("Handle").enabled);
		Assert.False (Shown ("Truck"));
		Run (Hooked + "wait 2");
		Assert.True (Shown ("Truck") && Shown ("HUD"));
		Assert.False (Shown ("CraneArm") || Shown ("CraneUI") || Get<Animator> ("Handle").enabled);
		Assert.False (Get<Rigidbody> ("Crane").isKinematic);
	}

	[Fact]
	public void CargoInTheTruckBedLoadsTheLevelsCargo ()
	{
		Run (Hooked + "wait 2\nenter Truck Cargo");
		Assert.False (Get<Rigidbody> ("Truck").isKinematic);
		Assert.True (Shown ("HUD") && Shown ("Camera1") && Get<Animator> ("Handle").enabled);
		Assert.False (Shown ("CraneUI") || Shown ("Camera0") || Shown ("Cargo"));
		Assert.False (GameObject.FindGameObjectWithTag ("script").GetComponent<AudioSource> ().enabled);
		Transform truck = GameObject.Find ("Truck").transform;
		Assert.True (truck.GetChild (0).gameObject.activeSelf);
		// Sets the static level directly and calls child(): level 13 shows load 1 and level 18
		// shows load 12.
		foreach (int [] level in new [] { new [] { 13, 1 }, new [] { 18, 12 } }) {
			mainmenu.lvl = level [0];
			truck.GetComponent<objectPick> ().child ();
			Assert.True (truck.GetChild (level [1]).gameObject.activeSelf);
		}
		Run (Hooked + "wait 2\nenter Crane LoadZone\nenter Truck Cargo");
		Assert.False (Shown ("CraneArm"));
	}

	[Fact]
	public void TruckInTheWinZoneWinsThreeSecondsLaterAndSavesProgress ()
	{
		// At 2.5 s the win is printed and the Park image shows; only at 3 s does the Win panel
		// open.
		Assert.Contains ("you win", Run (Won.Replace ("wait 3\n", "wait 2.5\n")));
		Assert.False (GameObject.Find ("Truck").GetComponent<RCC_CarControllerV3> ().canControl);
		Assert.True (Shown ("Park"));
		Assert.False (Shown ("Win"));
		Assert.EndsWith (Ads, Run (Won));
		Assert.True (Shown ("Win"));
		Assert.False (Shown ("Fail") || Shown ("Pause"));
		Assert.Equal (0.001f, Time.timeScale);
		Assert.Equal (0, AudioListener.volume);
		Assert.Equal (1, PlayerPrefs.GetInt ("lvls"));
		// Winning level 2 saves 2, and winning level 1 again afterwards keeps "lvls" at 2.
		Run (Won + "click next\n" + Won.Replace ("Level1", "Level2") + "click home\n" + Won);
		Assert.Equal (2, PlayerPrefs.GetInt ("lvls"));
	}

	[Fact]
	public void PauseAndResume ()
	{
		Assert.EndsWith (Ads, Run (Level1 + "click pause"));
		Assert.True (Shown ("Pause"));
		Assert.Equal (0.001f, Time.timeScale);
		Assert.Equal (0, AudioListener.volume);
		// Resume hides the banner before the click sound plays.
		Assert.Contains ("StartApp banner hidden\nsound click\n", Run (Level1 + "click pause\nclick resume"));
		Assert.False (Shown ("Pause"));
		Assert.Equal (1, Time.timeScale);
		Assert.Equal (1, AudioListener.volume);
	}

	[Fact]
	public void HomeRestartAndNext ()
	{
		Run (Level1 + "click pause\nclick home");
		Assert.Equal (1, Application.loadedLevel);
		Assert.True (Shown ("Main"));
		// Restart reloads the level with its full 70 s, even after 5 s have passed.
		Run (Level1 + "wait 5\nclick pause\nclick restart");
		Assert.Equal (2, Application.loadedLevel);
		Assert.True (Shown ("Level1"));
		Assert.Equal ("01:10", Get<Text> ("Time").text);
		Run (Won + "click next");
		Assert.True (Shown ("Levels"));
		Assert.True (Get<Button> ("Level2").interactable);
	}

	[Fact]
	public void EachWatchedVideoAddsTimeAndAnUnwatchedOneDoesNot ()
	{
		string fail = Level1 + "wait 71\n";
		// A video that is shown but not watched gives no reward and leaves the Fail panel up.
		Run (fail + "click watchvideo\nwait 1");
		Assert.True (Shown ("Fail"));
		Assert.True (gamecontroller.ins.LevelTime <= 0);
		Run (fail + "click watchvideo\nwatch\nwait 5");
		Assert.False (Shown ("Fail"));
		Assert.Equal (1, Time.timeScale);
		// The two expectations differ by the 5 s waited after the watch.
		Assert.Equal ("00:29", Get<Text> ("Time").text);
		Run (fail + "click watchvideo2\nwatch");
		Assert.False (Shown ("Fail"));
		Assert.Equal ("00:34", Get<Text> ("Time").text);
	}

	[Fact]
	public void DemoStartsOnTheFirstFireParticle ()
	{
		Run ("", 3);
		AssertTexts ("FIRE", "(1/3) Fireball", new Color (1, 0.4f, 0, 1));
		Assert.True (Shown ("Fireball(Clone)"));
	}

	[Fact]
	public void UpAndDownArrowsChangeTheCategoryAndWrap ()
	{
		// Up from the first category, FIRE, wraps to the last, DARKNESS.
		Run ("key UpArrow", 3);
		AssertTexts ("DARKNESS", "(1/2) Shadow", new Color (0.4f, 0, 0.6f, 1));
		Run ("key UpArrow\nkey DownArrow", 3);
		AssertTexts ("FIRE", "(1/3) Fireball", new Color (1, 0.4f, 0, 1));
		// Down moves FIRE to WATER, Right moves to its second particle, and the next Down shows
		// WIND from its first particle again.
		Run ("key DownArrow\nkey RightArrow\nkey DownArrow", 3);
		AssertTexts ("WIND", "(1/3) Tornado", new Color (0.7f, 1, 0.7f, 1));
	}

	[Fact]
	public void LeftAndRightArrowsChangeTheParticleAndWrap ()
	{
		// Left from particle 1 of 3 wraps to 3, and the previous clone is destroyed.
		Run ("key LeftArrow", 3);
		Assert.Equal ("(3/3) Firestorm", Get<Text> ("Text Particle_Name").text);
		Assert.True (Shown ("Firestorm(Clone)"));
		Assert.False (Shown ("Fireball(Clone)"));
		Run ("key LeftArrow\nkey RightArrow", 3);
		Assert.Equal ("(1/3) Fireball", Get<Text> ("Text Particle_Name").text);
	}

	[Fact]
	public void SpaceClickAndTapShowTheParticleAgainButDragsDoNot ()
	{
		string output = Run ("key Space\ndrag 0 0 3 3\ntouch Began\ntouch Ended", 3);
		// Four instantiations: the start, Space, the drag 4.24 units long and the tap. The drag 5
		// units long and the tap with a Moved phase add none.
		Assert.Equal (4, output.Split ("instantiate Fireball(Clone)").Length - 1);
		// Each new particle replaces the old one, so exactly one clone stays active.
		Assert.Single (Engine.objects, o => o.activeInHierarchy && o.name.EndsWith ("(Clone)"));
		output = Run ("drag 0 0 3 4\ntouch Began\ntouch Moved\ntouch Ended", 3);
		Assert.Equal (1, output.Split ("instantiate Fireball(Clone)").Length - 1);
	}
}
