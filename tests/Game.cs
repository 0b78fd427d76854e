using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the example's scenes through the engine stand-in's frames, as the example does.
public static class Game
{
	public static readonly string AdsFolder = Directory.CreateTempSubdirectory().FullName;

	/// <summary>
	/// Port 0 lets the system pick a free port, which is read back so that http_proxy points at it.
	/// </summary>
	static Game()
	{
		Scenes.Register();
		Directory.CreateDirectory(Path.Combine(AdsFolder, "templerun"));
		File.Copy(Path.Combine(AppContext.BaseDirectory, "popup.png"), Path.Combine(AdsFolder, "templerun", "popup.png"));
		int port = ((IPEndPoint)PopupServer.Start(AdsFolder, 0).LocalEndpoint).Port;
		Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + port);
	}

	// A fresh engine and fresh PlayerPrefs (or those of the file), then the scene loaded.
	public static void Start(int level, string prefsFile = null)
	{
		Host.Reset(prefsFile);
		// Statics of the game's scripts outlive Host.Reset, so each test sets them back here.
		timeSinceStart.SinceTime = 0;
		adsPopup.PopupActive = false;
		Application.LoadLevel(level);
		Host.Frame();
	}

	public static void Wait(float seconds)
	{
		// Thirty frames a game second at time scale 1, so Wait(0.5f) runs 15 frames.
		for (int i = 0; i < seconds * 30; i++) Host.Frame();
	}

	// Frames until the condition holds, in game seconds at most, or in real seconds where it waits for a server.
	public static bool Until(Func<bool> condition, float seconds, bool realTime = false)
	{
		Stopwatch clock = Stopwatch.StartNew();
		for (int i = 0; !condition(); i++)
		{
			// In real time it sleeps 5 ms a frame so the server's thread can answer.
			if (realTime ? clock.Elapsed.TotalSeconds > seconds : i > seconds * 30) return false;
			Host.Frame();
			if (realTime) Thread.Sleep(5);
		}
		return true;
	}

	public static bool Shows(string text) => Host.Calls.Any(c => c.text == text);

	public static T Find<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();

	public static csTempleRun Runner => Find<csTempleRun>("TheRunner");
	public static changeTiles Tiles => Find<changeTiles>("TheRunner");

	// Runs with hurdles on until an obstacle ends the run.
	public static void RunIntoObstacle()
	{
		Tiles.cheatButton = false;
		Tiles.hurdle = true;
		Tiles.hurdleTime = 1000;
		Assert.True(Until(() => Tiles.isDead, 120));
		Host.Frame();
	}
}
