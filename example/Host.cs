// The host's part: starts a program's scenes and turns each typed command into input, a frame or
// a look at the screen.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Host
{
	/// <summary>Starts `ball` or `meter` with its PlayerPrefs in dataPath, at the splash.</summary>
	public static void Start(string program, string dataPath)
	{
		// The engine is reset with the data path first, then this program's scenes are registered,
		// then scene 0 is loaded.
		Engine.Reset(dataPath);
		Scenes.Register(program);
		Engine.LoadScene(0);
	}

	/// <summary>
	/// Only an active object whose name matches exactly counts; callers treat a null result as a
	/// command to ignore or report.
	/// </summary>
	static GameObject Find(string name) => Engine.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

	/// <summary>
	/// The invariant culture makes "0.3" parse with a dot on any machine locale.
	/// </summary>
	static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

	/// <summary>Runs one command line; input commands are followed by one frame.</summary>
	public static void Execute(string line)
	{
		// Repeated spaces are dropped, and a blank line returns before any frame runs; a command
		// missing its arguments throws on the index.
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		switch (w[0]) {
		// Wait runs the engine for the given seconds itself, so wait and show return without the
		// extra frame at the end.
		case "wait":
			Engine.Run(Number(w[1]));
			return;
		case "show":
			Show();
			return;
		case "down":
		case "move":
		case "up":
			// All three commands move the pointer, but only down and up reach the game scene. They
			// do so only when a scene exists and no play blocker is active, so an open panel
			// swallows a swipe while the frame still runs.
			Input.mousePosition = new Vector3(Number(w[1]), Number(w[2]), 0);
			if (GameScene.instance != null && !Scenes.PlayBlockers.Any(p => p.activeInHierarchy)) {
				if (w[0] == "down") GameScene.instance.PlayDown();
				if (w[0] == "up") GameScene.instance.PlayUp();
			}
			break;
		case "press":
		case "release":
			ZButton button = Engine.Objects.Select(o => o.GetComponent<ZButton>()).FirstOrDefault(b => b != null && b.name == w[1] && b.gameObject.activeInHierarchy);
			if (button == null) Console.WriteLine("(no button " + w[1] + ")");
			else if (w[0] == "press") button.OnPointerDown(new PointerEventData());
			else button.OnPointerUp(new PointerEventData());
			break;
		case "click":
			GameObject target = Find(w[1]);
			// The click is reported as ignored when the object is missing, has no Button, or the
			// Button refuses the tap.
			if (target == null || target.GetComponent<Button>() == null || !target.GetComponent<Button>().Click())
				Console.WriteLine("(" + w[1] + " ignored)");
			break;
		case "key":
			Engine.PressKey(Enum.Parse<KeyCode>(w[1]));
			break;
		case "hit":
			if (!Engine.Contact(Find(w[1]), Find(w[2]))) Console.WriteLine("(no contact)");
			break;
		case "answer":
			if (MobileNativeDialog.Open == null) Console.WriteLine("(no dialog)");
			else MobileNativeDialog.Open.Answer(Enum.Parse<MNDialogResult>(w[1]));
			break;
		case "focus":
			Engine.Focus(bool.Parse(w[1]));
			break;
		case "online":
			Application.internetReachability = bool.Parse(w[1]) ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
			break;
		default:
			Console.WriteLine("(unknown command " + w[0] + ")");
			return;
		}
		// Each input command gets exactly one frame, even one that only printed a message.
		Engine.Frame();
	}

	/// <summary>The active panels and lit stars, then every active UI Text by its object's name.</summary>
	static void Show()
	{
		var objects = Engine.Objects.Where(o => o.activeInHierarchy).ToList();
		var panels = Scenes.Panels.Where(p => p.activeInHierarchy).Select(p => p.name)
			.Concat(objects.Where(o => o.name.StartsWith("Star") && o.GetComponent<Image>() is Image i && i.color.a >= 1f).Select(o => o.name));
		Console.WriteLine("[screen] " + string.Join(", ", panels));
		foreach (GameObject o in objects)
			if (o.GetComponent<Text>() is Text t && t.enabled && t.text.Length > 0) Console.WriteLine("  " + o.name + ": " + t.text);
	}
}
