/*
 * Drives the menu scene: sign-in, the leaderboard and achievement views, the info and credits
 * panels, the shop tabs, buying characters and items with stars, Play and Escape. Each test
 * rebuilds the scene through Begin with its own prefs. It then checks what is shown, what the
 * prefs hold and which achievements reached the Play Games instance.
 */
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
	[Fact]
	public void LoginSignsInAtStartAndTapsSignOutAndIn()
	{
		Begin("");
		Assert.Equal("SignOut", Get<SpriteRenderer>("Login").sprite.name);
		Run("tap Login");
		Assert.Equal("SignIn", Get<SpriteRenderer>("Login").sprite.name);
		Assert.False(Social.localUser.authenticated);
		Run("tap Login");
		Assert.Equal("SignOut", Get<SpriteRenderer>("Login").sprite.name);
		Assert.True(Social.localUser.authenticated);
	}

	[Fact]
	public void LeaderboardsAndAchievementsShowWhatWasReported()
	{
		Begin("");
		// These go to Social.Active and are kept only if the menu signed the user in at Start.
		Social.ReportScore(42, "LEADERBOARD_ID", success => { });
		Social.ReportProgress("ACHIEVEMENT_ID_4", 100, success => { });
		// Debug.Log writes to Console, so output is captured here and restored before the asserts.
		var console = Console.Out;
		var output = new StringWriter();
		Console.SetOut(output);
		Run("tap Leaderboards", "tap Achievements");
		Console.SetOut(console);
		// string.Join prints each KeyValuePair as [key, value].
		Assert.Contains("[LEADERBOARD_ID, 42]", output.ToString());
		Assert.Contains("[ACHIEVEMENT_ID_4, 100]", output.ToString());
	}

	[Fact]
	public void InfoMenuOpensShowsCreditsAndCloses()
	{
		Begin("", "tap Options");
		Assert.True(Shown("InfoPanel"));
		Assert.False(Shown("Play") || Shown("Shop") || Shown("Login"));
		Run("tap Credits");
		Assert.True(Shown("CreditsPanel"));
		Assert.False(Shown("InfoPanel"));
		Run("tap Options", "tap Options", "tap Close");
		Assert.False(Shown("InfoPanel"));
		Assert.True(Shown("Play") && Shown("Shop") && Shown("Login"));
		Run("tap Options", "tap Options", "key Escape");
		Assert.False(Shown("InfoPanel"));
		Assert.True(Shown("Play"));
		Assert.False(Engine.quit);
	}

	[Fact]
	public void ShopTabsShowOnePanel()
	{
		Begin("", "tap Shop");
		Assert.True(Shown("ShopPanel") && Shown("CharactersPanel"));
		Assert.False(Shown("MainPanel") || Shown("ItemsPanel"));
		Run("tap ItemsTab");
		Assert.True(Shown("ItemsPanel"));
		Assert.False(Shown("CharactersPanel"));
		Run("tap Back");
		Assert.True(Shown("MainPanel"));
		Assert.False(Shown("ShopPanel"));
	}

	[Fact]
	public void CharacterShopMarksSelectsAndBuys()
	{
		Begin("Stars=30 CharactersUsed=3", "tap Shop");
		Assert.Equal(" X 30", Get<GUIText>("StarsText").text);
		// Find returns the first active Used, so this also shows that the other tiles' Used labels
		// are hidden.
		Assert.Equal("Character3", Engine.Find("Used").transform.parent.gameObject.name);
		var locked = Get<CharactersMenu>("Character5");
		Assert.Equal(0.2f, Get<SpriteRenderer>("Character5").color.r);
		Assert.Equal("125", locked.buy.GetComponent<GUIText>().text);

		Run("tap Character2");
		Assert.Equal(30, Pref("Stars"));
		Assert.Equal("3", PlayerPrefs.GetString("CharactersUsed"));
		Assert.False(Get<CharactersMenu>("Character2").unlocked);
		Assert.Empty(Achievements);

		Run("tap Character1");
		// Character1 cost 30 - 5 = 25 stars.
		Assert.Equal(5, Pref("Stars"));
		Assert.Equal("1", PlayerPrefs.GetString("CharactersUsed"));
		Assert.True(Get<CharactersMenu>("Character1").unlocked);
		Assert.Equal(["ACHIEVEMENT_ID_1"], Achievements);

		Run("tap Character0");
		Assert.Equal("0", PlayerPrefs.GetString("CharactersUsed"));
		Assert.Equal(5, Pref("Stars"));
	}

	[Theory]
	[InlineData(4, new[] { "ACHIEVEMENT_ID_1" })]
	[InlineData(5, new[] { "ACHIEVEMENT_ID_1", "ACHIEVEMENT_ID_2" })]
	[InlineData(9, new[] { "ACHIEVEMENT_ID_1", "ACHIEVEMENT_ID_2" })]
	[InlineData(10, new[] { "ACHIEVEMENT_ID_1", "ACHIEVEMENT_ID_2", "ACHIEVEMENT_ID_3" })]
	public void UnlockedCountsReportAchievements(int unlocked, string[] reported)
	{
		// unlocked 2 gives X0-1-0X1-1-20X2-0-40 and so on up to X9-0-180: one entry per character,
		// with 1 marking the first unlocked ones.
		var record = string.Concat(Enumerable.Range(0, 10).Select(i => $"X{i}-{(i < unlocked ? 1 : 0)}-{i * 20}"));
		Begin("Characters=" + record, "tap Shop");
		// Sorted, because the dictionary's key order is not part of its contract.
		Assert.Equal(reported, Achievements.Order());
	}

	[Fact]
	public void ItemShopBuysWithStars()
	{
		Begin("Stars=50", "tap Shop", "tap ItemsTab", "tap Life", "tap Doubler");
		// 50 - 30 - 20 = 0 stars left.
		Assert.Equal((1, 1, 0), (Pref("Lifes"), Pref("starsx2"), Pref("Stars")));
		Assert.Equal("x 1", Get<GUIText>("Life").text);
		Assert.Equal(" X 0", Get<GUIText>("StarsText").text);
		// With 0 stars a second Life buys nothing.
		Run("tap Life");
		Assert.Equal((1, 0), (Pref("Lifes"), Pref("Stars")));
	}

	[Fact]
	public void PlayLoadsTheGameAndEscapeQuits()
	{
		Begin("", "key Escape");
		Assert.True(Engine.quit);
		// Begin reruns Program.Start, which clears the quit flag set just before.
		Begin("", "tap Play");
		Assert.Equal(1, Application.loadedLevel);
	}
}
