using System;
using System.IO;
using System.Linq;
using Facebook;
using GooglePlayGames;
using UnityEngine;

/// <summary>
/// The host's part that Unity plays on a device: it starts the main menu, runs frames of 1/30 s and
/// turns typed lines into touches, keys and tilt. It prints scene loads, Debug.Log lines and what
/// the stand-ins report.
/// </summary>
public class Host
{
	public const float frameTime = 1 / 30f;

	TextWriter output;

	public Host (TextWriter output)
	{
		this.output = output;
		Engine.report = output.WriteLine;
		Engine.quit = false;
		Time.time = 0;
		Time.timeScale = 1;
		Input.acceleration = Vector3.zero;
		PlayerPrefs.load ();
		PlayGamesPlatform.Instance = new PlayGamesPlatform ();
		FB.logOut ();
		PlayGamesPlatform.signInAccepted = FB.loginAccepted = Environment.GetEnvironmentVariable ("STANDIN_SIGNIN") != "no";
		Scenes.register ();
		Engine.load ("MainMenu");
	}

	/// <summary>
	/// Reads commands until the input ends or the game quits.
	/// </summary>
	public void run (TextReader input)
	{
		string line;
		while (!Engine.quit && (line = input.ReadLine ()) != null)
			command (line);
	}

	public void command (string line)
	{
		string[] words = line.Split (new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		string argument = string.Join (" ", words.Skip (1));
		switch (words [0]) {
		case "click":
			click (argument);
			break;
		case "hold":
			hold (float.Parse (words [1]), words.Length > 2 ? int.Parse (words [2]) : 0);
			break;
		case "tilt":
			Input.acceleration = new Vector3 (float.Parse (argument), 0, 0);
			break;
		case "key":
			if (argument == "escape")
				Input.keysDown.Add (KeyCode.Escape);
			frame ();
			break;
		case "wait":
			wait (float.Parse (argument));
			break;
		case "signin":
			PlayGamesPlatform.signInAccepted = FB.loginAccepted = argument == "yes";
			break;
		case "show":
			show ();
			break;
		default:
			output.WriteLine ("unknown command: " + line);
			break;
		}
	}

	/// <summary>
	/// Touches the active object of that name for one frame, where the camera shows it.
	/// </summary>
	void click (string name)
	{
		GameObject target = Engine.objects.FirstOrDefault (o => o.name == name && o.activeInHierarchy);
		if (target == null) {
			output.WriteLine ("no active object " + name);
			return;
		}
		Input.mousePosition = Camera.main.WorldToScreenPoint (target.transform.position);
		Input.buttons [0] = Input.buttonsDown [0] = true;
		frame ();
		Input.buttons [0] = false;
	}

	void hold (float seconds, int button)
	{
		Input.mousePosition = Vector3.zero;
		Input.buttons [button] = Input.buttonsDown [button] = true;
		wait (seconds);
		Input.buttons [button] = false;
	}

	void wait (float seconds)
	{
		for (int i = 0; i < Math.Round (seconds / frameTime) && !Engine.quit; i++)
			frame ();
	}

	void frame ()
	{
		Engine.frame (frameTime);
		Array.Clear (Input.buttonsDown, 0, Input.buttonsDown.Length);
		Input.keysDown.Clear ();
	}

	/// <summary>
	/// Prints each active object with its position, materials, animation and visible text, then what
	/// OnGUI drew.
	/// </summary>
	void show ()
	{
		output.WriteLine ("screen " + Application.loadedLevelName + " at " + Time.time.ToString ("0.0") + " s");
		foreach (GameObject o in Engine.objects.Where (o => o.activeInHierarchy)) {
			string line = "  " + o.name + " " + o.transform.position;
			if (o.renderer && o.renderer.materials.Length > 0)
				line += " [" + string.Join (", ", o.renderer.materials.Select (m => m ? m.name : "none")) + "]";
			if (o.animation && o.animation.playing != null)
				line += " playing " + o.animation.playing;
			if (o.guiText && o.guiText.enabled && o.guiText.text != "")
				line += " \"" + o.guiText.text.Replace ("\n", "\\n") + "\"";
			output.WriteLine (line);
		}
		foreach (string drawn in Engine.drawn)
			output.WriteLine ("  drawn " + drawn);
	}
}
