// The start: registers the scenes, opens the splash as an Android device in landscape 1920x1080,
// then reads a player's commands from standard input (see README) until the input ends or the game quits.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// Register must run before LoadScene(0), because scene 0's builder only exists once
	/// Scenes.Register has passed it to Engine.
	/// </summary>
	public static void Main()
	{
		Scenes.Register();
		Engine.LoadScene(0);
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
		{
			// A split count of 2 keeps everything after the first word as one argument, so "click
			// Level 3" gives the command "click" and the argument "Level 3".
			var words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			string arg = words.Length > 1 ? words[1] : "";
			// Run returns false for an unknown command and for a click or drag that fails, and the
			// trimmed line is echoed after "?".
			if (!Run(words[0], arg)) Console.WriteLine("? " + line.Trim());
		}
	}

	/// <summary>
	/// InvariantCulture makes "0.5" parse the same on every locale; text that is not a number
	/// throws, and Main does not catch it.
	/// </summary>
	static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

	static bool Run(string command, string arg)
	{
		switch (command)
		{
			case "wait": Engine.RunFor(Number(arg)); return true;
			case "click": return Engine.Click(arg);
			case "key": Input.SetKey(arg, true); return true;
			case "release": Input.SetKey(arg, false); return true;
			case "touch": Input.SetTouch(Number(arg)); return true;
			case "lift": Input.SetTouch(null); return true;
			case "tilt": Input.acceleration = new Vector3(Number(arg), 0, 0); return true;
			case "drag":
				// The argument is cut at its last space so the object name may contain spaces:
				// "Level 3 -700" gives the name "Level 3" and the amount -700. An argument with no
				// space gives a cut of -1 and fails.
				int cut = arg.LastIndexOf(' ');
				return cut > 0 && Engine.Drag(arg.Substring(0, cut), Number(arg.Substring(cut + 1)));
			case "screen": Console.Write(Screen()); return true;
			default: return false;
		}
	}

	/// <summary>
	/// Lists the objects pre-order: a parent comes before its children, and the children come in
	/// index order.
	/// </summary>
	static IEnumerable<GameObject> DrawOrder(Transform t) => new[] { t.gameObject }.Concat(Enumerable.Range(0, t.childCount).Select(t.GetChild).SelectMany(DrawOrder));

	/// <summary>What the screen shows: texts, buttons and, in a level, the orange.</summary>
	public static string Screen()
	{
		var lines = new System.Text.StringBuilder($"screen: scene {Engine.SceneIndex}{(Time.timeScale == 0 ? " (paused)" : "")}\n");
		foreach (var o in Engine.Roots.SelectMany(DrawOrder).Where(o => o.activeInHierarchy && Engine.Shown(o)))
		{
			var button = o.GetComponent<Button>();
			var text = o.GetComponent<Text>();
			// A button shows the Text of its child label. The text branch below skips any Text
			// whose parent is a Button, so a label is not listed twice.
			if (button != null)
				lines.Append($"  button {o.name} \"{o.GetComponentInChildren<Text>()?.text}\" {o.GetComponent<Image>()?.color} {(button.enabled ? "enabled" : "disabled")}\n");
			else if (text != null && o.transform.parent?.GetComponent<Button>() == null)
				lines.Append($"  text {o.name} \"{text.text}\" {text.color}\n");
			else if (o.GetComponent<Image>() is Image image && image.enabled && image.color.a > 0)
				lines.Append($"  image {o.name} {image.color}\n");
		}
		var orange = GameObject.Find("Orange")?.GetComponent<Rigidbody>();
		// Scenes 4 and up are the levels.
		if (Engine.SceneIndex >= 4 && orange != null)
			lines.Append($"  orange at {orange.transform.position} speed {orange.velocity}\n");
		return lines.ToString();
	}
}
