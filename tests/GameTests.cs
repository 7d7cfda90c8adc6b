/*
 * Drives the game through Program's own commands against the stub engine, then checks the scene's
 * active objects, saved prefs, engine statics and captured console text. Start gives each test a
 * fresh prefs file, a cleared GameManager singleton and a new boot; Level goes on from there
 * through the menu and the selection into a level. Each "wait S" runs round(S × 32) frames of 1/32
 * s, each scaled by the time scale.
 */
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
public class GameTests
{
	/// <summary>
	/// xUnit builds a new instance for each test, so each test searches only its own output, which
	/// holds the Debug.Log lines such as the stub ads' "ad:" calls and OpenURL.
	/// </summary>
	readonly StringWriter output = new StringWriter();

	void Start(int saved, params string[] commands)
	{
		PlayerPrefs.file = Path.Combine(Path.GetTempPath(), "game-tests-prefs.txt");
		// Engine.Boot drops the cached prefs, so with the file gone the next read finds no keys,
		// as on a first install.
		File.Delete(PlayerPrefs.file);
		// The singleton must not outlive a test; if this private static field were renamed,
		// GetField would return null and SetValue would throw.
		typeof(GameManager).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		// Set before Boot, so the first frame's output is captured too.
		System.Console.SetOut(output);
		Program.Boot();
		if (saved > 0)
		{
			// Written after Boot's first frame, so it replaces whatever that frame stored for
			// gamelevel.
			PlayerPrefs.SetInt("gamelevel", saved);
		}
		Run(commands);
	}

	/// <summary>
	/// A level as a player gets there, through the selection, with its first frame run.
	/// </summary>
	void Level(int level, int saved, params string[] commands)
	{
		// Level 1 taps "loadlevel" and level N taps "loadlevelN-1", e.g. level 3 taps loadlevel2.
		// The tap's frame only queues scene 2, so "look" runs the frame in which the level's Start
		// runs.
		Start(saved, "tap Play", "tap loadlevel" + (level > 1 ? (level - 1).ToString() : ""), "look");
		Run(commands);
	}

	static void Run(params string[] commands)
	{
		foreach (string command in commands)
		{
			Program.Command(command);
		}
	}

	/// <summary>
	/// Find matches active objects only, so hidden or destroyed ones count as not shown, and At
	/// throws on them.
	/// </summary>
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
		// Escape is held for one frame only; the taps after the dialog opens check that the menu
		// buttons do nothing behind it.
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

	[Fact]
	public void PlayOpensTheSelection()
	{
		Start(1, "tap Play");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void SelectionShowsTheLocksAboveSavedProgress()
	{
		Start(3, "tap Play", "look");
		for (int i = 1; i <= 10; i++)
		{
			Assert.Equal(i > 3, Shown("lock" + i));
		}
		Assert.False(Shown("pleasewait"));
		Assert.Contains("ad: ShowAdmobInterstitial", output.ToString());
	}

	[Fact]
	public void AnUnlockedLevelOpensTheLevelSceneALockedOneDoesNot()
	{
		// With 3 saved, level 5 is locked and scene 1 stays loaded; loadlevel2 opens level 3.
		Start(3, "tap Play", "look", "tap loadlevel5");
		Assert.Equal(1, Application.loadedLevel);
		Run("tap loadlevel2");
		Assert.Equal(3, GameManager.Instance.gamelevel);
		Assert.Contains("ad: InitializeAdmobBanner", output.ToString());
		Assert.Equal(2, Application.loadedLevel);
		Assert.False(Shown("sound"));
	}

	[Fact]
	public void BackAndEscapeReturnToTheMenu()
	{
		Start(1, "tap Play", "look", "tap back");
		Assert.Equal(0, Application.loadedLevel);
		Run("tap Play", "key escape");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void ALevelStartsWithTheMapThenShowsItsStoryHint()
	{
		// Only the target whose number matches the level is shown at its start.
		Level(2, 2);
		Assert.True(Shown("map") && Shown("pleasew8"));
		Assert.Equal(new Vector3(414.63f, 106.01f, -64.58f), At("AdvancedPlayerMobile"));
		Assert.Equal(-200.01f, GameObject.Find("AdvancedPlayerMobile").transform.eulerAngles.y);
		for (int i = 1; i <= 8; i++)
		{
			Assert.Equal(i == 2, Shown("target" + i));
		}
		Run("wait 7");
		Assert.False(Shown("map") || Shown("pleasew8"));
		Assert.Equal(0f, At("story2").x);
		Run("wait 4");
		Assert.Equal(10f, At("story2").x);
	}

	[Fact]
	public void ReachingTheTargetWinsWithoutLoweringSavedProgress()
	{
		// "reach" sends OnTriggerEnter to every target, but SendMessage skips inactive objects, so
		// only the level's own target hears it.
		Level(2, 2, "reach", "wait 1");
		Assert.True(Shown("nextleveltext") && Shown("nextLevel"));
		Assert.Equal(0f, At("dilogbox").x);
		Assert.Equal(3, PlayerPrefs.GetInt("gamelevel"));
		// Level 8 is the last, so a win there shows no next-level button.
		Level(8, 8, "reach");
		Assert.False(Shown("nextLevel"));
		Level(3, 5, "reach");
		Assert.Equal(5, PlayerPrefs.GetInt("gamelevel"));
	}

	[Fact]
	public void NextLevelOpensTheFollowingLevel()
	{
		Level(2, 2, "reach", "tap nextlevel", "look");
		Assert.True(Shown("target3"));
		Assert.Equal(new Vector3(358.61f, 106.01f, -112.4f), At("AdvancedPlayerMobile"));
	}

	[Fact]
	public void PauseFreezesTheLevelAndResumeUndoesIt()
	{
		Level(1, 1, "tap gamepause", "wait 1");
		Assert.True(Shown("pauseleveltext") && Shown("Rsume"));
		Assert.False(Shown("rootui") || Shown("map") || Shown("mapbtn") || Shown("target1"));
		Assert.True(Time.timeScale == 0 && AudioListener.pause);
		Run("tap gamersume");
		Assert.True(Shown("rootui") && Shown("map") && Shown("mapbtn") && Shown("target1"));
		Assert.True(Time.timeScale == 1 && !AudioListener.pause);
	}

	[Fact]
	public void MenuLeavesTheLevelWithTimeRunning()
	{
		Level(1, 1, "tap gamepause", "wait 1", "tap Menu");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void TheMapButtonTogglesTheMap()
	{
		Level(1, 1, "wait 7", "tap mapshow");
		Assert.True(Shown("map"));
		Run("tap mapshow");
		Assert.False(Shown("map"));
	}

	[Fact]
	public void TimeRunningOutEndsTheLevelAndReplayRestartsIt()
	{
		// 125 s outlasts LevelTimer's 120 s.
		Level(2, 2, "wait 125");
		Assert.True(Shown("Gameovertext") && Shown("Replay"));
		Assert.False(Shown("nextLevel") || Shown("Rsume") || Shown("nextleveltext") || Shown("pauseleveltext"));
		Assert.Equal(0f, At("dilogbox").x);
		Assert.Equal(0f, Time.timeScale);
		// The replayed level gets a full 120 s again, so 100 s leaves it running.
		Run("tap gamerestart", "wait 100");
		Assert.True(Shown("target2") && !Shown("Gameovertext"));
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void TimeDoesNotRunOutWhilePausedOrAfterAWin()
	{
		// Paused time adds nothing, since the time scale is 0 and rootui with its timer is off, so
		// only 101 s count against the 120.
		Level(1, 1, "wait 100", "tap gamepause", "wait 30", "tap gamersume", "wait 1");
		Assert.False(Shown("Gameovertext"));
		Level(1, 1, "reach", "wait 125");
		Assert.False(Shown("Gameovertext"));
	}
}
