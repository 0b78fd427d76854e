// The host's part: builds the objects that each scene of Unity's build list holds and hands the scripts their fields,
// as the editor's scenes would. Art and sounds are blank placeholders with names.
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Pairs each scene name with the builder that creates its objects;
	/// Application.LoadLevel(string) looks scenes up by these names.
	/// </summary>
	public static void Register()
	{
		Host.AddScene("mainMenu", MainMenu);
		Host.AddScene("gamePlay", GamePlay);
		Host.AddScene("missions", Missions);
		Host.AddScene("selectPlayer", SelectPlayer);
	}

	/// <summary>
	/// A blank 64 by 64 texture; only its name tells one placeholder from another.
	/// </summary>
	static Texture2D Tex(string name) => new Texture2D(64, 64, TextureFormat.ARGB32, false) { name = name };

	/// <summary>
	/// Clips are told apart only by name: AudioPlayer.playSound picks one by name, and the stub
	/// AudioSource prints that name when it plays.
	/// </summary>
	static AudioClip Clip(string name) => new AudioClip { name = name };

	/// <summary>
	/// The parent is set before the active state; objects made inactive here serve as prefabs that
	/// csTempleRun copies and then activates.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, bool active = true)
	{
		GameObject o = new GameObject(name);
		if (parent != null) o.transform.parent = parent.transform;
		o.SetActive(active);
		return o;
	}

	static void MainMenu()
	{
		GameObject audioPlayer = Obj("AudioPlayer");
		// The AudioSource comes first because AudioPlayer plays its clips through this object's
		// audio source.
		audioPlayer.AddComponent<AudioSource>();
		audioPlayer.AddComponent<AudioPlayer>().clips = new[] { Clip("button") };
		audioPlayer.AddComponent<MySingleton>();
		audioPlayer.AddComponent<timeSinceStart>();

		GameObject menu = Obj("Menu");
		mainMenu buttons = menu.AddComponent<mainMenu>();
		buttons.loadingTexture = Tex("loading");
		buttons.transparentTexture = Tex("transparent");
		changeMenu look = menu.AddComponent<changeMenu>();
		look.day = Obj("Day");
		look.night = Obj("Night");
		menu.AddComponent<adsPopup>().serverFolderName = "templerun";

		Obj("Temple").AddComponent<RotationObj>().speedirection = new Vector3(0, 1, 0);
		GameObject river = Obj("River");
		river.AddComponent<Renderer>();
		river.AddComponent<water>().speedDirection = new Vector2(0.01f, 0);
		GameObject torch = Obj("Torch");
		torch.AddComponent<Light>();
		lightGlowing glow = torch.AddComponent<lightGlowing>();
		glow.dumping = 2;
		glow.minIntencity = 0.5f;
		glow.maxIntencity = 2;
	}

	static void GamePlay()
	{
		GameObject camera = Obj("Main Camera");
		camera.AddComponent<Camera>();
		GameObject map = Obj("Map", camera);
		map.transform.localPosition = new Vector3(0, 0.85f, 1);
		GameObject[] markers = new GameObject[8];
		// Eight markers under the map, which follows the camera as its child.
		for (int i = 0; i < markers.Length; i++) markers[i] = Obj("Marker " + i, map);

		GameObject runner = Obj("TheRunner");
		// The runner's box is two units tall: with a gem one unit above a tile, the stub's overlap
		// test gives |dy| = 1 < (2 + 1) / 2 = 1.5, so the gem is touched once the runner is within
		// one unit of it along the way.
		runner.AddComponent<BoxCollider>().size = new Vector3(1, 2, 1);
		runner.AddComponent<AudioSource>().clip = Clip("achievement");
		csTempleRun run = runner.AddComponent<csTempleRun>();
		changeTiles tiles = runner.AddComponent<changeTiles>();
		runner.AddComponent<xpPoints>();
		runner.AddComponent<achievements>();
		runner.AddComponent<checkTrigger>().FogColor = new Color(0.1f, 0.1f, 0.15f);
		runner.AddComponent<playerChange>().Players = new[] { Obj("Player0", runner, false), Obj("Player1", runner, false), Obj("Player2", runner, false) };

		tiles.isGo = false;
		tiles.isgoTx = Tex("tapToStart");
		tiles.FogColor = new Color(0.6f, 0.7f, 0.8f);
		tiles.map = map;
		tiles.markers = markers;
		tiles.snow = Obj("Snow", null, false);
		tiles.rain = Obj("Rain");
		tiles.levs = Obj("Leaves");
		tiles.lighting = Obj("Lighting");
		tiles.lighting.AddComponent<Renderer>();
		lightingEffect flash = tiles.lighting.AddComponent<lightingEffect>();
		flash.start = true;
		flash.frames = new[] { Tex("flash0"), Tex("flash1"), Tex("dark") };
		flash.positions = new[] { new Vector3(-20, 30, 60), new Vector3(0, 30, 60), new Vector3(20, 30, 60), new Vector3(40, 30, 60) };
		flash.lighting = new[] { Clip("thunder1"), Clip("thunder2") };
		tiles.endgame = Obj("EndGame", null, false);
		tiles.gemsGUI = Counter("GemsGUI", CountingGUI.positions.Right_100, "gem");
		tiles.runGUI = Counter("RunGUI", CountingGUI.positions.TopRight, "run");

		// The ten kind names from changeTiles give each location ten prefabs in this order; the
		// run's tile fields below take the hill set by these indexes.
		string[] kinds = { tiles.T0, tiles.T1, tiles.T2, tiles.T3, tiles.T4, tiles.T5, tiles.T6, tiles.T7, tiles.T8, tiles.T9 };
		GameObject[] h = tiles.HillObjects = Location("Hills", kinds, false);
		tiles.GrassObjects = Location("Grass", kinds, false);
		tiles.SnowObjects = Location("Snow", kinds, false);
		tiles.MudObjects = Location("Mud", kinds, false);
		tiles.WoodenObjects = Location("Wood", kinds, false);
		tiles.CartoonObjects = Location("Cartoon", kinds, false);
		// Only the dungeon's tiles get trigger zones.
		tiles.DungeonObjects = Location("Dungeon", kinds, true);
		tiles.DungeonBObjects = Location("Dungeon B", kinds, false);

		// Plain and bridge fields share one hill prefab, so a bridge looks like ground; h[4] also
		// closes each bridge, and the scenery fields take h[6] to h[9].
		run.m_ITile = run.m_Bridge_ITile = h[0];
		run.m_ITile_ObstacleJump = run.m_Bridge_ITile_ObstacleJump = h[1];
		run.m_ITile_ObstacleDuck = run.m_Bridge_ITile_ObstacleDuck = h[2];
		run.m_ITileBrokenHalf = run.m_Bridge_ITileBrokenHalf = h[3];
		run.m_ITileBroken = run.m_Bridge_ITileBroken = run.m_Bridge2Stone_ITile = h[4];
		run.m_LTile = run.m_Bridge_LTile = h[5];
		run.m_Arch = h[6];
		run.m_Tree = h[7];
		run.m_Rock1 = run.m_Rock2 = run.m_Rock3 = run.m_Rock4 = h[8];
		run.m_Ruin1 = run.m_Ruin2 = run.m_Column = h[9];
	}

	// A location's tiles, inactive as prefabs: a gem on the plain tile, a trigger zone on each tile of the dungeon.
	static GameObject[] Location(string name, string[] kinds, bool dungeon)
	{
		GameObject[] prefabs = new GameObject[kinds.Length];
		for (int i = 0; i < kinds.Length; i++)
		{
			prefabs[i] = Obj(name + " " + kinds[i], null, false);
			// Only index 0, the plain tile that the hill set hands to m_ITile, carries a gem.
			if (i == 0)
			{
				GameObject gem = Obj("Gem", prefabs[i]);
				// The tag "coin" is what csTempleRun.OnTriggerEnter counts.
				gem.tag = "coin";
				gem.transform.localPosition = new Vector3(0, 1, 0);
				gem.AddComponent<csGold>();
				gem.AddComponent<BoxCollider>();
			}
			if (dungeon)
			{
				GameObject zone = Obj("Trigger", prefabs[i]);
				zone.tag = "triggers";
				zone.AddComponent<BoxCollider>().size = new Vector3(6, 6, 6);
			}
		}
		return prefabs;
	}

	static CountingGUI Counter(string name, CountingGUI.positions place, string texture)
	{
		CountingGUI counter = Obj(name).AddComponent<CountingGUI>();
		counter.Positions = place;
		// Two textures per counter, named with the suffixes 0 and 1, such as gem0 and gem1.
		counter.textures = new Texture[] { Tex(texture + "0"), Tex(texture + "1") };
		return counter;
	}

	static void Missions()
	{
		achievementsScene missions = Obj("Missions").AddComponent<achievementsScene>();
		// Two entries each: index 0 for a mission not done and 1 for one done, pairing grey with
		// green.
		missions.tickIcons = new Texture[] { Tex("notDone"), Tex("done") };
		missions.achStyles = new[] { new Color(0.6f, 0.6f, 0.6f), new Color(0.2f, 0.8f, 0.2f) };
		missions.back = Tex("back");
		missions.titleBg = Tex("titleBg");
	}

	static void SelectPlayer()
	{
		selectPlayer select = Obj("SelectPlayer").AddComponent<selectPlayer>();
		select.player1 = Obj("Player1");
		select.player2 = Obj("Player2");
	}
}
