/*
 * Checks the menu's popup ad, which PopupServer serves over HTTP from Game.AdsFolder. Serve writes
 * popup.txt as five lines, in the order used here: active flag, ad id, image file, target, and
 * internal or external. The server answers on its own thread, so StartMenuWithPopup waits up to
 * five seconds of real time for the 320×200 image to be drawn.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The popup ad from the popup-server stand-in, which the http_proxy setting of Game points the game's requests at.
public class PopupTests
{
	static void Serve(string popup) => File.WriteAllText(Path.Combine(Game.AdsFolder, "templerun", "popup.txt"), popup);

	static bool PopupShown => Host.Calls.Any(c => c.image?.width == 320 && c.image.height == 200);

	static void StartMenuWithPopup(string prefsFile = null)
	{
		Game.Start(0, prefsFile);
		Assert.True(Game.Until(() => PopupShown, 5, true));
	}

	[Fact]
	public void AnInternalPopupOpensTheMarketOnAClickAndIsNotShownAgain()
	{
		Serve("true\n7\npopup.png\ncom.example.runner\ninternal\n");
		string prefs = Path.GetTempFileName();
		StartMenuWithPopup(prefs);
		Assert.Contains(Host.Calls, c => c.kind == "Window");
		Host.Click(400, 120);
		Assert.Contains("open url: market://details?id=com.example.runner", Host.Printed);
		Assert.Equal("mainMenu", Application.loadedLevelName);
		Assert.Equal(7, PlayerPrefs.GetInt("adID"));

		// A restart with the same prefs file keeps the stored adID 7, and the popup stays hidden
		// through a second of real time.
		Game.Start(0, prefs);
		Game.Until(() => false, 1, true);
		Assert.False(PopupShown);
	}

	[Fact]
	public void AnExternalPopupOpensOnlyAWebAddress()
	{
		Serve("true\n8\npopup.png\nhttps://www.example.com/runner\nexternal\n");
		StartMenuWithPopup();
		Host.Click(400, 240);
		Assert.Contains("open url: https://www.example.com/runner", Host.Printed);

		// An external target that is not a web address opens nothing, but the click still closes
		// the popup.
		Serve("true\n9\npopup.png\nmarket://details?id=com.example.runner\nexternal\n");
		StartMenuWithPopup();
		Host.Click(400, 240);
		Host.Frame();
		Assert.False(PopupShown);
		Assert.DoesNotContain(Host.Printed, l => l.StartsWith("open url"));
	}

	[Fact]
	public void TheCloseButtonOrEscapeDismissesThePopupForGood()
	{
		Serve("true\n10\npopup.png\ncom.example.runner\ninternal\n");
		StartMenuWithPopup();
		// The close button at (640, 95) also stores the ad id and plays the button sound.
		Host.Click(640, 95);
		Host.Frame();
		Assert.False(PopupShown);
		Assert.Equal(10, PlayerPrefs.GetInt("adID"));
		Assert.Contains("sound: button", Host.Printed);
		Assert.DoesNotContain(Host.Printed, l => l.StartsWith("open url"));

		Serve("true\n11\npopup.png\ncom.example.runner\ninternal\n");
		StartMenuWithPopup();
		Host.Key(KeyCode.Escape);
		Assert.False(PopupShown);
		Assert.Equal(11, PlayerPrefs.GetInt("adID"));
	}

	[Fact]
	public void WithoutAPopupFileOrWithAnInactiveOneTheMenuRunsOn()
	{
		File.Delete(Path.Combine(Game.AdsFolder, "templerun", "popup.txt"));
		Game.Start(0);
		Assert.True(Game.Until(() => Host.Printed.Contains("URL Not Found \nPossibly No Internet Connectivity!"), 5, true));

		Serve("false\n12\npopup.png\ncom.example.runner\ninternal\n");
		Game.Start(0);
		Game.Until(() => false, 1, true);
		Assert.False(PopupShown);
		Host.Click(300, 120);
		Assert.Equal("gamePlay", Application.loadedLevelName);
	}
}
