// The start: does what Unity and the scene files would for the game's scripts. It builds the menu scene at launch
// and the level each time scene2 loads, runs a frame for each line of standard input, and prints what is shown.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using CompleteProject;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Example
{
	/// <summary>
	/// A power of two, so frame times add up exactly: "wait 1" is 32 frames and "wait 1.5" is 48,
	/// while "wait 0.1" rounds 3.2 down to 3 frames.
	/// </summary>
	public const float FrameSeconds = 1f / 32;

	/// <summary>
	/// Set through Application.quitting when Application.Quit runs; Main stops reading input once
	/// it is true.
	/// </summary>
	public bool quit;
	private GameManager game;
	public IAPurchase store;
	private List<GameObject> bottles = new List<GameObject>();

	public static void Main()
	{
		Example example = new Example();
		string line;
		while (!example.quit && (line = Console.ReadLine()) != null)
		{
			Console.WriteLine(example.Run(line.Trim()));
		}
	}

	public Example()
	{
		// Launch clears the object list and pending invokes, so it has to run before any object is
		// made here.
		Host.Launch();
		Application.quitting = delegate { quit = true; };
		SceneManager.sceneLoaded = BuildLevel;
		GameObject canvas = Keep("Canvas");
		canvas.AddComponent<Animation>();
		game = canvas.AddComponent<GameManager>();
		// Each public GameObject field gets a kept object named after the field, and only MainMenu
		// and Loading start shown; Text, Image and AudioSource fields get that component on an
		// object of their own.
		foreach (FieldInfo field in typeof(GameManager).GetFields())
		{
			if (field.FieldType == typeof(GameObject))
			{
				GameObject shown = Keep(field.Name);
				shown.SetActive(field.Name == "MainMenu" || field.Name == "Loading");
				field.SetValue(game, shown);
			}
			else if (field.FieldType == typeof(Text) || field.FieldType == typeof(Image) || field.FieldType == typeof(AudioSource))
			{
				field.SetValue(game, Keep(field.Name).AddComponent(field.FieldType));
			}
		}
		store = Keep("Store").AddComponent<IAPurchase>();
		Keep("Ads").AddComponent<AdsManager>();
		// LevelPanel starts inactive, so UNLOCKLevel's OnEnable first runs when the panel is
		// shown, after levelButtons is filled here.
		UNLOCKLevel unlock = game.LevelPanel.AddComponent<UNLOCKLevel>();
		unlock.levelButtons = new Button[24];
		for (int i = 0; i < unlock.levelButtons.Length; i++)
		{
			unlock.levelButtons[i] = Keep("Level" + (i + 1)).AddComponent<Button>();
			unlock.levelButtons[i].interactable = false;
		}
	}

	// The menu scene's objects stay across scenes with the canvas.
	private static GameObject Keep(string name)
	{
		GameObject kept = new GameObject(name);
		UnityEngine.Object.DontDestroyOnLoad(kept);
		return kept;
	}

	private void BuildLevel(string scene)
	{
		// The old scene's bottles are gone after any load, so the list is emptied every time and
		// refilled only for scene2.
		bottles.Clear();
		if (scene != "scene2")
		{
			return;
		}
		new GameObject("LevelManager").AddComponent<LevelManager>();
		for (int i = 0; i < game.bottlesNum; i++)
		{
			GameObject bottle = new GameObject("Bottle" + i);
			bottle.AddComponent<Bottle>();
			bottles.Add(bottle);
		}
		GameObject player = new GameObject("Player");
		player.tag = "Player";
		player.AddComponent<AudioSource>();
	}

	// A command, then its frames; returns the line that shows the game.
	public string Run(string command)
	{
		string[] words = command.Split(' ');
		int frames = 1;
		// A bare "shoot" is a mouse press with no target: it hits nothing but is still a press for
		// that frame.
		bool shot = words[0] == "shoot";
		GameObject target = null;
		KeyCode key = KeyCode.None;
		if (shot && words.Length > 1)
		{
			target = bottles[int.Parse(words[1])];
		}
		else if (words[0] == "wait")
		{
			frames = (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) / FrameSeconds);
		}
		else if (command == "key Delete")
		{
			key = KeyCode.Delete;
		}
		else if (!shot)
		{
			// Press runs before the frames, so the button's effect is what that frame's Start and
			// Update see.
			Press(command);
		}
		for (int i = 0; i < frames; i++)
		{
			Host.Frame(FrameSeconds, key, shot, target);
		}
		return Status();
	}

	// A button calls a public method without parameters of GameManager or IAPurchase.
	private void Press(string button)
	{
		Component receiver = game;
		MethodInfo method = typeof(GameManager).GetMethod(button, Type.EmptyTypes);
		if (method == null)
		{
			receiver = store;
			method = typeof(IAPurchase).GetMethod(button, Type.EmptyTypes);
		}
		// Only methods declared by the receiver's own class count, so inherited ones such as
		// ToString are refused, as are names beginning with Purchased.
		if (method == null || method.DeclaringType != receiver.GetType() || button.StartsWith("Purchased"))
		{
			Console.WriteLine("No button " + button);
		}
		else if (!button.StartsWith("Level") || UNLOCKLevel.Instance.levelButtons[int.Parse(button.Substring(5, button.Length - 12)) - 1].interactable)
		{
			// The level number lies between "Level" and "OnClick": "Level12OnClick" has 14
			// characters, so Substring(5, 2) gives 12, which is button 11; a press on a button
			// that is not interactable does nothing.
			method.Invoke(receiver, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}

	public string Status()
	{
		string shown = string.Empty;
		foreach (FieldInfo field in typeof(GameManager).GetFields())
		{
			GameObject panel = field.GetValue(game) as GameObject;
			if (panel != null && panel.activeSelf)
			{
				shown += " " + field.Name;
			}
		}
		int unlocked = 0;
		// Buttons change only in UNLOCKLevel's OnEnable, so this count can trail the saved
		// UnlockedLevels until the level panel is enabled again.
		foreach (Button level in UNLOCKLevel.Instance.levelButtons)
		{
			if (level.interactable)
			{
				unlocked++;
			}
		}
		return SceneManager.activeScene + " |" + shown + " | coins " + game.MenuCoins.text + " apples " + game.Menuapple.text
			+ " bullets " + game.bullets.text + " countdown " + game.countdowntext.text + " | levels unlocked " + unlocked;
	}
}
