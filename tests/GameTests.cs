/*
 * Drives the example host end to end: each test loads a scene with Application.LoadLevel and one
 * Loop.Step, plays typed commands through Program.Command, then checks which objects in
 * Loop.Objects are shown, component values, and the console lines caught in a StringWriter. The
 * constructor captures the console and registers the scene builders again for each test instance.
 * Every test first loads scene 0, directly or through Checkup, and that load clears the objects,
 * pending Starts and waits. Time.timeScale, PlayerPrefs and mainMenu's statics are not cleared by
 * a load and carry over from test to test.
 */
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
	/// <summary>
	/// Each test gets its own writer, because xUnit makes a new instance of the class for each
	/// test; Count and the Contains checks read only this test's output.
	/// </summary>
	StringWriter printed = new StringWriter();

	public GameTests()
	{
		// Program.Command, the scripts and the engine classes all print through Console.WriteLine,
		// so redirecting here catches every line, including those printed while Register and the
		// first Load run.
		Console.SetOut(printed);
		Program.Register();
	}

	static void Load(int level)
	{
		// LoadLevel only marks the level as pending; the Step then builds the scene and calls
		// Start on its new components, so objects exist and are set up before any command.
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
		// First throws when no object has the name, so a missing object fails the test at once
		// instead of giving null; after a load only the current scene's objects are in the list.
		return Loop.Objects.First(o => o.name == name);
	}

	static bool Shown(string name)
	{
		return Find(name).activeSelf;
	}

	static string Text(string name)
	{
		return Find(name).GetComponent<Text>().text;
	}

	static float Slider()
	{
		return Find("timerSliderObj").GetComponent<Slider>().value;
	}

	static string[] ShownNamed(string prefix)
	{
		// Prefix match on shown objects only, in creation order; "step" matches step0 to step6.
		return Loop.Objects.Where(o => o.activeSelf && o.name.StartsWith(prefix)).Select(o => o.name).ToArray();
	}

	static string[] ShownPanels()
	{
		// Lists only the menu's own panel array, in its order: loading, main, doctors, patients,
		// checkup, ot, quit.
		return Find("menu").GetComponent<mainMenu>().Panels.Where(o => o.activeSelf).Select(o => o.name).ToArray();
	}

	int Count(string line)
	{
		// Splitting on the line and subtracting one counts how often it occurs: output holding it
		// twice splits into three pieces, giving 2.
		return printed.ToString().Split(line).Length - 1;
	}

	// Chooses the checkup level in the menu, as the player does, and waits for the scene.
	static void Checkup(int level)
	{
		Load(0);
		// The level word reaches opr converted to its parameter type; "wait 3" runs 150 frames of
		// 0.02 seconds, long enough for the loading delay and the load.
		Play("menu opr " + level, "wait 3");
	}

	[Fact]
	public void CheckupLevelLoadsTheGameplaySceneAfterTheLoadingPanel()
	{
		Load(0);
		Play("menu opr 2");
		// The loading panel shows at once, while the scene change itself waits for later frames.
		Assert.True(Shown("loading"));
		Play("wait 3");
		Assert.Equal(2, Application.loadedLevel);
		// Level 2 leaves only step2 and child2 of the numbered objects shown.
		Assert.True(Shown("step2") && Shown("child2"));
		Assert.False(Shown("step0") || Shown("child0"));
		Assert.Contains("Ad asked for: interstitial", printed.ToString());
	}

	[Fact]
	public void SoundButtonTurnsSoundOffAndOnAndTheNextMenuStartsWithTheStoredChoice()
	{
		Load(0);
		Play("menu MenuBtnsFunc sound");
		Assert.True(AudioListener.pause);
		Assert.Equal(1, PlayerPrefs.GetInt("sound", 0));
		// A reload rebuilds the menu but keeps the PlayerPrefs dictionary, so the new menu's Start
		// finds the stored 1 and shows the "sound off" sprite.
		Load(0);
		Assert.Equal("sound off", Find("soundBtn").GetComponent<Image>().sprite.name);
		Play("menu MenuBtnsFunc sound");
		Assert.Equal("sound on", Find("soundBtn").GetComponent<Image>().sprite.name);
		Assert.False(AudioListener.pause);
		Assert.Equal(0, PlayerPrefs.GetInt("sound", 1));
	}

	[Fact]
	public void PanelButtonsOpenTheirPanelsAndYesQuits()
	{
		Load(0);
		// Pressed in this order, each button leaves only its panel shown; "no" after "quit" goes
		// back to main.
		foreach ((string button, string panel) in new[] { ("doctorSelection", "doctors"), ("patientSelection", "patients"), ("ot", "ot"), ("quit", "quit"), ("no", "main"), ("checkup", "checkup") }) {
			Play("menu MenuBtnsFunc " + button);
			Assert.Equal(new[] { panel }, ShownPanels());
		}
		// None of these six buttons asks for an ad; "back" is the first that does.
		Assert.DoesNotContain("Ad asked for", printed.ToString());
		Play("menu MenuBtnsFunc back");
		Assert.Equal(new[] { "main" }, ShownPanels());
		Assert.Contains("Ad asked for: interstitial", printed.ToString());
		Play("menu MenuBtnsFunc yes");
		Assert.Contains("The game quits", printed.ToString());
	}

	[Fact]
	public void RateUsAndMoreOpenTheirStoreAddresses()
	{
		Load(0);
		Play("menu MenuBtnsFunc rateUs", "menu MenuBtnsFunc more");
		Assert.Contains("Opens https://play.google.com/store/apps/details?id=com.example.hospitalgame", printed.ToString());
		Assert.Contains("Opens https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en", printed.ToString());
	}

	[Fact]
	public void CarouselsShowOneEntryAndWrapBothWays()
	{
		Load(0);
		// With three doctors and doctor0 shown, "prev" wraps to doctor2; two "next" then give
		// doctor0 and doctor1, and "up" leaves doctor1 shown.
		Play("menu docRL prev");
		Assert.Equal(new[] { "doctor2" }, ShownNamed("doctor"));
		Play("menu docRL next", "menu docRL next", "menu docRL up");
		Assert.Equal(new[] { "doctor1" }, ShownNamed("doctor"));
		// With two patients, "prev" from patient0 wraps to patient1 and "next" wraps back.
		Play("menu PatientRL prev");
		Assert.Equal(new[] { "patient1" }, ShownNamed("patient"));
		Play("menu PatientRL next");
		Assert.Equal(new[] { "patient0" }, ShownNamed("patient"));
	}

	[Fact]
	public void OtLevelIsStoredAndAsksForSceneThree()
	{
		Load(0);
		Play("menu OTopr 4");
		Assert.True(Shown("loading"));
		// Scene 3 has no builder, so Step prints that it is not in the build and the menu scene
		// stays loaded.
		Play("wait 3");
		Assert.Equal(4, mainMenu.currOTlevel);
		Assert.Contains("Scene 3 is not in this build", printed.ToString());
		Assert.False(Shown("loading"));
	}

	[Fact]
	public void MenuAfterNextOpensTheCheckupPanelOrTheOtPanel()
	{
		Checkup(1);
		Play("game OnNext");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(new[] { "checkup" }, ShownPanels());
		// The flags are set directly because only the menu's Start reads them; with both set, the
		// ot panel still wins.
		mainMenu.levelselectOT = true;
		Load(0);
		Assert.Equal(new[] { "ot" }, ShownPanels());
		mainMenu.levelselectOT = true;
		mainMenu.levelselectOPD = true;
		Load(0);
		Assert.Equal(new[] { "ot" }, ShownPanels());
		// A further load shows main again, so the flags set before the previous load do not carry
		// over to this one.
		Load(0);
		Assert.Equal(new[] { "main" }, ShownPanels());
	}

	[Fact]
	public void NurseTypesHerGreetingAndGivesWayToTheGameplayPanelAfterSevenSeconds()
	{
		Checkup(0);
		// The nurse text grows letter by letter, so a later read is longer and starts with the
		// earlier one.
		string first = Text("nursePanelText");
		Play("wait 1");
		string later = Text("nursePanelText");
		Assert.True(first.Length > 0 && later.Length > first.Length && later.StartsWith(first));
		Play("wait 5");
		Assert.True(Shown("nursePanel"));
		Assert.False(Shown("gameplayPanel"));
		Play("wait 1");
		Assert.False(Shown("nursePanel"));
		Assert.True(Shown("gameplayPanel"));
	}

	[Fact]
	public void ThermometerShowsStepZeroAndTheReadingWithADegreeSign()
	{
		Checkup(3);
		Play("game checkTemp");
		Assert.True(Shown("thermoObj") && Shown("step0"));
		Assert.False(Shown("tempBtn"));
		Play("game tempDisplay");
		Assert.True(Shown("temp2realtxtObj"));
		// 38 is the reading that the Checkup builder sets, followed by a degree sign.
		Assert.Equal("38\u00B0", Text("temp2realtxtObj"));
	}

	[Fact]
	public void OxygenTubeFollowsThePointerAndFillsTheSliderUntilTheChildIsCured()
	{
		Checkup(0);
		Play("game oxygenBtn");
		Assert.True(Shown("oxygenTube"));
		Assert.False(Shown("oxygenMask"));
		// ScreenToWorldPoint returns its input and the pointer's z is 0, so the z of 17 in the
		// checked position comes from the tube's script.
		Play("drag oxygenTube 120 80");
		Assert.Equal(new Vector3(120, 80, 17), Find("oxygenTube").transform.position);
		// Two seconds are 100 OnTriggerStay frames, enough to fill the slider to 100; the child
		// hides only after two more seconds.
		Play("hold oxygenTube 2");
		Assert.Equal(100, Slider());
		Assert.True(Shown("child0"));
		Play("wait 2");
		Assert.False(Shown("child0"));
	}

	[Fact]
	public void StethoscopeShowsSliderAndMonitorAndCuresWithTheMonitorOff()
	{
		Checkup(0);
		Play("game stethoscpe", "hold StethoscopeObj 2");
		Assert.True(Shown("timerSliderObj") && Shown("monitorScreen"));
		Assert.Equal(100, Slider());
		Play("wait 2");
		Assert.False(Shown("monitorScreen"));
		Assert.False(Shown("child0"));
	}

	[Fact]
	public void InjectionShowsItsAnimationForThreeSecondsAndCures()
	{
		Checkup(0);
		// A hold of 0 seconds sends OnTriggerEnter with no OnTriggerStay frames.
		Play("game InjectionBtn", "hold injection 0");
		Assert.True(Shown("injectionAnim"));
		Assert.False(Shown("injection"));
		Play("wait 3");
		Assert.False(Shown("injectionAnim"));
		Assert.False(Shown("child0"));
	}

	[Fact]
	public void GreenCapsuleCuresRedOnlyShowsGoodJobAndWithBothOutOnlyGreenIsHandled()
	{
		Checkup(0);
		Play("game greenCap", "hold greemcapsule 0", "wait 0.5");
		Assert.False(Shown("greemcapsule") || Shown("child0"));
		Checkup(0);
		Play("game RedCap", "hold redcapsule 0", "wait 0.5");
		Assert.False(Shown("redcapsule"));
		Assert.True(Shown("goodJobPanel") && Shown("child0"));
		Checkup(0);
		// With both capsules out, holding the red one changes nothing shown except the green
		// capsule and child0, which hide.
		Play("game greenCap", "game RedCap", "hold redcapsule 0", "wait 0.5");
		Assert.False(Shown("greemcapsule") || Shown("child0") || Shown("goodJobPanel"));
		Assert.True(Shown("redcapsule"));
	}

	[Fact]
	public void CurePraisesShowsStarsAndBalloonsHidesToolsThenGoodJobAndTheCompletionAd()
	{
		Checkup(2);
		// "wait 7" lets the nurse panel give way before the tools are used; the cure then shows
		// the nurse again with new text.
		Play("wait 7", "game checkTemp", "game oxygenBtn", "hold oxygenTube 2", "wait 2");
		Assert.Equal("Good Job! Your Patient is fine now.", Text("nursePanelText"));
		Assert.True(Shown("nursePanel") && Shown("starsPanel") && Shown("baloonsPanel"));
		// Passing Shown as the predicate checks that none of these objects is shown.
		Assert.DoesNotContain(new[] { "oxygenTube", "timerSliderObj", "thermoObj", "child2" }, Shown);
		Assert.Equal(0, Slider());
		Assert.Contains("Plays kidsHey", printed.ToString());
		Assert.DoesNotContain("Ad asked for: level complete", printed.ToString());
		Play("wait 3");
		Assert.True(Shown("goodJobPanel"));
		Assert.False(Shown("starsPanel") || Shown("baloonsPanel"));
		Assert.Equal(1, Count("Ad asked for: level complete"));
	}

	[Fact]
	public void PauseResumeRestartAndHome()
	{
		Checkup(4);
		Play("game pause");
		Assert.True(Shown("pausedPanel"));
		// Pausing sets the shared static time scale to 0; restart and home must put it back to 1,
		// or the next scene's frames would not advance time.
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("Ad asked for: pause", printed.ToString());
		Play("game resume");
		Assert.False(Shown("pausedPanel"));
		Assert.Equal(1, Time.timeScale);
		Play("game checkTemp", "game pause", "game restart");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Shown("thermoObj") || Shown("pausedPanel"));
		Assert.Equal(new[] { "step4" }, ShownNamed("step"));
		Play("game pause", "game home");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void NextShowsTheCurrentLevelAndAboveSixHidesEveryStepAndChild()
	{
		Checkup(5);
		Play("game checkTemp", "game next");
		Assert.Equal(new[] { "step5" }, ShownNamed("step"));
		Assert.Equal(new[] { "child5" }, ShownNamed("child"));
		// Setting the static step count above six makes "next" hide every step and child.
		gamePlayScript.gameSteps = 7;
		Play("game next");
		Assert.Empty(ShownNamed("step"));
		Assert.Empty(ShownNamed("child"));
	}

	[Fact]
	public void ReadingAloneCuresNobodyAndSchedulesHideObjsOnce()
	{
		Checkup(0);
		// Showing the reading twice still prints the hide message only once, and cures nobody.
		Play("game checkTemp", "game tempDisplay", "game tempDisplay", "wait 3");
		Assert.Equal(1, Count("trigger entered hide it"));
		Assert.True(Shown("child0"));
		Assert.False(Shown("starsPanel"));
	}

	[Fact]
	public void HeldToolsCureOnceThoughScreenOffIsScheduledOnEveryStep()
	{
		foreach ((string button, string tool) in new[] { ("oxygenBtn", "oxygenTube"), ("stethoscpe", "StethoscopeObj") }) {
			Checkup(0);
			// 2.5 seconds are 125 frames, more than the 100 that fill the slider, yet each tool
			// plays the cheer once, two in all.
			Play("game " + button, "hold " + tool + " 2.5", "wait 3");
		}
		Assert.Equal(2, Count("Plays kidsHey"));
	}

	[Fact]
	public void SecondInjectionTouchAndHoldsOnHiddenToolsChangeNothing()
	{
		Checkup(0);
		// "hold" sends nothing to a hidden tool and its frame loop ends at once, so the slider
		// stays at 0.
		Play("hold oxygenTube 1", "hold StethoscopeObj 1", "hold injection 0", "hold greemcapsule 0", "wait 3");
		Assert.Equal(0, Slider());
		Assert.True(Shown("child0"));
		Play("game InjectionBtn", "hold injection 0", "hold injection 0", "wait 3");
		Assert.Equal(1, Count("trigger entered increase"));
	}

	[Fact]
	public void CompletionAdComesAtMostOncePerSceneLoad()
	{
		Checkup(0);
		// Two cures in one scene load give two cheers but one completion ad; the restart reloads
		// the scene and allows one more.
		Play("game InjectionBtn", "hold injection 0", "wait 6", "game greenCap", "hold greemcapsule 0", "wait 4");
		Assert.Equal(2, Count("Plays kidsHey"));
		Assert.Equal(1, Count("Ad asked for: level complete"));
		Play("game restart", "game greenCap", "hold greemcapsule 0", "wait 4");
		Assert.Equal(2, Count("Ad asked for: level complete"));
	}

	[Fact]
	public void WhilePausedTheNurseAndInvokesWaitAndResumeGoesOn()
	{
		Checkup(0);
		// At time scale 0 each frame adds no time, so no Invoke or wait falls due and the nurse
		// text stays at one letter until resume.
		Play("game pause", "wait 10");
		Assert.Equal(1, Text("nursePanelText").Length);
		Assert.True(Shown("nursePanel"));
		Play("game resume", "wait 6");
		Assert.True(Text("nursePanelText").Length > 1);
		Assert.True(Shown("nursePanel"));
		Play("wait 1");
		Assert.False(Shown("nursePanel"));
	}
}
