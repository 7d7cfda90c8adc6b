using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The start, playing the host's part: it builds the objects that the scenes give the scripts,
/// runs frames, and turns typed commands into a player's input.
/// </summary>
public static class Program
{
	static GameObject scripts;
	static Collider player;

	public static void Main()
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Boot();
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			Command(line);
		}
	}

	/// <summary>
	/// Starts the game as a device does, and runs its first frame.
	/// </summary>
	public static void Boot()
	{
		Engine.Boot(MainMenuScene, SelectionScene, LevelScene);
		Engine.Frame();
	}

	/// <summary>
	/// One typed command; each runs one frame, but wait, which runs frames for its seconds.
	/// </summary>
	public static void Command(string line)
	{
		string[] words = line.Trim().Split(' ');
		switch (words[0])
		{
			case "tap":
				scripts.SendMessage(words[1]);
				break;
			case "key":
				Engine.escape = words[1] == "escape";
				break;
			case "reach":
				foreach (GameObject target in Engine.scene.ToArray())
				{
					if (target.name.StartsWith("target"))
					{
						target.SendMessage("OnTriggerEnter", player);
					}
				}
				break;
			case "wait":
				for (int frames = (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) / Engine.step); frames > 0; frames--)
				{
					Engine.Frame();
				}
				return;
			case "look":
				Engine.Frame();
				Look();
				return;
			default:
				Console.WriteLine("commands: tap NAME, key escape, reach, wait S, look");
				return;
		}
		Engine.Frame();
		Engine.escape = false;
	}

	static void Look()
	{
		Console.WriteLine("scene " + Application.loadedLevel + ", time scale " + Time.timeScale + ", audio paused " + AudioListener.pause + ", saved gamelevel " + PlayerPrefs.GetInt("gamelevel") + ", level " + GameManager.Instance.gamelevel);
		foreach (GameObject shown in Engine.scene)
		{
			if (shown.activeSelf)
			{
				Vector3 turned = shown.transform.eulerAngles;
				Console.WriteLine("  " + shown.name + " " + shown.transform.position + (turned.Equals(new Vector3()) ? "" : " turned " + turned));
			}
		}
	}

	static GameObject Place(string name, float x, float y, float z)
	{
		GameObject placed = new GameObject(name);
		placed.transform.position = new Vector3(x, y, z);
		return placed;
	}

	/// <summary>
	/// Scene 0, the main menu: the Mode panel sits off screen above, the exit dialog to the right.
	/// </summary>
	static void MainMenuScene()
	{
		scripts = new GameObject("scripts");
		scripts.AddComponent<MainMenu>().button = new GameObject("button");
		scripts.AddComponent<LockInApps>();
		Place("Mode", 0, 10, 0);
		Place("ExitDialog", 13, 0, 0);
	}

	/// <summary>
	/// Scene 1, the level selection: the locks are all shown when it is built, as its Start needs.
	/// </summary>
	static void SelectionScene()
	{
		scripts = new GameObject("scripts");
		scripts.AddComponent<SelectioScript>().pleasewait = new GameObject("pleasewait");
		for (int i = 1; i <= 10; i++)
		{
			new GameObject("lock" + i);
		}
		new GameObject("sound");
	}

	static GameObject Hidden(string name)
	{
		GameObject hidden = new GameObject(name);
		hidden.SetActive(false);
		return hidden;
	}

	/// <summary>
	/// Scene 2, a level: the dialog box and the story hints wait off screen, the targets hidden.
	/// </summary>
	static void LevelScene()
	{
		scripts = new GameObject("scripts");
		Controlls controlls = scripts.AddComponent<Controlls>();
		controlls.Gameovertext = Hidden("Gameovertext");
		controlls.nextleveltext = Hidden("nextleveltext");
		controlls.pauseleveltext = Hidden("pauseleveltext");
		controlls.dilogbox = Place("dilogbox", 15.55f, 0, 0);
		controlls.nextLevel = Hidden("nextLevel");
		controlls.Rsume = Hidden("Rsume");
		controlls.Replay = Hidden("Replay");
		controlls.player = new GameObject("AdvancedPlayerMobile");
		player = controlls.player.AddComponent<Collider>();
		controlls.rootui = new GameObject("rootui");
		controlls.rootui.AddComponent<LevelTimer>();
		controlls.map = new GameObject("map");
		controlls.mapbtn = new GameObject("mapbtn");
		controlls.pleasew8 = new GameObject("pleasew8");
		controlls.chicken = new GameObject[8];
		controlls.story = new GameObject[8];
		for (int i = 0; i < 8; i++)
		{
			controlls.chicken[i] = Hidden("target" + (i + 1));
			controlls.chicken[i].AddComponent<collision>();
			controlls.story[i] = Place("story" + (i + 1), 10, 0, 6);
		}
	}
}
