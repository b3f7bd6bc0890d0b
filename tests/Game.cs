using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// The example host on a fresh saved-values file, played by typed lines.
/// </summary>
public class Game
{
	StringWriter output = new StringWriter ();
	Host host;

	public Game ()
	{
		Environment.SetEnvironmentVariable ("PLAYERPREFS_FILE", Path.GetTempFileName ());
		Environment.SetEnvironmentVariable ("STANDIN_SIGNIN", null);
		host = new Host (output);
	}

	/// <summary>What the lines printed.</summary>
	public string play (params string[] lines)
	{
		int start = output.ToString ().Length;
		foreach (string line in lines)
			host.command (line);
		string printed = output.ToString ().Substring (start);
		Assert.DoesNotContain ("error:", printed);
		return printed;
	}

	public string show ()
	{
		return play ("show");
	}

	/// <summary>From the main menu into a level, past its instructions.</summary>
	public void enter (params string[] clicks)
	{
		Assert.Contains ("scene ", play (clicks.Select (c => "click " + c).Concat (new[] { "wait 3.5" }).ToArray ()));
	}

	/// <summary>Fires in short bursts until the screen shows the text; all that was printed meanwhile.</summary>
	public string fireUntil (string text, float seconds)
	{
		string printed = "";
		for (float t = 0; t < seconds && !printed.Contains (text); t += 0.2f)
			printed += play ("hold 0.2", "show");
		Assert.Contains (text, printed);
		return printed;
	}

	public static T find<T> (string name) where T : Component
	{
		return Engine.objects.Where (o => o.name == name && o.activeInHierarchy).Select (o => o.GetComponent<T> ()).First (c => c);
	}

	public static int count (string printed, string text)
	{
		return printed.Split ('\n').Count (l => l.Contains (text));
	}
}
