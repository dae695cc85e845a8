/*
 * Plays the Monster Run scene: each test starts at the menu with chosen prefs, taps Play and
 * drives the run with taps, touches, key presses and waits. The asserts then read labels,
 * components, prefs and the Play Games records, checking the game scripts through the engine loop.
 * Player and Game are looked up afresh on each use, because every Begin rebuilds the scenes and
 * the player is a clone spawned during the run.
 */
using GooglePlayGames;
using UnityEngine;
using Xunit;

public class GameTests : SceneTest
{
	static Movement Player => Get<Movement>("Player");
	static GameController Game => Get<GameController>("GameController");

	[Fact]
	public void RunSpawnsTheSelectedCharacterAndShowsMetersAndStars()
	{
		// tap Play only requests the load; the game scene is built at the end of that frame,
		// before the wait starts.
		Begin("CharactersUsed=3", "tap Play", "wait 5");
		Assert.Equal("Character3(Clone)", Engine.Find("Player").name);
		Assert.Equal("35 METERS", Get<GUIText>("DistanceText").text);
		Assert.Equal("STARS X 0", Get<GUIText>("StarText").text);
		Assert.Equal(24 * Screen.height / 480, Get<GUIText>("StarText").fontSize);
		Assert.NotEqual(0, Get<Renderer>("Sky").material.mainTextureOffset.x);
	}

	[Fact]
	public void JumpAndDoubleJumpUntilLanding()
	{
		Begin("", "tap Play", "tap JumpButton");
		Assert.True(Player.jump);
		Assert.False(Player.doublejump);
		Run("tap JumpButton");
		Assert.True(Player.doublejump);
		// Read after the double jump, so an equal value shows that a third tap adds no force.
		var velocity = Get<Rigidbody2D>("Player").velocity.y;
		Run("tap JumpButton");
		Assert.Equal(velocity, Get<Rigidbody2D>("Player").velocity.y);
		Run("touch Player Ground");
		Assert.False(Player.jump || Player.doublejump);
	}

	[Fact]
	public void StarsArePickedUpAndAStarOnAnObstacleGoes()
	{
		Begin("", "tap Play", "touch Player Star", "touch Player BigStar");
		Assert.Equal(4, Player.Stars);
		Assert.False(Shown("Star") || Shown("BigStar"));
		Begin("", "tap Play", "touch Star Rock");
		Assert.False(Shown("Star"));
	}

	[Fact]
	public void ProbesMakeGroundPassThroughAndSolidAgain()
	{
		// Once ProbeUp has made Ground a trigger, Player touching it is a trigger contact rather
		// than a collision, so the jump is kept.
		Begin("", "tap Play", "touch ProbeUp Ground", "tap JumpButton", "touch Player Ground");
		Assert.True(Get<Collider2D>("Ground").isTrigger);
		Assert.True(Player.jump);
		Run("touch ProbeDown Ground");
		Assert.False(Get<Collider2D>("Ground").isTrigger);
	}

	[Fact]
	public void HitOrCleanerEndsTheRunAndTheCleanerRemovesWhatReachesIt()
	{
		Begin("", "tap Play", "touch Cleaner Block", "touch Cleaner Star");
		Assert.False(Shown("Chunk") || Shown("Block") || Shown("Star"));
		Run("touch Player Rock");
		Assert.True(Get<ScrollBg>("Sky").end);
		Assert.True(Get<Animator>("Player").GetBool("Dead"));
		Begin("", "tap Play", "touch Player Cleaner", "touch Cleaner Rock");
		Assert.True(Get<ScrollBg>("Sky").end);
		Assert.True(Shown("Player") && Shown("Rock"));
	}

	[Fact]
	public void EndOfRunKeepsHighscoreBanksStarsAndRestarts()
	{
		Begin("Stars=10", "tap Play", "wait 30", "touch Player Star", "touch Player Rock", "tap ExtraLife");
		Assert.False(Game.canreset);
		Assert.Equal((10, 0), (Pref("Stars"), Pref("exlifeact")));
		Run("wait 2.1");
		Assert.False(Shown("ExtraLife"));
		Assert.Equal("TOTAL STARS : 11", Get<GUIText>("TotalStars").text);
		Assert.Equal((210, 11), (Pref("Highscore"), Pref("Stars")));
		// SocialPlatform keeps no report while signed out, so this needs the run to have reported
		// through the Play Games instance while signed in.
		Assert.Equal(210, PlayGamesPlatform.Instance.scores["LEADERBOARD_ID"]);
		Assert.Equal(["ACHIEVEMENT_ID_4"], Achievements);
		Run("key R", "wait 1");
		Assert.Equal((7, 0), (Game.distance, Player.Stars));
		Assert.Equal(11, Pref("Stars"));
	}

	[Fact]
	public void ExtraLifeContinuesTheRunWithItsMetersAndStars()
	{
		Begin("Stars=10 Lifes=1", "tap Play", "wait 10", "touch Player Star", "touch Player Rock", "tap ExtraLife", "wait 1");
		Assert.Equal((0, 10), (Pref("Lifes"), Pref("Stars")));
		Assert.Equal((77, 1), (Game.distance, Player.Stars));
		Assert.False(Shown("Doubler"));
		Run("touch Player Star", "touch Player Rock");
		Assert.False(Shown("ExtraLife"));
		Assert.True(Game.canreset);
		Assert.Equal((12, 0, 0), (Pref("Stars"), Pref("exlifeact"), Pref("ScorePrev")));
	}

	[Fact]
	public void DoublerOfferDoublesStarPickups()
	{
		Begin("starsx2=1", "tap Play", "tap Doubler", "touch Player BigStar", "touch Player Star");
		Assert.Equal(0, Pref("starsx2"));
		Assert.Equal(8, Player.Stars);
		Run("wait 2");
		Assert.False(Shown("Doubler"));
	}

	[Fact]
	public void PauseAndResumeThenHomeDropsTheCheckpoint()
	{
		// A checkpoint in prefs starts the run at 50 meters; while paused, neither the jump tap
		// nor the second of frames jumps or moves the distance.
		Begin("exlifeact=1 ScorePrev=50 StarsPrev=2", "tap Play", "tap PauseButton", "tap JumpButton", "wait 1");
		Assert.True(Shown("PauseMenu"));
		Assert.False(Player.jump);
		Assert.Equal(50, Game.distance);
		Run("key Escape", "wait 1");
		Assert.False(Shown("PauseMenu"));
		// One second of running after resuming adds 7 meters.
		Assert.Equal(57, Game.distance);
		Run("tap PauseButton", "tap Home");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal((0, 0, 0), (Pref("exlifeact"), Pref("ScorePrev"), Pref("StarsPrev")));
		// Begin never resets the static Time.timeScale, so this also checks that no pause is left
		// on for later tests.
		Begin("", "tap Play", "touch Player Rock", "key Escape");
		Assert.False(Shown("PauseMenu"));
		Assert.Equal(1, Time.timeScale);
	}
}
