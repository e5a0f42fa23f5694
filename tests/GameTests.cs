using System;
using System.IO;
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
}
