/*
 * Drives the game through Program.Step as the console would and checks the scene, time scale,
 * volume, saved prefs and panels it leaves behind. Play captures what one batch of commands
 * prints, and ToLevels and ToLevel restart the game and walk through splash, menu and car choice,
 * or on into a level, so each check starts from a fresh scene. Saved prefs live in a file that
 * outlasts each test, so the tests that check Cash or opl set them first.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

// One class: the game's state is static, so its tests don't run in parallel.
public class GameTests {
	/// <summary>
	/// Output is redirected on each call, so the returned text holds only what these lines printed.
	/// </summary>
	static string Play(params string[] lines) {
		var output = new StringWriter();
		Console.SetOut(output);
		foreach (var line in lines) Program.Step(line);
		return output.ToString();
	}

	static string ToLevels(int car = 1) {
		Program.Start();
		return Play("wait 3", "send MainMenu PlayBtn", "send CarSelection SelectCar " + car);
	}

	static GameObject ToLevel(int level, int car = 1) {
		ToLevels(car);
		Play("send LevelsSceneScript Level" + level);
		return GameObject.Find("RCCCanvas");
	}

	static (float, float, bool) State(GameObject panel) => (Time.timeScale, AudioListener.volume, panel.activeSelf);

	[Fact]
	public void SplashOpensMainMenuAfterThreeSeconds() {
		Program.Start();
		// 2.9 s is 145 frames, still on the splash; 0.1 s more reaches 150 frames, and the menu
		// loads.
		Play("wait 2.9");
		Assert.Equal("Splash", Application.loadedLevelName);
		Assert.Contains("Scene MainMenu", Play("wait 0.1"));
	}

	[Fact]
	public void SelectedTruckIsTheOneInTheLevel() {
		var buttons = ToLevel(1, 3).GetComponent<GamePlayButtons>();
		var cars = new[] { buttons.Car1, buttons.Car2, buttons.Car3, buttons.Car4, buttons.Car5, buttons.Car6 };
		Assert.Equal(new[] { "Car3" }, cars.Where(c => c.activeSelf).Select(c => c.name));
		Assert.Same(buttons.Car3.transform, GameObject.Find("RCCMainCamera").GetComponent<RCCCarCamera>().playerCar);
	}

	[Fact]
	public void MainMenuButtons() {
		Program.Start();
		Play("wait 3");
		// Zeroing both before loading MainMenu shows that the menu sets them back to 1; show only
		// adds the frame that performs the load.
		Time.timeScale = AudioListener.volume = 0;
		Application.LoadLevel("MainMenu");
		Play("show");
		Assert.Equal((1f, 1f), (Time.timeScale, AudioListener.volume));
		Assert.Contains("Open https://play.google.com/store/apps/details?id=", Play("send MainMenu RateUs"));
		Assert.Contains("Open https://play.google.com/store/apps/developer?id=", Play("send MainMenu MoreFun"));
		Assert.Contains("Quit", Play("send MainMenu Exit"));
		Assert.Contains("Quit", Play("key Escape"));
	}

	[Fact]
	public void LevelSelectionOpensCompletedLevels() {
		foreach (int opl in new[] { 0, 3 }) {
			PlayerPrefs.SetInt("opl", opl);
			ToLevels();
			var open = GameObject.Find("LevelsSceneScript").GetComponent<LevelsSceneScript>().levels.Select(l => l.GetComponent<Button>().interactable
				&& l.transform.FindChild("Text").GetComponent<Text>().enabled && !l.transform.FindChild("Lock").GetComponent<Image>().enabled);
			// Buttons are counted from 0 here, so with opl 3 the first four, Level1 to Level4, are
			// open and the rest locked.
			Assert.Equal(Enumerable.Range(0, 20).Select(i => i <= opl), open);
		}
		for (int level = 1; level <= 20; level++) {
			ToLevels();
			var loading = GameObject.Find("LevelsSceneScript").GetComponent<LevelsSceneScript>().Loading;
			Play("send LevelsSceneScript Level" + level);
			Assert.Equal((level, true), (Application.loadedLevel, loading.activeSelf));
		}
		ToLevels();
		Assert.Contains("Scene CarSelection", Play("send LevelsSceneScript Back"));
		ToLevels();
		Assert.Contains("Scene MainMenu", Play("key Escape"));
	}

	[Fact]
	public void LevelSelectionCyclesAds() {
		LevelsSceneScript.Counter = 0;
		Advertisement.Ready = true;
		// With Counter reset, four visits show Unity Ads, AdMob, Chartboost and AdMob in turn;
		// Ready is set first so the Unity ad is available.
		Assert.Contains("Unity Ads: ad shown", ToLevels());
		Assert.Contains("AdMob: interstitial shown", ToLevels());
		Assert.Contains("Chartboost: interstitial shown at LevelsScene", ToLevels());
		Assert.Contains("AdMob: interstitial shown", ToLevels());
	}

	[Fact]
	public void LevelButtons() {
		var pause = ToLevel(1).GetComponent<GamePlayButtons>().PausePanel;
		// The pause panel is not up after 0.38 s of waiting but is after 0.2 s more, and it then
		// zeroes time scale and volume.
		Play("send RCCCanvas PauseBtn", "wait 0.38");
		Assert.Equal((1f, 1f, false), State(pause));
		Play("wait 0.2");
		Assert.Equal((0f, 0f, true), State(pause));
		Play("send RCCCanvas ResumeBtn");
		Assert.Equal((1f, 1f, false), State(pause));
		Assert.Contains("Scene LevelsScene", Play("send RCCCanvas NextBtn"));
		ToLevel(1);
		Assert.Contains("Scene LevelsScene", Play("send RCCCanvas ReplayBtn"));
		ToLevel(1);
		Advertisement.Ready = true;
		Assert.Contains("Unity Ads: ad shown\nScene MainMenu", Play("send RCCCanvas MainMenuBtn"));
	}

	[Fact]
	public void LevelCompleteSavesCashAndOnlyRaisesUnlock() {
		PlayerPrefs.SetInt("Cash", 0);
		PlayerPrefs.SetInt("opl", 0);
		var complete = ToLevel(3).GetComponent<GameStates>().LevelCompPanel;
		Play("send RCCCanvas LevelComplete", "wait 2");
		Assert.Equal((0f, 0f, true), State(complete));
		// Completing level 3 pays 100 cash and unlocks up to 3; levels 2 and 20 then add 200 more
		// while opl stays 3.
		Assert.Equal((100, 3), (PlayerPrefs.GetInt("Cash"), PlayerPrefs.GetInt("opl")));
		foreach (int level in new[] { 2, 20 }) {
			ToLevel(level);
			Play("send RCCCanvas LevelComplete", "wait 2");
		}
		Assert.Equal((300, 3), (PlayerPrefs.GetInt("Cash"), PlayerPrefs.GetInt("opl")));
	}

	[Fact]
	public void EachFailShowsItsPanelAndBlocksCompletion() {
		var fails = new[] { ("LevelFailWater", "LevelFailWaterTag"), ("LevelFailCone", "LevelFailRoadCone"),
			("LevelFailTraffic", "LevelFailTrafficCars"), ("LevelFailCrash", "LevelFialCrashed"), ("LevelFailHurdle", "LevelFialHurdles") };
		foreach (var (fail, panel) in fails) {
			var canvas = ToLevel(1);
			// LevelComplete sent after a fail must leave only the fail panel active among the
			// canvas children.
			Play("send RCCCanvas " + fail, "send RCCCanvas LevelComplete", "wait 3");
			Assert.Equal((0f, 0f, true), State(GameObject.Find(panel)));
			Assert.Single(canvas.transform.children, c => c.gameObject.activeSelf);
		}
	}

	[Fact]
	public void UpsideDownTruckCrashesNearTheTerrain() {
		ToLevel(1);
		// Flipped at height 20 nothing happens; the crash needs the truck both upside down and
		// near the terrain.
		Play("move Car1 0 1 0", "move Car1 0 20 0 0 0 180");
		Assert.Null(GameObject.Find("LevelFialCrashed"));
		Play("move Car1 0 1 0 0 0 180");
		Assert.NotNull(GameObject.Find("LevelFialCrashed"));
	}

	[Fact]
	public void TruckLogsOnlyTerrainHits() {
		ToLevel(1).GetComponent<GamePlayButtons>().Car2.SetActive(true);
		// Car2 moved onto Car1 at (5, 1, 0) hits a truck, not the terrain, so nothing is logged;
		// Car1 lowered to 0.5 then overlaps the terrain, whose top is at 0.
		Assert.DoesNotContain("Terrain Hit", Play("move Car2 5 1 0"));
		Assert.Contains("Terrain Hit", Play("move Car1 5 0.5 0"));
	}

	[Fact]
	public void LevelSpawnsTheEnvironment() {
		ToLevel(1);
		var terrain = GameObject.FindGameObjectWithTag("Terrain");
		// The terrain found by tag is the spawned copy, placed at the spawner's position.
		Assert.Equal(GameObject.Find("EnvironmentInstantiate").transform.position, terrain.transform.position);
	}
}
