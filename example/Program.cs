// The start: does the host's part of Unity's scenes and player. It builds the menu (build index 0)
// and the checkup (build index 2) in code, loads scene 0 and plays typed commands on them.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program {
	/// <summary>
	/// The collider every hold sends with OnTriggerEnter and OnTriggerStay, standing for the child
	/// the tool touches.
	/// </summary>
	static Collider patient = new Collider { name = "patient" };

	public static void Main()
	{
		Register();
		// LoadLevel only marks scene 0 as pending; this Step builds it and runs each Start before
		// the first command is read.
		Application.LoadLevel(0);
		Loop.Step();
		string line;
		while ((line = Console.ReadLine()) != null) {
			// As Unity's console does, a script's exception is shown and the game goes on.
			try {
				Command(line);
			} catch (Exception e) {
				// Script methods run through reflection, which wraps their exceptions, so the
				// inner one carries the script's message.
				Console.WriteLine((e.InnerException ?? e).Message);
			}
		}
	}

	public static void Register()
	{
		Loop.Builders[0] = Menu;
		Loop.Builders[2] = Checkup;
	}

	/// <summary>
	/// OBJECT METHOD [ARG], drag OBJECT X Y, hold OBJECT SECONDS, wait SECONDS or show; each then runs
	/// one frame.
	/// </summary>
	public static void Command(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) {
		} else if (words[0] == "wait") {
			Loop.Run(Number(words[1]));
		} else if (words[0] == "show") {
			foreach (GameObject shown in Loop.Objects.Where(o => o.activeSelf))
				Console.WriteLine(string.Join(" ", new object[] { shown.name, shown.GetComponent<Text>()?.text, shown.GetComponent<Slider>()?.value, shown.GetComponent<Image>()?.sprite?.name, shown.transform.position }.Where(value => value != null)));
		} else {
			// drag and hold name the object second; every other command names it first.
			string name = words[0] == "drag" || words[0] == "hold" ? words[1] : words[0];
			GameObject target = Loop.Objects.FirstOrDefault(o => o.name == name);
			if (target == null) {
				Console.WriteLine("No object " + name + " in this scene");
			} else if (words[0] == "drag") {
				// As in Unity, only a shown tool gets the pointer and the patient's touch.
				if (target.activeSelf) {
					Input.mousePosition = new Vector3(Number(words[2]), Number(words[3]), 0);
					target.SendMessage("OnMouseDrag");
				}
			} else if (words[0] == "hold") {
				if (target.activeSelf)
					target.SendMessage("OnTriggerEnter", patient);
				// 2 seconds give 100 frames of 0.02 s, and 0 gives none, so only OnTriggerEnter is
				// sent. The hold ends early once the tool hides itself.
				for (int i = Loop.Frames(Number(words[2])); i > 0 && target.activeSelf; i--) {
					target.SendMessage("OnTriggerStay", patient);
					Loop.Step();
				}
			} else {
				// The argument goes as a string; SendMessage converts it to the method's parameter
				// type.
				target.SendMessage(words[1], words.Length > 2 ? words[2] : null);
			}
		}
		Loop.Step();
	}

	static float Number(string word)
	{
		// Invariant culture, so 0.5 reads the same whatever the machine's locale.
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	static GameObject Hidden(string name)
	{
		GameObject made = new GameObject(name);
		made.SetActive(false);
		return made;
	}

	static GameObject[] ShowOnly(int shown, params string[] names)
	{
		GameObject[] made = names.Select(name => new GameObject(name)).ToArray();
		foreach (GameObject o in made)
			o.SetActive(o == made[shown]);
		return made;
	}

	static GameObject[] Numbered(string name, int count)
	{
		return ShowOnly(0, Enumerable.Range(0, count).Select(i => name + i).ToArray());
	}

	static void Menu()
	{
		GameObject menu = new GameObject("menu");
		menu.AddComponent<AudioSource>();
		mainMenu script = menu.AddComponent<mainMenu>();
		script.Buttonaudiclip = new AudioClip { name = "click" };
		script.Panels = ShowOnly(1, "loading", "main", "doctors", "patients", "checkup", "ot", "quit");
		script.doctors = Numbered("doctor", 3);
		script.patient = Numbered("patient", 2);
		script.soundOnOff = new[] { new Sprite { name = "sound on" }, new Sprite { name = "sound off" } };
		script.soundBtn = new GameObject("soundBtn");
		script.soundBtn.AddComponent<Image>();
	}

	static void Checkup()
	{
		GameObject game = new GameObject("game");
		game.AddComponent<AudioSource>();
		gamePlayObj objs = game.AddComponent<gamePlayObj>();
		gamePlayScript script = game.AddComponent<gamePlayScript>();
		objs.kidsHey = new AudioClip { name = "kidsHey" };
		objs.temprealInteger = 38;
		// Each public GameObject field declared on gamePlayObj gets a new object named after the
		// field, which the commands and tests use. Buttons and the three panels start shown, and
		// all other objects start hidden.
		foreach (FieldInfo field in typeof(gamePlayObj).GetFields(BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Instance).Where(f => f.FieldType == typeof(GameObject))) {
			GameObject made = new GameObject(field.Name);
			made.SetActive(field.Name.EndsWith("Btn") || field.Name == "oxygenMask" || field.Name == "nursePanel" || field.Name == "starsPanel");
			field.SetValue(objs, made);
		}
		objs.timerSlider = objs.timerSliderObj.AddComponent<Slider>();
		objs.temperatureReal = objs.temp2realtxtObj.AddComponent<Text>();
		objs.temptmporaryTxt = objs.tempTemporarytxtObj.AddComponent<Text>();
		objs.nursePanelText = new GameObject("nursePanelText").AddComponent<Text>();
		objs.nursePanelText.text = "Hello Doctor! This child is not well. Please make the child fine.";
		objs.nursePanelText.gameObject.AddComponent<Typetext>().letterPause = 0.05f;
		script.Steps = Numbered("step", 7);
		script.MikeBodyParts = Numbered("child", 7);
		script.pausedPanel = Hidden("pausedPanel");
		objs.oxygenTube.AddComponent<oxygenScript>();
		objs.StethoscopeObj.AddComponent<Stethoscope>();
		objs.injection.AddComponent<drag>().injectionAnimObj = Hidden("injectionAnim");
		objs.greemcapsule.AddComponent<capsuletablet>();
		objs.redcapsule.AddComponent<capsuletablet>();
	}
}
