using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts a program as the example does, in a PlayerPrefs folder of its own, drives it
/// with the user's commands and reads what it printed.</summary>
public abstract class GameTest : IDisposable
{
	readonly StringWriter m_Output = new StringWriter();
	readonly TextWriter m_Console = Console.Out;
	readonly string m_DataPath = Path.Combine(Path.GetTempPath(), "ballgame-tests", Guid.NewGuid().ToString("N"));

	protected GameTest()
	{
		Console.SetOut(m_Output);
		BillingService.Paid = false;
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
	}

	bool m_Started;

	/// <summary>Starts at the splash with the given saved ints, then waits `skip` seconds. A
	/// second start quits the first as the example does, saving PlayerPrefs.</summary>
	protected string Start(string program, float skip = 3f, Dictionary<string, int> prefs = null, string levelCards = null)
	{
		if (m_Started) PlayerPrefs.Save();
		m_Started = true;
		Engine.Reset(m_DataPath);
		foreach (var pair in prefs ?? new Dictionary<string, int>()) PlayerPrefs.SetInt(pair.Key, pair.Value);
		if (levelCards != null) PlayerPrefs.SetString("LevelCards", levelCards);
		PlayerPrefs.Save();
		int from = m_Output.GetStringBuilder().Length;
		Host.Start(program, m_DataPath);
		Run("wait " + skip);
		return m_Output.ToString().Substring(from);
	}

	protected static Dictionary<string, int> Prefs(params (string key, int value)[] values) => values.ToDictionary(v => v.key, v => v.value);

	protected static string Cards(params string[] stars) => "[" + string.Join(",", stars.Select(s => s == null
		? "{\"Accessible\":false,\"StarsDictionary\":{}}"
		: "{\"Accessible\":true,\"StarsDictionary\":{" + string.Join(",", s.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(k => "\"" + k + "\":1")) + "}}")) + "]";

	/// <summary>Runs commands, one a line, and returns what they printed.</summary>
	protected string Run(params string[] lines)
	{
		int from = m_Output.GetStringBuilder().Length;
		foreach (string line in lines.SelectMany(l => l.Split('\n'))) Host.Execute(line);
		return m_Output.ToString().Substring(from);
	}

	/// <summary>Plays from home: Play, then the transition.</summary>
	protected void Play() => Run("click Play", "wait 2");

	/// <summary>A swipe up and to the right, long enough to launch the ball.</summary>
	protected string Shoot() => Run("down 100 300", "move 300 500", "up 300 500", "wait 0.3");

	/// <summary>The text of an active UI Text, or null.</summary>
	protected static string Text(string name)
	{
		GameObject o = Find(name);
		return o == null ? null : o.GetComponent<UnityEngine.UI.Text>().text;
	}

	protected static GameObject Find(string name) => Engine.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

	protected static bool Shown(string name) => Find(name) != null;

	public void Dispose()
	{
		Console.SetOut(m_Console);
		if (Directory.Exists(m_DataPath)) Directory.Delete(m_DataPath, true);
		Assert.Empty(Engine.Exceptions);
	}
}
