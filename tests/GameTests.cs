using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// One class: the game's state is static, so its tests don't run in parallel.
public class GameTests {
	static string Play(params string[] lines) {
		var output = new StringWriter();
		Console.SetOut(output);
		foreach (var line in lines) Program.Step(line);
		return output.ToString();
	}

	[Fact]
	public void SplashOpensMainMenuAfterThreeSeconds() {
		Program.Start();
		Play("wait 2.9");
		Assert.Equal("Splash", Application.loadedLevelName);
		Assert.Contains("Scene MainMenu", Play("wait 0.1"));
	}

	[Fact]
	public void SelectedTruckIsTheOneInTheLevel() {
		Program.Start();
		Assert.Contains("Scene CarSelection", Play("wait 3", "send MainMenu PlayBtn"));
		Assert.Contains("Scene LevelsScene", Play("send CarSelection SelectCar 3"));
		Play("send LevelsSceneScript Level1");
		var buttons = GameObject.Find("RCCCanvas").GetComponent<GamePlayButtons>();
		var cars = new[] { buttons.Car1, buttons.Car2, buttons.Car3, buttons.Car4, buttons.Car5, buttons.Car6 };
		Assert.Equal(new[] { "Car3" }, cars.Where(c => c.activeSelf).Select(c => c.name));
		Assert.Same(buttons.Car3.transform, GameObject.Find("RCCMainCamera").GetComponent<RCCCarCamera>().playerCar);
	}
}
