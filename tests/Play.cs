using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the game through the example's host, as a person typing its commands would.</summary>
public abstract class Play {
	protected const string Camera = "\"Main Camera\"";
	readonly StringWriter output = new StringWriter();
	protected readonly Host host;

	protected Play() {
		Console.SetOut(output);
		host = new Host();
	}

	protected string Printed => output.ToString();

	protected void Run(params string[] commands) {
		foreach (string command in commands) host.Command(command);
	}

	/// <summary>From the menu to level index (scene index + 4); with ok, past the objective too.</summary>
	protected void ToLevel(int index = 0, bool ok = true) {
		Run("frames 1", $"click {Camera} Playbutton", "frames 1", $"click LevelSelection CheckLevelIslocked {index}", "frames 1");
		if (ok) Run("frames 200", $"click {Camera} hideObjective", "frames 1");
	}

	protected static GameObject Object(string name) => Engine.objects.First(o => o.name == name);
	protected static T Of<T>(string name) => Object(name).GetComponent<T>();
	protected static bool Active(string name) => Object(name).activeSelf;
	protected int Count(string line) => Regex.Matches(Printed, "^" + Regex.Escape(line) + "\r?$", RegexOptions.Multiline).Count;
}
