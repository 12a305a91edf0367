/*
 * Each test plays the jobs on a freshly built run scene and drives it through Program.Command with
 * the same strings a console user would type. The test then reads back labels, animator values,
 * prefs and printed output. The constructor clears prefs, held keys and the quit flag, and runs
 * one frame so every script has started. GameObject.Find sees only active objects in the scene, so
 * the helpers treat "found" as "shown".
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The stand-in's scene, time and prefs are static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The jobs, played on the example's scene as the host plays them.</summary>
public class JobTests
{
	Jumping player;
	Animator anim;

	/// <summary>
	/// xUnit makes a new instance per test, so this setup runs before every test.
	/// </summary>
	public JobTests()
	{
		PlayerPrefs.DeleteAll();
		Input.held.Clear();
		Application.quitAsked = false;
		Start(SystemLanguage.English);
	}

	void Start(SystemLanguage language)
	{
		Application.systemLanguage = language;
		// A level left asked by an earlier test would make Frames rebuild the scene right after
		// this first frame.
		Application.levelAsked = null;
		Program.BuildRunScene();
		Program.Frames(1);
		player = GameObject.Find("playerRagdoll").GetComponent<Jumping>();
		anim = player.GetComponent<Animator>();
	}

	static void Send(string command) { Program.Command(command); }
	static string Text(string name) { return GameObject.Find(name).GetComponent<UILabel>().text; }
	/// <summary>
	/// This is false both for hidden objects and for objects already taken out of the scene.
	/// </summary>
	static bool Shown(string name) { return GameObject.Find(name) != null; }
	static GameObject[] Named(string name) { return GameObject.scene.Where(go => go.name == name).ToArray(); }

	static string Printed(Action act)
	{
		// The real writer is restored in finally, so a throwing action cannot leave the console
		// captured.
		TextWriter console = Console.Out;
		StringWriter printed = new StringWriter();
		Console.SetOut(printed);
		try { act(); } finally { Console.SetOut(console); }
		return printed.ToString();
	}

	/// <summary>
	/// StartGame, then a move of distance along z from 0, then Triggered as if an obstacle was hit.
	/// Fall(30) therefore scores 30.
	/// </summary>
	void Fall(float distance)
	{
		Send("playerRagdoll.StartGame");
		Send("move playerRagdoll " + distance);
		Send("playerRagdoll.Triggered");
	}

	/// <summary>Puts the first trigger farthest, so that only sorting finds them in order.</summary>
	static Transform ReverseTriggers()
	{
		// Child i goes to z 200 − 15i: child 0 at 200, child 12 at 20. These are the same z values
		// as built, in reverse order.
		Transform triggers = GameObject.Find("triggers").transform;
		for (int i = 0; i < triggers.childCount; i++)
			triggers.GetChild(i).localPosition = new Vector3(1, 1, 200 - 15 * i);
		return triggers;
	}

	[Fact]
	public void LoaderAsksForLevelOneOnceAndTheRunSceneIsBuilt()
	{
		Program.BuildLoaderScene();
		MonoBehaviour.RunFrame(1 / 30f);
		Assert.Equal(1, Application.levelAsked);
		Application.levelAsked = null;
		// The second frame asks for nothing, which shows the loader asks only once.
		MonoBehaviour.RunFrame(1 / 30f);
		Assert.Null(Application.levelAsked);
		Program.BuildLoaderScene();
		Program.Frames(1);
		Assert.True(Shown("playerRagdoll"));
	}

	[Fact]
	public void StartGameShowsTheCounterOfTheDistanceRun()
	{
		Send("playerRagdoll.StartGame");
		foreach (string hidden in new[] { "button", "GetMore", "Morelevels", "bestText", "travelCounter" })
			Assert.False(Shown(hidden), hidden);
		Assert.True(anim.GetBool("GameStart"));
		// Starting from z 0, a move of 41.6 shows as 42, so the counter is rounded.
		Send("move playerRagdoll 41.6");
		Program.Frames(1);
		Assert.True(player.GetComponent<CapsuleCollider>().enabled);
		Assert.Equal("You travelled 42", Text("counterText"));
	}

	[Fact]
	public void SteeringHasADeadZoneAroundTheWallsCenter()
	{
		Send("playerRagdoll.StartGame");
		// Each pair is a player x and the expected rotationFix. The walls sit at −1 and 3, around
		// a centre of 1. Offsets of 0.3 give ∓0.5, and offsets of 0.2 give 0.
		foreach (float[] xFix in new[] { new[] { 1.3f, -0.5f }, new[] { 0.7f, 0.5f }, new[] { 1.2f, 0 }, new[] { 0.8f, 0 } })
		{
			player.transform.position = new Vector3(xFix[0], 1.5f, 0);
			Program.Frames(1);
			Assert.Equal(xFix[1], anim.GetFloat("rotationFix"));
		}
	}

	[Fact]
	public void JumpFlagsClearAfterATenthOfASecondAndNoneAfterAFall()
	{
		foreach (string jump in new[] { "Jump0", "Jump1", "Jump3" })
			Send("playerRagdoll." + jump);
		// Two frames are 2/30 ≈ 0.067 s, still under a tenth of a second, so the flags stay set.
		// After four frames, 0.133 s, they are cleared.
		Program.Frames(2);
		Assert.True(anim.GetBool("Jump0") && anim.GetBool("Jump1") && anim.GetBool("Jump3"));
		Program.Frames(2);
		Assert.False(anim.GetBool("Jump0") || anim.GetBool("Jump1") || anim.GetBool("Jump3"));
		// After the fall, a jump call sets nothing.
		Send("playerRagdoll.Triggered");
		Send("playerRagdoll.Jump0");
		Assert.False(anim.GetBool("Jump0"));
	}

	[Fact]
	public void LockedJumpOpensTheSocialDialogUntilThePageIsOpened()
	{
		SocialNetworks social = GameObject.Find("UI Root").GetComponent<SocialNetworks>();
		UIButton lockedButton = social.lockedButton.GetComponent<UIButton>();
		Send("playerRagdoll.Jump2");
		Assert.False(anim.GetBool("Jump2"));
		Assert.True(Shown("fbLock"));
		// Game time stops while the social dialog is open.
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0, social.lockedButton.color.g);
		Assert.False(lockedButton.enabled);
		Send("UI Root.OnLater");
		Assert.False(Shown("fbLock"));
		Assert.Equal(1, Time.timeScale);
		Assert.True(lockedButton.enabled);
		Send("UI Root.ShowLockedInfo");
		Send("UI Root.OnOpenPage");
		Assert.Equal(social.facebookPage, Application.urlOpened);
		// Opening the page removes the Lock child from the locked button.
		Assert.Null(social.lockedButton.transform.FindChild("Lock"));
		Send("UI Root.OnApplicationFocus true");
		Assert.False(Shown("fbLock"));
		Send("playerRagdoll.Jump2");
		Assert.True(anim.GetBool("Jump2"));
	}

	[Fact]
	public void RussianLanguageUsesVk()
	{
		Start(SystemLanguage.Russian);
		Send("UI Root.ShowLockedInfo");
		Assert.True(Shown("vkLock"));
		Assert.False(Shown("fbLock"));
		Send("UI Root.OnOpenPage");
		Assert.Equal(GameObject.Find("UI Root").GetComponent<SocialNetworks>().vkPage, Application.urlOpened);
	}

	[Fact]
	public void EscapeClosesTheFirstOpenDialogThenQuits()
	{
		Send("UI Root.ShowLockedInfo");
		// GetKeyDown is true only in the first frame a key is held. Keeping Escape held closes
		// nothing more, so each step releases and presses again.
		Send("hold Escape");
		Program.Frames(1);
		Assert.False(Shown("fbLock"));
		// The UI root comes first in screenControl, so its dialog closes and the nick panel stays
		// open.
		Assert.True(Shown("Nick panel"));
		Program.Frames(1);
		Assert.True(Shown("Nick panel"));
		Send("release Escape");
		Program.Frames(1);
		Send("hold Escape");
		Program.Frames(1);
		Assert.False(Shown("Nick panel"));
		Assert.False(Application.quitAsked);
		Send("release Escape");
		Program.Frames(1);
		Send("hold Escape");
		Program.Frames(1);
		Assert.True(Application.quitAsked);
	}

	[Fact]
	public void FallTurnsOnTheRagdollAndShowsTheScore()
	{
		Fall(30);
		Assert.True(player.transform.FindChild("mixamorig:Hips").collider.enabled);
		Assert.False(player.collider.enabled);
		Assert.False(anim.enabled);
		Assert.Equal("Again", player.buttonText.GetComponent<UILabel>().text);
		Assert.Equal("Best: 30", Text("bestText"));
		Assert.True(Shown("slowmotext"));
		// At 1/30 s per frame, 74 frames are about 2.47 s of frame length. The buttons are still
		// hidden then and are back 3 frames later.
		Program.Frames(74);
		Assert.False(Shown("button"));
		Assert.False(Shown("Walls"));
		Program.Frames(3);
		Assert.True(Shown("button") && Shown("GetMore") && Shown("Morelevels"));
		Send("hold Mouse0");
		Program.Frames(1);
		// Holding Mouse0 after the fall sets the time scale to 0.4.
		Assert.Equal(0.4f, Time.timeScale);
	}

	[Fact]
	public void BestScoreIsKeptOnlyWhenHigherAndDroppingLowEndsTheRun()
	{
		// The stored best of 50 beats this run's 30, so it stays.
		PlayerPrefs.SetInt("BestScore", 50);
		Send("playerRagdoll.StartGame");
		// A y of 0.5, below the starting 1.5, ends the run with no trigger hit.
		player.transform.position = new Vector3(1, 0.5f, 30);
		Program.Frames(1);
		Assert.False(anim.enabled);
		Assert.Equal(50, PlayerPrefs.GetInt("BestScore"));
		Assert.Equal("Best: 50", Text("bestText"));
	}

	[Fact]
	public void RestartLoadsRun2WithABannerOnlyAfterALongRun()
	{
		// A 40 run restarts without a banner and a 41 run with one, so the threshold lies between
		// them.
		Fall(40);
		Assert.DoesNotContain("banner", Printed(() => Send("playerRagdoll.StartGame")));
		Start(SystemLanguage.English);
		Fall(41);
		Assert.Contains("banner", Printed(() => Send("playerRagdoll.StartGame")));
		Assert.Equal("Loading...", player.buttonText.GetComponent<UILabel>().text);
		Assert.Equal("run2", Application.levelAsked);
		// Frames sees "run2" and rebuilds the scene, so Find returns a different player object.
		Program.Frames(1);
		Assert.NotSame(player.gameObject, GameObject.Find("playerRagdoll"));
	}

	[Fact]
	public void WinShowsTheWinTextAndTheBestScore()
	{
		Send("playerRagdoll.StartGame");
		Send("move playerRagdoll 20");
		Send("playerRagdoll.Win");
		Assert.True(Shown("winText"));
		Assert.Equal("Best: 20", Text("bestText"));
		Assert.False(Shown("slowmotext"));
		Assert.Equal("win", anim.state);
		Assert.False(Shown("Walls"));
	}

	[Fact]
	public void MoreButtonsAskThePlatform()
	{
		string printed = Printed(() => { Send("playerRagdoll.OnGetMore"); Send("playerRagdoll.OnGetMoreLevels"); });
		Assert.Contains("more games", printed);
		Assert.Contains("more levels", printed);
	}

	[Fact]
	public void BotStartsNearThePlayerAndJumpsAtSortedJumpPoints()
	{
		Program.BuildRunScene();
		ReverseTriggers();
		Program.Frames(1);
		Animator bot = GameObject.Find("bot").GetComponent<Animator>();
		Func<bool> jumps = () => bot.GetBool("Jump0") || bot.GetBool("Jump1") || bot.GetBool("Jump2");
		Send("move playerRagdoll 3");
		Program.Frames(1);
		Assert.False(bot.GetBool("GameStart"));
		Send("playerRagdoll.StartGame");
		Send("move bot 10");
		Program.Frames(1);
		Assert.False(bot.GetBool("GameStart"));
		Send("move playerRagdoll 10");
		Program.Frames(1);
		Assert.True(bot.GetBool("GameStart"));
		Send("move bot 2.9");
		Program.Frames(1);
		Assert.False(jumps());
		Send("move bot 0.8");
		Program.Frames(1);
		Assert.True(jumps());
	}

	[Fact]
	public void FallenBotSpawnsOneReplacementClearOfJumpPointsAndNonePastTheLast()
	{
		Send("bot.Triggered");
		Send("bot.Triggered");
		Assert.False(GameObject.Find("bot").GetComponent<Animator>().enabled);
		GameObject replacement = Named("bot(Clone)").Single();
		float z = replacement.transform.position.z;
		// For each trigger at 20 + 15i, the clone must not fall inside the 7.35 just before it.
		Assert.True(z >= 33);
		for (int i = 0; i < 13; i++)
			Assert.True(z <= 20 + 15 * i - 7.35f || z >= 20 + 15 * i, "near trigger " + i);
		Program.Frames(1);
		// This puts the clone at z 190, between the last two triggers.
		Send("move bot(Clone) " + (190 - z));
		Send("bot(Clone).Triggered");
		// Clones get "(Clone)" appended, so a clone of this clone would carry the name twice.
		Assert.Empty(Named("bot(Clone)(Clone)"));
	}

	[Fact]
	public void BotLabelShowsCountryAndNickUntilTheBotFalls()
	{
		Transform info = GameObject.Find("bot").transform.FindChild("info");
		Assert.NotEmpty(info.FindChild("Countrty").GetComponent<TextMesh>().text);
		Assert.NotEmpty(info.FindChild("Nick").GetComponent<TextMesh>().text);
		Send("bot.Triggered");
		Program.Frames(1);
		Assert.DoesNotContain(info.gameObject, GameObject.scene);
	}

	[Fact]
	public void LevelBuilderAddsOneFacadeAndPlacesStatsAtSortedTriggers()
	{
		Send("Level.BuildObject");
		Send("Level.BuildObject");
		Transform level = GameObject.Find("Level").transform;
		Assert.Equal(1, level.childCount);
		Assert.Equal("Fasadec", level.GetChild(0).gameObject.name);
		ReverseTriggers();
		Send("Level.SetStat");
		GameObject[] stats = Named("Stat(Clone)");
		// There are two stats per trigger, 13 × 2 = 26. Pairs come out by trigger z even though
		// ReverseTriggers put child 0 at z 200: stats 0 and 1 sit at z 20 with y 4 and 6, and stat
		// 24 at z 200.
		Assert.Equal(26, stats.Length);
		Assert.Equal("34,75%", stats[0].GetComponent<TextMesh>().text);
		Assert.Equal(new Vector3(0.3f, 4, 20), stats[0].transform.position);
		Assert.Equal(0.5f, stats[0].transform.localScale.x);
		Assert.Equal("35%", stats[1].GetComponent<TextMesh>().text);
		Assert.Equal(new Vector3(0.3f, 6, 20), stats[1].transform.position);
		Assert.Equal(new Vector3(0.3f, 4, 200), stats[24].transform.position);
	}

	[Fact]
	public void HelpShowsTheLocalizedText()
	{
		string help = GameObject.Find("help").GetComponent<TextMesh>().text;
		Assert.StartsWith("Commands:", help);
	}

	[Fact]
	public void BannerLoaderRenamesThePictureAndAddsTheBanner()
	{
		GameObject picture = GameObject.Find("builbord-picture").transform.GetChild(0).gameObject;
		// The picture's name must parse as an integer from 0 to 9999.
		Assert.InRange(int.Parse(picture.name), 0, 9999);
		Assert.NotNull(picture.GetComponent<FullScreenBanner>());
	}

	[Fact]
	public void AnalyticsStartsWithItsProjectIdOnLoad()
	{
		string printed = Printed(() => { Program.BuildLoaderScene(); Program.Frames(1); });
		// Loading the loader scene and running one frame prints the analytics start line with this
		// project id.
		Assert.Contains("YOUR_UNITY_ANALYTICS_PROJECT_ID", printed);
	}
}
