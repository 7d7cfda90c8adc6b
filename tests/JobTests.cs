using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The game's state is static, as it is in the engine.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game afresh, as a new process would, and drives the start's own commands.
/// </summary>
public class JobTests
{
	readonly StringWriter output = new StringWriter();

	void Start(int saved, params string[] commands)
	{
		PlayerPrefs.file = Path.Combine(Path.GetTempPath(), "game-tests-prefs.txt");
		File.Delete(PlayerPrefs.file);
		typeof(GameManager).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		System.Console.SetOut(output);
		Program.Boot();
		if (saved > 0)
		{
			PlayerPrefs.SetInt("gamelevel", saved);
		}
		Run(commands);
	}

	static void Run(params string[] commands)
	{
		foreach (string command in commands)
		{
			Program.Command(command);
		}
	}

	static bool Shown(string name)
	{
		return GameObject.Find(name) != null;
	}

	static Vector3 At(string name)
	{
		return GameObject.Find(name).transform.position;
	}

	[Fact]
	public void FirstStartSeedsProgressAndLaterStartsKeepIt()
	{
		Start(0);
		Assert.True(PlayerPrefs.GetInt("firsttime") == 1 && PlayerPrefs.GetInt("gamelevel") == 1);
		PlayerPrefs.SetInt("gamelevel", 4);
		Program.Boot();
		Assert.Equal(4, PlayerPrefs.GetInt("gamelevel"));
	}

	[Fact]
	public void EscapeOpensTheExitDialogThatBlocksTheMenu()
	{
		Start(1, "key escape", "wait 0.5", "tap Rateus", "tap MoreFun", "tap morefun", "tap modeselect");
		Assert.False(Shown("button"));
		Assert.Equal(-1.32f, At("ExitDialog").x);
		Assert.Equal(10f, At("Mode").y);
		Assert.DoesNotContain("OpenURL", output.ToString());
		Run("tap nobtn", "wait 0.5");
		Assert.True(Shown("button"));
		Assert.Equal(13f, At("ExitDialog").x);
		Run("tap yesbtn");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void ModeSelectSlidesThePanelInAndBlocksTheMenu()
	{
		Start(1, "tap modeselect", "wait 0.5", "tap Rateus");
		Assert.Equal(0f, At("Mode").y);
		Assert.DoesNotContain("OpenURL", output.ToString());
	}

	[Fact]
	public void StoreButtonsOpenTheirPages()
	{
		Start(1, "tap Rateus", "tap MoreFun", "tap morefun");
		Assert.Equal(3, Regex.Matches(output.ToString(), "OpenURL https://play.google.com/store/").Count);
	}
}
