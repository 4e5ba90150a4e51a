/*
 * Runs a scripted session of the game: registers the scenes, loads the first one, then reads one
 * command per line from standard input and turns it into held keys, elapsed game time, mouse
 * messages, button clicks, a random seed or a printout of the scene. Game time passes only on
 * hold, wait and button; hover, leave, click and look act between frames.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Plays the engine player's part: loads the scene named on the command line (default "menu") and runs
/// the commands read from standard input until the input ends or the game quits.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		// Numbers are parsed and printed with a dot whatever the machine's locale, so "0.5" reads
		// the same everywhere.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Scenes.Register();
		// With no argument the menu scene loads; a name that Scenes.Register did not add throws
		// from the dictionary lookup in Engine.Load.
		Engine.Load(args.Length > 0 ? args[0] : "menu");
		string line;
		while (!Engine.Quit && (line = Console.ReadLine()) != null)
		{
			// Splits into at most two parts, the command word and the rest kept whole, so a name
			// with spaces such as "Main Camera" survives; a blank line gives no parts and falls to
			// the empty case.
			string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
			string rest = words.Length > 1 ? words[1] : "";
			switch (words.Length > 0 ? words[0] : "")
			{
				case "":
					break;
				case "hold":
					string[] held = rest.Split(' ');
					// For example, "hold W+A 0.5" holds W and A for round(0.5 / 0.02) = 25 frames,
					// then lets every key go; key names must match KeyCode members exactly.
					Engine.Hold(held[0].Split('+').Select(k => Enum.Parse<KeyCode>(k)));
					Engine.Run(float.Parse(held[1]));
					Engine.Release();
					break;
				case "wait":
					Engine.Run(float.Parse(rest));
					break;
				case "hover":
					Mouse(rest, "OnMouseOver");
					break;
				case "leave":
					Mouse(rest, "OnMouseExit");
					break;
				case "click":
					Mouse(rest, "OnMouseDown");
					break;
				case "button":
					Engine.ClickButton(rest);
					// One frame runs so that OnGUI sees the armed click; the engine forgets the
					// click at the end of that frame.
					Engine.Frame();
					break;
				case "seed":
					UnityEngine.Random.seed = int.Parse(rest);
					break;
				case "look":
					Look(rest);
					break;
				default:
					Console.WriteLine("unknown command: " + line.Trim());
					break;
			}
		}
	}

	/// <summary>
	/// Sends the message at once, outside any frame, to whatever object Find returns for the name.
	/// </summary>
	private static void Mouse(string name, string message)
	{
		GameObject found = GameObject.Find(name);
		if (found == null)
		{
			Console.WriteLine("no object " + name);
			return;
		}
		found.SendMessage(message);
	}

	/// <summary>The loaded scene, each active object whose name holds the text, then the on-screen texts.</summary>
	private static void Look(string text)
	{
		Console.WriteLine("scene " + Application.loadedLevelName + " ambient " + RenderSettings.ambientLight + (Screen.showCursor ? " cursor shown" : " cursor hidden"));
		// An empty text matches every active object, since every name contains it.
		foreach (GameObject item in Engine.Objects.ToArray())
		{
			if (!item.activeInHierarchy || !item.name.Contains(text))
			{
				continue;
			}
			Transform place = item.transform;
			string line = string.Format("  {0} [{1}] at {2} y {3:0.##}", item.name, item.tag, place.position, place.rotation.eulerAngles.y);
			if (place.localScale != Vector3.one)
			{
				line += " scale " + place.localScale;
			}
			Animation clip = item.GetComponent<Animation>();
			if (clip != null && clip.Clip != null)
			{
				line += " clip " + clip.Clip;
			}
			int sounds = item.transform.GetComponents(typeof(AudioSource)).Count(s => ((AudioSource)s).isPlaying);
			if (sounds > 0)
			{
				line += " sounds " + sounds;
			}
			if (item.light != null)
			{
				line += " light " + item.light.intensity + " " + item.light.color;
			}
			ParticleSystem particles = item.GetComponent<ParticleSystem>();
			if (particles != null && particles.isPlaying)
			{
				line += " particles";
			}
			Renderer shown = item.GetComponent<Renderer>();
			if (shown != null)
			{
				line += (shown.enabled ? " shown " : " hidden ") + shown.material.color;
			}
			Console.WriteLine(line);
		}
		// Lists only the texts that OnGUI drew in the latest frame.
		foreach ((string drawn, Rect rect) in Engine.Texts)
		{
			Console.WriteLine("  text " + drawn + " " + rect);
		}
	}
}
