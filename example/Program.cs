/*
 * Runs the scene that Scene.Build sets up as a console session. Main builds it from the level name
 * and vehicle number and steps one frame, then passes each non-blank input line to Run. Run parses
 * the command and drives the scene through Scene and Host. After every command, whether it failed
 * or not, Run prints the PlayerPrefs entries whose value differs from the last one printed, a
 * changed time scale, and any level load asked for during that command. The seen dictionary
 * carries the printed prefs from one command to the next.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using UnityEngine;

/// <summary>
/// The start: plays Unity's part for one scene. Arguments: level name (Level1) and Vehicle (1).
/// Reads one command a line and prints the PlayerPrefs keys that changed and any level load asked for.
/// </summary>
public static class Program
{
	/// <summary>
	/// The last time scale printed. It starts at 1, the value Host.Reset sets, so only a change
	/// from 1 is reported.
	/// </summary>
	static float scale = 1;

	public static void Main(string[] args)
	{
		// The invariant culture makes float.Parse accept "0.5" and makes the printed numbers use
		// "." whatever the machine's locale.
		Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
		string level = args.Length > 0 ? args[0] : "Level1";
		Scene.Build(level, args.Length > 1 ? int.Parse(args[1]) : 1);
		Dictionary<string, object> seen = new Dictionary<string, object>();
		// 0.02 seconds is one FrameTime, so exactly one frame runs and Awake and Start fire.
		// Because seen is still empty, every pref set so far, such as Vehicle, is printed once.
		Run("wait 0.02", seen);
		Console.WriteLine("scene " + level + " ready; commands: tap, press, lift, click, set, move, wait, show, key");
		string line;
		while ((line = Console.ReadLine()) != null)
			if (line.Trim().Length > 0) Run(line, seen);
	}

	static void Run(string line, Dictionary<string, object> seen)
	{
		string[] word = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// Cleared before the command so that the load line below reports only a request made
		// during this command.
		Host.levelAsked = null;
		try
		{
			switch (word[0])
			{
				// Each Touch runs its own frame, so tap sends Began and Ended in two separate
				// frames.
				case "tap": Scene.Touch(word[1], TouchPhase.Began, Finger(word)); Scene.Touch(word[1], TouchPhase.Ended, Finger(word)); break;
				case "press": Scene.Touch(word[1], TouchPhase.Began, Finger(word)); break;
				case "lift": Scene.Touch(word[1], TouchPhase.Ended, Finger(word)); break;
				case "click": Scene.Click(word[1]); break;
				case "set":
					// A value with a dot is stored as a float and any other value as an int: "set
					// speed 2.0" stores a float 2, and "set speed 2" stores an int 2.
					if (word[2].Contains(".")) PlayerPrefs.SetFloat(word[1], float.Parse(word[2]));
					else PlayerPrefs.SetInt(word[1], int.Parse(word[2]));
					break;
				case "move": Scene.Object(word[1]).transform.position = new Vector3(float.Parse(word[2]), float.Parse(word[3]), float.Parse(word[4])); break;
				case "wait": Scene.Wait(float.Parse(word[1])); break;
				case "show": Show(Scene.Object(word[1])); break;
				case "key":
					Host.KeyDown((KeyCode)Enum.Parse(typeof(KeyCode), word[1]));
					// The check runs before Host.Frame, which clears the keys at its end, so the
					// key is still held when isBackKeyPressed is asked.
					Console.WriteLine("back key pressed: " + new Utils().isBackKeyPressed());
					Host.Frame();
					break;
				case "map": Console.WriteLine("screen point: " + Utils.getX(float.Parse(word[1])) + ", " + Utils.getY(float.Parse(word[2]))); break;
				default: Console.WriteLine("unknown command: " + word[0]); break;
			}
		}
		catch (Exception e)
		{
			// Any failure, such as a parse error, a missing word or an unknown object, is printed,
			// and the change report below still runs.
			Console.WriteLine("cannot do '" + line.Trim() + "': " + e.Message);
		}
		foreach (KeyValuePair<string, object> pref in Host.Prefs)
		{
			object before;
			// Equals compares the boxed values by type and content. An int 3 set again is not
			// reprinted, but an int 3 replaced by a float 3 is.
			if (seen.TryGetValue(pref.Key, out before) && Equals(before, pref.Value)) continue;
			seen[pref.Key] = pref.Value;
			Console.WriteLine(pref.Key + "=" + pref.Value);
		}
		// The assignment inside the print stores the new scale, so each change is reported once.
		if (Time.timeScale != scale) Console.WriteLine("time scale: " + (scale = Time.timeScale));
		if (Host.levelAsked != null) Console.WriteLine("load: " + Host.levelAsked);
	}

	// The finger a touch command names after the object, 0 if none.
	static int Finger(string[] word) { return word.Length > 2 ? int.Parse(word[2]) : 0; }

	// The object's place and the state that the game's components change on it.
	static void Show(GameObject go)
	{
		Transform t = go.transform;
		// The heading is rotation.eulerAngles, and "active" means activeInHierarchy, so a child of
		// an inactive parent shows as inactive.
		Console.WriteLine(go.name + ": position " + t.position + ", heading " + t.eulerAngles + ", scale " + t.localScale + ", " + (Host.IsActive(go) ? "active" : "inactive"));
		foreach (Component c in Host.Components(go))
		{
			string state = null;
			// SpriteRenderer is tested before Renderer, and Animation and AudioSource before
			// Behaviour, because the later type is a base of the earlier one and would catch it
			// first.
			if (c is SpriteRenderer sprite) state = "shown " + sprite.enabled + ", alpha " + sprite.color.a;
			else if (c is Renderer renderer) state = "shown " + renderer.enabled + ", colour " + renderer.materials[0].color;
			else if (c is Animation animation) state = "playing " + animation.isPlaying;
			else if (c is Rigidbody body) state = "kinematic " + body.isKinematic + ", gravity " + body.useGravity + ", mass " + body.mass + ", drag " + body.drag;
			else if (c is TextMesh text) state = "text '" + text.text + "'";
			else if (c is AudioSource audio) state = "volume " + audio.volume;
			else if (c is Behaviour behaviour) state = "enabled " + behaviour.enabled;
			// A component of none of these types, such as Transform or Collider, prints no line.
			if (state != null) Console.WriteLine("  " + c.GetType().Name + ": " + state);
		}
	}
}
