// The start: plays the engine's part. Registers the scenes, loads "Boot", then runs the commands typed on standard input.
using System;
using System.Globalization;
using UnityEngine;

static public class Program {
	static public void Main() {
		Scenes.Register();
		Player.Load("Boot");
		string line;
		while((line = Console.ReadLine()) != null)
			Run(line);
	}

	/// <summary>
	/// Runs one command: wait S, drag DX, tap HANDLER, background or show.
	/// </summary>
	static public void Run(string command) {
		string[] words = command.Trim().Split(' ');
		switch(words[0]) {
			case "wait":
				for(int i = (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) * 30f); i > 0; i--)
					Player.Frame();
				break;
			case "drag":
				Player.Touch(float.Parse(words[1], CultureInfo.InvariantCulture));
				Player.Frame();
				break;
			case "tap":
				if(Player.Tap(words[1]) == 0)
					Console.WriteLine("No button on the screen calls " + words[1]);
				Player.Frame();
				break;
			case "background":
				Player.Pause(true);
				Player.Pause(false);
				Player.Frame();
				break;
			case "show":
				foreach(GameObject root in Player.roots)
					Show(root.transform, "");
				break;
			default:
				Console.WriteLine("Commands: wait S, drag DX, tap HANDLER, background, show");
				break;
		}
	}

	/// <summary>
	/// Prints an active object with its position, the text of its label or the name of its sprite,
	/// then its children indented.
	/// </summary>
	static void Show(Transform transform, string indent) {
		if(!transform.gameObject.activeSelf)
			return;
		string line = indent + transform.gameObject.name + " " + transform.position;
		UILabel label = transform.GetComponent<UILabel>();
		UISprite sprite = transform.GetComponent<UISprite>();
		if(label != null && label.enabled)
			line += " \"" + label.text + "\"";
		if(sprite != null && sprite.enabled)
			line += " [" + sprite.spriteName + "]";
		Console.WriteLine(line);
		for(int i = 0; i < transform.childCount; i++)
			Show(transform.GetChild(i), indent + "  ");
	}
}
