// The engine's part: builds each scene's objects, calls Start and Update, and turns typed lines
// into key presses, clicks and slider moves.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Game
{
	public MonoBehaviour script;
	public string sceneName;
	public bool quit;
	/// <summary>
	/// A scene asked for through SceneManager, held until LoadRequested so the scene is swapped
	/// between calls, not inside the asking script's method.
	/// </summary>
	string requested;

	public Game()
	{
		// Both hooks are set before Load, because Start may already ask for a scene or quit, and
		// SceneManager.LoadScene and Application.Quit do nothing while their hook is null.
		SceneManager.sceneRequested = name => requested = name;
		Application.quitting = () => quit = true;
		Load("MainMenu");
		Show();
	}

	void Load(string name)
	{
		if (name != "MainMenu" && name != "LevelSelection")
		{
			Console.WriteLine("Scene " + name + " is not part of this program");
			return;
		}
		// Each GameObject adds itself to this list, so clearing it first leaves Find and Show only
		// the new scene's objects.
		GameObject.scene.Clear();
		sceneName = name;
		if (name == "MainMenu")
		{
			MainMenuBttn_Click menu = new GameObject("MainMenu").AddComponent<MainMenuBttn_Click>();
			menu.temp = new GameObject("Music Slider");
			menu.temp.AddComponent<Slider>();
			menu.temp1 = new GameObject("SFX Slider");
			menu.temp1.AddComponent<Slider>();
			menu.warning_panel = new GameObject("warning_panel");
			menu.Setting_bttn = new GameObject("Setting_bttn");
			menu.Setting_bttn.AddComponent<Button>();
			menu.Instruction_bttn = new GameObject("Instruction_bttn");
			menu.Instruction_bttn.AddComponent<Button>();
			new GameObject("ScoreText").AddComponent<Text>();
			script = menu;
		}
		else
		{
			LevelSelection selection = new GameObject("LevelSelection").AddComponent<LevelSelection>();
			selection.Levels = new GameObject[30];
			for (int i = 0; i < selection.Levels.Length; i++)
			{
				// Level1 to Level30, each with its Label as child 0, where the label text is read
				// back.
				selection.Levels[i] = new GameObject("Level" + (i + 1));
				selection.Levels[i].AddComponent<Button>();
				GameObject label = new GameObject("Label");
				label.AddComponent<Text>();
				label.transform.SetParent(selection.Levels[i].transform);
			}
			selection.btnContainer = new GameObject("btnContainer").AddComponent<Image>();
			// The script's comment takes 5 at 60 fps.
			selection.smooth = 5;
			script = selection;
		}
		Call("Start");
	}

	void Call(string method)
	{
		script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(script, null);
	}

	// Handles one typed line, then runs half a second of frames and shows the screen.
	public void Handle(string line)
	{
		string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		MainMenuBttn_Click menu = script as MainMenuBttn_Click;
		float value;
		if (line.Trim() == "Escape")
			Input.pressed = KeyCode.Escape;
		else if (menu != null && words.Length == 2 && (words[0] == "music" || words[0] == "sfx")
			&& float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out value))
		{
			// Moving a slider fires its change event.
			(words[0] == "music" ? menu.temp : menu.temp1).GetComponent<Slider>().normalizedValue = value;
			// The Slider clamps, so "music 2" stores 1 and "music -1" stores 0 before the apply
			// handler reads it.
			if (words[0] == "music")
				menu.OnApply();
			else
				menu.OnApplySFX();
		}
		else if (words.Length == 1 && script.GetType().GetMethod(words[0], BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly) != null)
		{
			// A button that is not interactable takes no clicks.
			Button button = GameObject.Find(words[0])?.GetComponent<Button>();
			// Only a found, non-interactable button blocks the handler; with no active Button
			// object of that name it still runs.
			if (button == null || button.interactable)
				Call(words[0]);
		}
		else
			Console.WriteLine("Unknown: " + line);

		// Thirty frames of 1/60 s make the half second; the loop stops early once Quit has set
		// quit.
		Time.deltaTime = 1f / 60;
		for (int frame = 0; frame < 30 && !quit; frame++)
		{
			// A scene asked for by the typed handler or the last Update is built here, so the next
			// Update goes to the new script.
			LoadRequested();
			Call("Update");
			// Cleared after the first Update, so one typed Escape is a key-down in exactly one
			// frame.
			Input.pressed = KeyCode.None;
		}
		// Catches a request from the final Update, so Show prints the scene the input led to.
		LoadRequested();
		Show();
	}

	void LoadRequested()
	{
		if (requested == null)
			return;
		string name = requested;
		// Cleared before Load, whose Start may ask for another scene; that request then survives
		// to the next check.
		requested = null;
		Load(name);
	}

	// Prints what the screen shows.
	void Show()
	{
		if (quit)
			return;
		Console.WriteLine("== " + sceneName);
		// Newlines are removed, so a label "LEVEL \n1" prints as "LEVEL 1".
		Console.WriteLine("Texts: " + string.Join(", ", GameObject.scene.Select(o => o.GetComponent<Text>()).Where(t => t != null).Select(t => t.text.Replace("\n", ""))));
		Console.WriteLine("Can press: " + string.Join(", ", GameObject.scene.Where(o => o.GetComponent<Button>()?.interactable == true).Select(o => o.name)));
		MainMenuBttn_Click menu = script as MainMenuBttn_Click;
		if (menu != null)
			Console.WriteLine("Music " + menu.temp.GetComponent<Slider>().normalizedValue + ", SFX " + menu.temp1.GetComponent<Slider>().normalizedValue
				+ ", quit panel " + (menu.warning_panel.activeSelf ? "up" : "hidden"));
		else
			Console.WriteLine("Strip width " + ((LevelSelection)script).btnContainer.rectTransform.sizeDelta.x);
	}
}
