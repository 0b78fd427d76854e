using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// One test a job of shared/DESIGN.md, driven by clicks, keys, swipes and waits as a player would.
public class JobTests
{
	[Fact]
	public void MainMenuStartsAdsAndItsButtonsPlayShowAnAdAndQuit()
	{
		Game.Start(0);
		// The frame in Game.Start ends with the scene built and woken, but Start is sent only at
		// the beginning of a frame, so this extra frame runs the menu's Start, Update and OnGUI.
		Host.Frame();
		Assert.NotNull(GameObject.Find("Day"));
		Assert.Null(GameObject.Find("Night"));
		Assert.Contains("ad: banner YOUR_ADMOB_BANNER_AD_UNIT_ID", Host.Printed);
		Host.Click(300, 170);
		Assert.Contains("ad: interstitial shown", Host.Printed);

		Host.Key(KeyCode.Escape);
		Assert.Contains(Host.Calls, c => c.kind == "Window");
		// Host.Calls holds only the latest OnGUI pass, and the click is handled inside that pass,
		// so one more frame is needed before the window can be seen gone.
		Host.Click(500, 215);
		Host.Frame();
		Assert.DoesNotContain(Host.Calls, c => c.kind == "Window");
		Host.Key(KeyCode.Escape);
		Host.Click(200, 215);
		Assert.Contains("quit", Host.Printed);

		// The level switch runs at the end of the click's own frame, so loadedLevelName already
		// reads gamePlay while Host.Calls still holds the loading image drawn just before it.
		Host.Click(300, 120);
		Assert.Contains(Host.Calls, c => c.image?.name == "loading");
		Assert.Equal("gamePlay", Application.loadedLevelName);
		Assert.Contains("sound: button", Host.Printed);
	}

	[Fact]
	public void PlayerSelectSwitchesByKeySwipeAndArrowsAndStoresTheChoice()
	{
		Game.Start(3);
		Host.Frame();
		selectPlayer select = Game.Find<selectPlayer>("SelectPlayer");
		Host.Key(KeyCode.RightArrow);
		Assert.Equal(2, select.currentPlayer);
		// Swiping 200 pixels right to left steps back to player 1, and clicking the right arrow
		// steps forward again; three seconds let the slide finish, with the chosen player at x = 0
		// and the other 15 units to the left.
		Host.Swipe(-200, 0);
		Assert.Equal(1, select.currentPlayer);
		Host.Click(660, 190);
		Game.Wait(3);
		Assert.Equal(2, select.currentPlayer);
		Assert.InRange(select.player2.transform.position.x, -0.01f, 0);
		Assert.InRange(select.player1.transform.position.x, -15, -14.99f);

		Host.Click(400, 430);
		Assert.Equal(2, PlayerPrefs.GetInt("player"));
		Assert.Equal(1, PlayerPrefs.GetInt("menuN"));
		Assert.Equal("mainMenu", Application.loadedLevelName);

		// A new start from player select has fresh prefs, and Escape there also sets menuN to 1
		// and leaves for the main menu.
		Game.Start(3);
		Host.Key(KeyCode.Escape);
		Assert.Equal(1, PlayerPrefs.GetInt("menuN"));
		Assert.Equal("mainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void TheChosenPlayerRuns()
	{
		Game.Start(1);
		Host.Frame();
		Assert.NotNull(GameObject.Find("Player2"));
		Assert.Null(GameObject.Find("Player1"));

		// Confirming without moving stores player 1, because the select scene starts on 1
		// (RightArrow went from 1 to 2 above); with no stored choice, the run showed Player2.
		Game.Start(3);
		Host.Click(400, 430);
		Host.Click(300, 120);
		Host.Frame();
		Assert.NotNull(GameObject.Find("Player1"));
		Assert.Null(GameObject.Find("Player2"));
	}

	[Fact]
	public void TheRunStartsOnTapCountsMetresAndGemsJumpsAndSlides()
	{
		Game.Start(1);
		Game.Wait(1);
		float before = Game.Runner.m_distanceRun;
		Game.Wait(1);
		Assert.True(Game.Shows("Tap To Start"));
		Assert.Equal(before, Game.Runner.m_distanceRun);

		// After the tap, three seconds of frames give 30 to 31 metres, about ten a second.
		Host.Click(400, 240);
		Game.Wait(3);
		csTempleRun run = Game.Runner;
		Assert.InRange(run.m_distanceRun, 30, 31);
		Assert.InRange(run.m_coinsCollected, 2, 3);
		Assert.True(Game.Shows(run.m_distanceRun.ToString()) && Game.Shows(run.m_coinsCollected.ToString()));

		Host.Key(KeyCode.UpArrow);
		Game.Wait(1);
		// Swipe takes dy in screen pixels downward, but touches count upward: Swipe(0, -200) moves
		// the touch from y = height/2 to height/2 + 200, an upward swipe, which jumps; Swipe(0,
		// 200) slides.
		Host.Swipe(0, -200);
		Game.Wait(1);
		Host.Swipe(0, 200);
		Assert.Equal(2, run.jumping);
		Assert.Equal(1, run.sliding);
		Assert.Equal(2, PlayerPrefs.GetInt("jumping"));
	}

	[Fact]
	public void LocationsFollowEachOtherWithTheirTilesCellsAndWeather()
	{
		Game.Start(1);
		changeTiles tiles = Game.Tiles;
		tiles.objectsTime = 2;
		tiles.dungeonTime = 1;
		tiles.cheatButton = true;
		tiles.isGo = true;
		var seen = new List<string>();
		for (int i = 0; i < 30 * 22; i++)
		{
			Host.Frame();
			// Each entry records the tile name, the cell count and the names of the active weather
			// objects; only changes are kept, so each entry marks one stretch of the route.
			string weather = string.Join(" ", new[] { tiles.snow, tiles.rain, tiles.levs, tiles.lighting }.Where(o => o.active).Select(o => o.name));
			string now = Game.Runner.m_ITile.name + " " + Game.Runner.m_maxCells + ": " + weather;
			if (seen.LastOrDefault() != now) seen.Add(now);
		}
		Assert.Equal(new[]
		{
			"Hills I-Tile 5: Rain Lighting", "Dungeon I-Tile 3: ", "Snow I-Tile 5: Snow", "Dungeon I-Tile 3: ",
			"Grass I-Tile 5: Rain Lighting", "Dungeon I-Tile 3: ", "Mud I-Tile 5: Leaves", "Dungeon I-Tile 3: ",
			"Wood I-Tile 5: Leaves", "Dungeon I-Tile 3: ", "Cartoon I-Tile 5: Rain Lighting", "Dungeon I-Tile 3: ",
			"Dungeon B I-Tile 5: ", "Dungeon I-Tile 3: ", "Hills I-Tile 5: Leaves",
		}, seen);
		Game.Wait(1);
		Assert.NotNull(GameObject.Find("Hills I-Tile(Clone)"));
	}

	[Fact]
	public void ATriggerZoneAutoRunsSetsTheFogAndShowsTheMapUntilTheDungeonEnds()
	{
		Game.Start(1);
		changeTiles tiles = Game.Tiles;
		tiles.objectsTime = 1;
		tiles.cheatButton = true;
		tiles.isGo = true;
		// With objectsTime 1, the first trigger zone comes within ten seconds; entering it turns
		// on auto-run and gives fog and camera background checkTrigger's colour.
		Assert.True(Game.Until(() => Game.Runner.playerAutoRun, 10));
		Color fog = Game.Find<checkTrigger>("TheRunner").FogColor;
		Assert.Equal(fog, RenderSettings.fogColor);
		Assert.Equal(fog, Game.Find<Camera>("Main Camera").backgroundColor);
		Host.Frame();
		Assert.True(tiles.map.active && tiles.markers[1].active && !tiles.markers[2].active);
		Assert.True(Game.Until(() => !Game.Runner.playerAutoRun, 1));

		Assert.True(Game.Until(() => !tiles.dungeonTimeStart, 14));
		Assert.Equal(tiles.FogColor, RenderSettings.fogColor);
		Assert.True(Game.Until(() => !tiles.map.activeInHierarchy, 15));
	}

	[Fact]
	public void EscapePausesWithAnAdAndResumeRestartAndMainMenuWork()
	{
		Game.Start(0);
		Host.Click(300, 120);
		Host.Click(400, 240);
		Host.Key(KeyCode.Escape);
		Assert.True(Game.Shows("Game Paused"));
		Assert.Single(Host.Printed, "ad: interstitial shown");
		float metres = Game.Runner.m_distanceRun;
		// A second of frames while paused adds no distance.
		Game.Wait(1);
		Assert.Equal(metres, Game.Runner.m_distanceRun);

		Host.Click(400, 165);
		Host.Frame();
		Assert.True(Game.Shows("Tap To Start"));
		Host.Click(400, 240);
		Game.Wait(1);
		Assert.True(Game.Runner.m_distanceRun > metres);

		Host.Key(KeyCode.Escape);
		Host.Click(400, 225);
		Host.Frame();
		Assert.True(Game.Runner.m_distanceRun < 1);
		Host.Key(KeyCode.Escape);
		Host.Click(400, 285);
		Assert.Equal("mainMenu", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("menuN"));
	}

	[Fact]
	public void GameOverShowsXpDistanceGemsAndBestsAndRestartsOrGoesToPlayerSelect()
	{
		Game.Start(1);
		Game.Tiles.isGo = true;
		Game.Wait(8);
		Game.RunIntoObstacle();
		csTempleRun run = Game.Runner;
		int best = run.m_distanceRunBest, gems = run.m_coinsCollected;
		Assert.Equal((int)run.m_distanceRun, best);
		Assert.True(GameObject.Find("EndGame") != null && GameObject.Find("Hills I-Tile(Clone)") == null);
		Game.Wait(3);
		// At level 1, XP is distance × 5 as a share of 4000: 80 m gives 80 × 5 × 100 / 4000 = 10,
		// shown as "XP Points: 10%".
		int xp = Mathf.RoundToInt(run.m_distanceRun * 5 * 100 / 4000);
		foreach (string shown in new[] { "XP Level: 1", "XP Points: " + xp + "%", "Distance:", best.ToString(), gems.ToString(), "Total Gems:" })
			Assert.True(Game.Shows(shown), shown);
		Assert.Equal(best, PlayerPrefs.GetInt("bestDistance"));
		Assert.InRange(PlayerPrefs.GetInt("hScore"), best * 3, best * 3 + 2);

		// After a restart, 99.5 stored points make the next run's XP overflow into level 2.
		Host.Click(250, 310);
		PlayerPrefs.SetFloat("xpPoints", 99.5f);
		Game.Tiles.isGo = true;
		Game.RunIntoObstacle();
		Assert.Equal(gems + Game.Runner.m_coinsCollected, PlayerPrefs.GetInt("coins"));
		Assert.Equal(System.Math.Max(best, Game.Runner.m_distanceRunBest), PlayerPrefs.GetInt("bestDistance"));
		Assert.Equal(2, PlayerPrefs.GetInt("xpLevel"));
		Host.Click(550, 310);
		Assert.Equal("selectPlayer", Application.loadedLevelName);
		Assert.Equal(0, PlayerPrefs.GetFloat("xpPoints"));
	}

	[Fact]
	public void AnAchievementIsStoredAndShownOnceForTenSecondsWithASound()
	{
		Game.Start(1);
		Host.Frame();
		Assert.Equal("true", PlayerPrefs.GetString("ach0"));
		Assert.Equal("false", PlayerPrefs.GetString("ach1"));
		Assert.True(Game.Shows("First Time Play"));
		// The banner stays for ten game seconds: it is present at 9.9 s and gone at 10.1 s.
		Host.Click(400, 240);
		Game.Wait(9.9f);
		Assert.True(Game.Shows("First Time Play"));
		Game.Wait(0.2f);
		Assert.False(Game.Shows("First Time Play"));

		Application.LoadLevel(1);
		Game.Wait(1);
		Assert.False(Game.Shows("First Time Play"));
		Assert.Single(Host.Printed, "sound: achievement");

		// ach13 is not met by the high score alone; it turns true only once coins also reach 1000.
		PlayerPrefs.SetInt("hScore", 25000);
		Host.Frame();
		Assert.Equal("false", PlayerPrefs.GetString("ach13"));
		PlayerPrefs.SetInt("coins", 1000);
		Host.Frame();
		Assert.Equal("true", PlayerPrefs.GetString("ach13"));
	}

	[Fact]
	public void MissionsShowDoneTicksScrollAndEscapeGoesBackToTheNightMenu()
	{
		Game.Start(1);
		Host.Frame();
		Application.LoadLevel(2);
		// LoadLevel called outside a frame builds the scene at the end of the next frame, so the
		// second frame is the one that runs Start and draws the mission list.
		Host.Frame();
		Host.Frame();
		GuiCall[] ticks = Host.Calls.Where(c => c.kind == "DrawTexture").Skip(1).ToArray();
		Assert.Equal(new[] { "done", "notDone" }, ticks.Take(2).Select(c => c.image.name));
		Assert.Equal(16, ticks.Length);

		Host.Swipe(0, -200);
		// An upward swipe of 200 pixels scrolls the list up by the same amount, within 3 pixels.
		Assert.Equal(ticks[0].rect.y - 200, Host.Calls.Where(c => c.kind == "DrawTexture").ElementAt(1).rect.y, 3);
		Host.Key(KeyCode.Escape);
		Host.Frame();
		Assert.Equal("mainMenu", Application.loadedLevelName);
		Assert.NotNull(GameObject.Find("Night"));
		Assert.Null(GameObject.Find("Day"));
	}

	[Fact]
	public void OneAudioPlayerLivesAcrossScenesAndPlaysNamedSounds()
	{
		Game.Start(0);
		Host.Frame();
		GameObject player = GameObject.Find("AudioPlayer");
		Host.Click(300, 215);
		Assert.Equal("missions", Application.loadedLevelName);
		Host.Key(KeyCode.Escape);
		Host.Frame();
		// The AudioPlayer outlives both loads because EndOfFrame kills only objects whose root is
		// not kept, and the new Menu points at that same object.
		Assert.Same(player, GameObject.Find("AudioPlayer"));
		Assert.Same(player, Game.Find<mainMenu>("Menu").player.gameObject);
		Host.Click(300, 120);
		Assert.Equal(2, Host.Printed.Count(l => l == "sound: button"));
	}

	[Fact]
	public void SceneEffectsSpinFlowPulseFlashAndKeepTime()
	{
		Game.Start(0);
		var glow = new List<float>();
		for (int i = 0; i < 150; i++)
		{
			Host.Frame();
			glow.Add(Game.Find<Light>("Torch").intensity);
		}
		Assert.True(glow.Max() > 1.7f && glow.Last() < glow.Max());
		// At timeScale 1, 150 frames of 1/30 s make 5 game seconds: the temple turns 150 degrees
		// (30 a second) and the river texture moves 1.5 (0.3 a second).
		Assert.Equal(150, GameObject.Find("Temple").transform.eulerAngles.y, 2);
		Assert.Equal(1.5f, Game.Find<Renderer>("River").material.mainTextureOffset.x, 2);
		Assert.Equal(Time.time, timeSinceStart.SinceTime);

		Game.Start(1);
		Game.Tiles.isGo = true;
		Game.Wait(4);
		Assert.NotEqual(0, GameObject.Find("Gem").transform.eulerAngles.y);
		Assert.Equal(2, Host.Printed.Count(l => l.StartsWith("sound: thunder")));
	}
}
