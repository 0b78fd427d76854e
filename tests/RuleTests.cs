/*
 * Pins down the rules that the job tests build on: an obstacle is cleared by a jump, XP fills one
 * level and then counts against a larger need, and the map's seven dungeon markers are shown in
 * turn. Each test sets changeTiles' public fields to shorten or steer the run, then reads the
 * outcome from the runner, changeTiles or PlayerPrefs.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The rules that the jobs rest on: obstacles, XP levels and the map's markers.
public class RuleTests
{
	[Fact]
	public void AnObstacleMetInAJumpIsClearedAndOneMetWithoutEndsTheRun()
	{
		Game.Start(1);
		changeTiles tiles = Game.Tiles;
		csTempleRun run = Game.Runner;
		tiles.isGo = true;
		tiles.cheatButton = true;
		tiles.hurdle = true;
		tiles.hurdleTime = 1000;
		tiles.objectsTime = 1000;
		string halfBroken = run.m_ITileBrokenHalf.name + "(Clone)";
		bool Near() => GameObject.Find(halfBroken) is GameObject o && Distance(o.transform.position - run.transform.position) < 3;

		// The cheat carries the runner up to the half-broken tile; with the cheat off, a jump
		// there keeps the run alive, while running on without a jump ends it.
		Assert.True(Game.Until(Near, 120));
		tiles.cheatButton = false;
		Host.Key(KeyCode.UpArrow);
		Game.Wait(0.5f);
		Assert.False(tiles.isDead);

		tiles.cheatButton = true;
		Game.Wait(1.2f);
		Assert.True(Game.Until(Near, 120));
		tiles.cheatButton = false;
		Game.Wait(0.5f);
		Assert.True(tiles.isDead);
	}

	static float Distance(Vector3 d) => (float)System.Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);

	[Fact]
	public void XpFillsUpToTheNextLevelThenCountsAgainstItsLargerNeed()
	{
		Game.Start(1);
		PlayerPrefs.SetInt("xpLevel", 1);
		PlayerPrefs.SetFloat("xpPoints", 90);
		Game.Tiles.isGo = true;
		Game.Tiles.cheatButton = true;
		Game.Wait(9);
		Game.RunIntoObstacle();
		Assert.Equal(2, PlayerPrefs.GetInt("xpLevel"));
		// The 90 points plus this run's XP pass level 1's need, so the level becomes 2 and the
		// points stop at 100 instead of carrying over.
		Assert.Equal(100, PlayerPrefs.GetFloat("xpPoints"));
		Game.Wait(4);
		Assert.True(Game.Shows("XP Points: 100%"));

		Host.Click(250, 310);
		Assert.Equal(0, PlayerPrefs.GetFloat("xpPoints"));
		Game.Tiles.isGo = true;
		Game.RunIntoObstacle();
		Assert.Equal(2, PlayerPrefs.GetInt("xpLevel"));
		// At level 2 the need is 6000: a 120 m run gives 120 × 5 × 100 / 6000 = 10 points.
		Assert.Equal(Game.Runner.m_distanceRun * 5 * 100 / 6000, PlayerPrefs.GetFloat("xpPoints"), 3);
	}

	[Fact]
	public void EachDungeonsZoneShowsTheNextMarkerFromOneToSevenThenOneAgain()
	{
		Game.Start(1);
		changeTiles tiles = Game.Tiles;
		tiles.objectsTime = 3;
		tiles.cheatButton = true;
		tiles.isGo = true;
		var shown = new List<int>();
		for (int i = 0; i < 30 * 140; i++)
		{
			Host.Frame();
			int marker = Enumerable.Range(1, 7).FirstOrDefault(m => tiles.markers[m].active);
			if (marker > 0 && shown.LastOrDefault() != marker) shown.Add(marker);
		}
		// After marker 7, the next dungeon shows marker 1 again.
		Assert.Equal(new[] { 1, 2, 3, 4, 5, 6, 7, 1 }, shown.Take(8));
	}
}
