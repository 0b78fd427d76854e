// The host's part: loads scene 0 and turns typed commands into frames (in real time) and input, until quit or the end of the input.
// With a folder and a port as arguments it also serves the popup ads from that folder (see README).
using System;
using System.Globalization;
using System.Threading;
using UnityEngine;

Scenes.Register();
Host.Reset("PlayerPrefs.txt");
if (args.Length == 2) PopupServer.Start(args[0], int.Parse(args[1]));
Application.LoadLevel(0);
Host.Frame();

for (string line; (line = Console.ReadLine()) != null && line.Trim() != "quit";)
{
	string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	float Number(int i) => float.Parse(word[i], CultureInfo.InvariantCulture);
	switch (word.Length > 0 ? word[0] : "")
	{
		case "wait":
			for (int i = 0; i < Math.Round(Number(1) * 30); i++)
			{
				Host.Frame();
				Thread.Sleep(1000 / 30);
			}
			break;
		case "key": Host.Key(Enum.Parse<KeyCode>(word[1])); break;
		case "click": Host.Click(Number(1), Number(2)); break;
		case "swipe": Host.Swipe(Number(1), Number(2)); break;
		case "show":
			Console.WriteLine("scene: " + Application.loadedLevelName);
			foreach (GuiCall call in Host.Calls) Console.WriteLine(call);
			break;
		default: Console.WriteLine("commands: wait S, key NAME, click X Y, swipe DX DY, show, quit"); break;
	}
}
