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
		Engine.Boot(MainMenuScene);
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
}
