/*
 * Each test sets saved values, opens the Garage or Game scene and then sends frames, keys or
 * button names through Program.Run, and checks either fields of the found scripts or what
 * Program.Describe and the console show. Console output goes to a buffer, so the ad calls and
 * LoadLevel requests that the scenes print can be asserted line by line. Each test opens a scene
 * before its checks, and opening one clears the scene list, so no objects carry over between
 * tests.
 */
using System;
using System.IO;
using System.Linq;
using admob;
using Heyzap;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// The stand-ins are static, so the tests take turns.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test plays its words through the example, which does the engine's part, from a fresh start.
public class ScriptTests {
	readonly StringWriter output = new StringWriter ();

	/// <summary>
	/// xUnit builds a new instance for each test, so this resets the static state before each one:
	/// saved ints, time scale and every ad readiness flag, which leaves each readiness call
	/// answering false.
	/// </summary>
	public ScriptTests () {
		PlayerPrefs.DeleteAll ();
		Time.timeScale = 1;
		Advertisement.ready = false;
		HZInterstitialAd.available = false;
		Admob.Instance ().interstitialReady = false;
		Console.SetOut (output);
	}

	/// <summary>
	/// Unlike Program.Main, this prints no Describe line after each word, so the buffer holds only
	/// what the scripts and Program print.
	/// </summary>
	static void Run (params string[] words) {
		foreach (string word in words) {
			Program.Run (word);
		}
	}

	/// <summary>
	/// Tests that clear the buffer first get only the lines printed since then.
	/// </summary>
	string[] Printed () {
		return output.ToString ().Split (Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
	}

	[Fact]
	public void ArrowsStepTheCarColourWithWrapAroundAndShowSelectOrVideo () {
		// Seven colours give indexes 0 to 6: right takes CarColor2 from 0 to 1 and then to 2,
		// three lefts go 2, 1, 0, then wrap to 6, and one more right wraps back to 0.
		Run ("CarID=2", "C1=1", "garage", "right");
		ColorPicker picker = Program.Find<ColorPicker> ();
		Material mat = Program.Find<ColorLoader> ().mat;
		Assert.Equal ((1, picker.Colors[1], true, false), (PlayerPrefs.GetInt ("CarColor2"), mat.color, picker.Select.activeSelf, picker.video.activeSelf));
		Run ("right");
		Assert.Equal ((2, false, true), (PlayerPrefs.GetInt ("CarColor2"), picker.Select.activeSelf, picker.video.activeSelf));
		Run ("left", "left", "left");
		Assert.Equal ((6, picker.Colors[6]), (PlayerPrefs.GetInt ("CarColor2"), mat.color));
		Run ("right");
		Assert.Equal ((0, picker.Colors[0], true, false), (PlayerPrefs.GetInt ("CarColor2"), mat.color, picker.Select.activeSelf, picker.video.activeSelf));
	}

	[Fact]
	public void AColourOutsideTheRangeDoesNothingAndAnOddUnlockValueLeavesBothButtons () {
		// 9 lies outside the seven colours, so right and left leave it saved as 9 and the material
		// keeps its default colour.
		Run ("CarColor0=9", "garage", "right", "left");
		ColorPicker picker = Program.Find<ColorPicker> ();
		Assert.Equal ((9, default (Color)), (PlayerPrefs.GetInt ("CarColor0"), Program.Find<ColorLoader> ().mat.color));
		// From 6, two rights go to 0 and then to 1.
		Run ("CarColor0=6", "C1=2", "right", "right");
		Assert.Equal ((1, true, false), (PlayerPrefs.GetInt ("CarColor0"), picker.Select.activeSelf, picker.video.activeSelf));
	}

	[Theory]
	[InlineData (1, "wood", "Forest")]
	[InlineData (6, "drum", "Forest")]
	[InlineData (7, "woodpallet", "Desert")]
	[InlineData (24, "Barrier", "Forest")]
	[InlineData (25, null, "Desert")]
	[InlineData (30, null, "Desert")]
	public void ALevelTurnsOnItsRootItsObstacleAndItsWorld (int level, string obstacle, string world) {
		Run ("levelNumb=" + level, "game");
		GameManage manage = Program.Find<GameManage> ();
		// Only the root at index level - 1 may be active.
		Assert.Equal (new[] { manage.level[level - 1] }, manage.level.Where (o => o.activeSelf));
		// SingleOrDefault gives null when none of the four is active and throws when more than one
		// is.
		Assert.Equal (obstacle, new[] { manage.wood, manage.drum, manage.woodpallet, manage.Barrier }.SingleOrDefault (o => o.activeSelf)?.name);
		Assert.Equal (world, new[] { manage.Forest, manage.Desert }.SingleOrDefault (o => o.activeSelf)?.name);
	}

	[Fact]
	public void WithNoSavedLevelGameManageThrowsAndGameManagmentChangesNothing () {
		// With no levelNumb saved, the level reads 0; Program.Send prints the throw, and the other
		// scripts still run.
		Run ("game");
		Assert.Contains ("GameManage threw IndexOutOfRangeException: Index was outside the bounds of the array.", Printed ());
		// All six route markers stay shown because Program wires them shown.
		Assert.StartsWith ("shown: MainF RedF MainS RedS MainD BlueD | 0 clones:", Program.Describe ());
	}

	[Fact]
	public void TheCountdownStartsAtThreeThirtyAndShowsWhatIsLeftAfterEachFrame () {
		// Each frame is one real second, so the countdown goes from 03:30 to 03:29 and then to
		// 03:28.
		Run ("levelNumb=1", "game", "frame");
		Assert.Equal ("03:29", Program.Find<GameManage> ().timing.text);
		Run ("frame");
		Assert.Equal ("03:28", Program.Find<GameManage> ().timing.text);
	}

	[Theory]
	[InlineData (1, "forest ForBus1 MainF MainS RedS MainD BlueD", 11, "prefab0(Clone)@(91.87, 1.7, -104)")]
	[InlineData (5, "snow SnowBus1 MainF RedF MainS MainD BlueD", 8, "prefab3(Clone)@(603.9, 0.41, 125.31)")]
	[InlineData (9, "desert DesBus1 MainF RedF MainS RedS MainD", 8, "prefab3(Clone)@(291.75, 10.41, 490.81)")]
	[InlineData (13, "forest DesBus4 RedF MainS RedS MainD BlueD", 11, "prefab0(Clone)@(91.87, 1.7, -104)")]
	[InlineData (14, "snow DesBus4 MainF RedF RedS MainD BlueD", 8, "prefab3(Clone)@(603.9, 0.41, 125.31)")]
	[InlineData (15, "desert DesBus4 MainF RedF MainS RedS BlueD", 8, "prefab3(Clone)@(291.75, 10.41, 490.81)")]
	public void ALevelSetsUpItsWorldBusMarkersAndObstacles (int level, string shown, int clones, string firstClone) {
		Run ("levelNumb=" + level, "game");
		Assert.StartsWith ("shown: " + shown + " level" + level + " ", Program.Describe ());
		Assert.Contains (" | " + clones + " clones: " + firstClone + " ", Program.Describe ());
	}

	[Fact]
	public void PauseStopsOrSlowsTimeUnderItsCanvasUntilResume () {
		// A word sent as a click reaches only scripts with a public method of that name, so
		// "pause" and "Pause" are separate buttons.
		Run ("levelNumb=1", "game", "pause", "frame");
		GameManagment managment = Program.Find<GameManagment> ();
		PauseSetting setting = Program.Find<PauseSetting> ();
		// At time scale 0 a frame adds no time, so the timer still reads 03:30.
		Assert.Equal ((0f, true, "03:30"), (Time.timeScale, managment.pauseMenu.enabled, Program.Find<GameManage> ().timing.text));
		Run ("Resume");
		Assert.Equal ((1f, false, false), (Time.timeScale, managment.pauseMenu.enabled, setting.pause.enabled));
		Run ("ADSUNLOCK=1", "Pause", "frame");
		// 209.99 seconds are left, and the display truncates them.
		Assert.Equal ((0.01f, true, "03:29"), (Time.timeScale, setting.pause.enabled, Program.Find<GameManage> ().timing.text));
		// A pause menu's button belongs to one script, and each starts time again for the next scene.
		setting.MainMenuBtn ();
		Assert.Equal (1f, Time.timeScale);
		Run ("game", "pause");
		Program.Find<GameManagment> ().Retry ();
		Assert.Equal (1f, Time.timeScale);
	}

	[Theory]
	[InlineData (true, true, true, "Advertisement.Show()")]
	[InlineData (false, true, true, "HZInterstitialAd.show()")]
	[InlineData (false, false, true, "Admob.showInterstitial()")]
	[InlineData (false, false, false, "StartAppWrapper.showAd()")]
	public void PauseShowsTheFirstReadyInterstitialThenTheMediumRectangle (bool unity, bool heyzap, bool admob, string shown) {
		Run ("levelNumb=1", "game");
		Advertisement.ready = unity;
		HZInterstitialAd.available = heyzap;
		Admob.Instance ().interstitialReady = admob;
		// The flags are set and the buffer cleared after the scene starts, so the checks below see
		// only what Pause prints.
		output.GetStringBuilder ().Clear ();
		Run ("Pause");
		string[] shows = { "Advertisement.Show()", "HZInterstitialAd.show()", "Admob.showInterstitial()", "StartAppWrapper.showAd()" };
		// The intersection holds exactly one show call, the first one ready in this order.
		Assert.Equal (new[] { shown }, shows.Intersect (Printed ()));
		Assert.Equal ("Admob.showBannerRelative(MediumRectangle, BOTTOM_LEFT, 0, defaultBanner)", Printed ().Last ());
	}

	[Fact]
	public void TheTopBannerComesWithStartAndResumeAndUnlockedAdsStayAway () {
		Run ("ADSUNLOCK=1", "levelNumb=1", "game");
		Assert.Equal ("Admob.showBannerRelative(Banner, TOP_RIGHT, 0, defaultBanner)", Printed ().Last ());
		output.GetStringBuilder ().Clear ();
		Run ("Pause", "Resume");
		Assert.Equal (new[] { "Admob.removeNativeBanner(Native1)", "Admob.showBannerRelative(Banner, TOP_RIGHT, 0, defaultBanner)" }, Printed ());
	}

	[Fact]
	public void RetryAsksForTheCurrentSceneAndRestartForGame () {
		// Level 5 in the build order is index 3, so Retry asks for "LoadLevel 3".
		Run ("levelNumb=5", "game", "Retry");
		Assert.Contains ("LoadLevel 3", Printed ());
		// The old scene's clones are gone with it.
		Assert.Equal (8, GameObject.scene.Count (o => o.name.EndsWith ("(Clone)")));
		output.GetStringBuilder ().Clear ();
		Run ("Restart");
		Assert.Equal ("LoadLevel Game", Printed ()[0]);
		Assert.True (Program.Find<GameManagment> ().snow.activeSelf);
	}

	[Fact]
	public void EscapeLeavesForStartScreenAndTheMenuButtonForLoading () {
		Run ("levelNumb=1", "game", "pause", "escape");
		// The escape frame yields two requests for the start screen.
		Assert.Equal (2, Printed ().Count (l => l == "LoadLevel StartScreen"));
		Assert.Equal ("scene StartScreen | DestroyBackground = 1 | timeScale 1", Program.Describe ());
		// The constructor does not run again within a test, so the saved values are cleared here
		// by hand.
		PlayerPrefs.DeleteAll ();
		Run ("levelNumb=1", "game", "Pause", "MainMenuBtn");
		Assert.Equal (2, Printed ().Count (l => l == "LoadLevel Loading"));
		Assert.Equal ("scene Loading | DestroyBackground = 1 | timeScale 1", Program.Describe ());
	}
}
