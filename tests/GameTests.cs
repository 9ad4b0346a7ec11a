using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The tests share the frame loop, Time.timeScale, PlayerPrefs and mainMenu's statics.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the example's scenes with its typed commands and checks what shows and what is printed.
/// </summary>
public class GameTests {
	StringWriter printed = new StringWriter();

	public GameTests()
	{
		Console.SetOut(printed);
		Program.Register();
	}

	static void Load(int level)
	{
		Application.LoadLevel(level);
		Loop.Step();
	}

	static void Play(params string[] commands)
	{
		foreach (string command in commands)
			Program.Command(command);
	}

	static GameObject Find(string name)
	{
		return Loop.Objects.First(o => o.name == name);
	}

	static bool Shown(string name)
	{
		return Find(name).activeSelf;
	}

	[Fact]
	public void CheckupLevelLoadsTheGameplaySceneAfterTheLoadingPanel()
	{
		Load(0);
		Play("menu opr 2");
		Assert.True(Shown("loading"));
		Play("wait 3");
		Assert.Equal(2, Application.loadedLevel);
		Assert.True(Shown("step2") && Shown("child2"));
		Assert.False(Shown("step0") || Shown("child0"));
		Assert.Contains("Ad asked for: interstitial", printed.ToString());
	}
}
