// The start: what Unity does for the game here. Builds the scenes, plays the player loop and
// takes a player's commands, one a line, from a file or standard input:
//   wait <seconds> | tap <object> <method> [arg] | key <KeyCode> | show <object> (its texts and toggles) | quit
using System;
using System.IO;
using UnityEngine;

namespace Host
{
	static class Program
	{
		static int Main(string[] args)
		{
			// With no arguments the run saves under ./save, seeds with 1 and reads its commands
			// from standard input.
			string save = "save", script = null; int seed = 1;
			for (int i = 0; i < args.Length; i++)
			{
				// The --save and --seed flags each take the next argument as their value; any
				// other argument is taken as the script path.
				if (args[i] == "--save") save = args[++i];
				else if (args[i] == "--seed") seed = int.Parse(args[++i]);
				else script = args[i];
			}
			// A server address already set in the environment is kept; the local default is used
			// only when the variable is unset or empty.
			if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("GAME_SERVER_URL")))
				Environment.SetEnvironmentVariable("GAME_SERVER_URL", "http://127.0.0.1:28879/");
			// persistentDataPath is <save>/files; the game keeps its save one folder above it, as on a phone.
			Engine.DataPath = Path.GetFullPath(save);
			Directory.CreateDirectory(Engine.DataPath);
			// Seeding Unity's random makes the same seed and script replay the same run.
			UnityEngine.Random.InitState(seed);
			Scenes.Load("Logo");
			TextReader input = script == null ? Console.In : new StringReader(File.ReadAllText(script));
			string line;
			while (!Engine.QuitRequested && (line = input.ReadLine()) != null)
			{
				string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
				// Blank lines and lines starting with # are skipped before the echo, so they never
				// reach Run.
				if (w.Length == 0 || w[0].StartsWith("#")) continue;
				Console.WriteLine("> " + line.Trim());
				// A command that throws is printed and the loop goes on; only quit, end of input
				// or a quit request stops it.
				try { if (!Run(w)) break; }
				catch (Exception e) { Console.WriteLine("host: " + e); }
			}
			Engine.Quit();
			Console.WriteLine("host: quit");
			return 0;
		}

		static bool Run(string[] w)
		{
			switch (w[0])
			{
				case "wait":
					// Seconds become whole frames; with a frame time of 0.02, "wait 0.5" runs 25
					// frames.
					int frames = (int)Math.Round(float.Parse(w[1], System.Globalization.CultureInfo.InvariantCulture) / Engine.FrameTime);
					for (int i = 0; i < frames && !Engine.QuitRequested; i++) Frame();
					return true;
				case "tap":
					GameObject go = Scenes.Find(w[1]), button;
					// && binds before ||, so a tap is refused when the object is missing or
					// hidden, or when its registered button is hidden.
					if (go == null || !go.activeInHierarchy || MainView.Buttons.TryGetValue(w[1] + " " + w[2], out button) && !button.activeInHierarchy)
					{ Console.WriteLine("host: no visible object " + w[1]); return true; }
					if (w.Length > 3) go.SendMessage(w[2], Arg(w[3]));
					else go.SendMessage(w[2]);
					Frame();
					return true;
				case "key":
					Engine.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), w[1]));
					Frame();
					return true;
				case "show":
					GameObject shown = Scenes.Find(w[1]);
					if (shown == null) Console.WriteLine("host: no object " + w[1]);
					else
					{
						foreach (UnityEngine.UI.Text t in shown.GetComponentsInChildren<UnityEngine.UI.Text>())
							if (!string.IsNullOrEmpty(t.text)) Console.WriteLine("  " + t.name + ": " + t.text.Replace("\n", " / "));
						foreach (UnityEngine.UI.Toggle t in shown.GetComponentsInChildren<UnityEngine.UI.Toggle>())
							Console.WriteLine("  " + t.name + ": " + (t.isOn ? "on" : "off"));
					}
					return true;
				case "quit":
					return false;
			}
			Console.WriteLine("host: unknown command " + w[0]);
			return true;
		}

		/// <summary>
		/// "3" becomes an int, "0.5" a float, "true" a bool, and anything else stays a string.
		/// </summary>
		static object Arg(string s)
		{
			int i; float f; bool b;
			if (int.TryParse(s, out i)) return i;
			if (float.TryParse(s, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out f)) return f;
			if (bool.TryParse(s, out b)) return b;
			return s;
		}

		static void Frame()
		{
			Engine.Frame();
			Director.Frame();
			// The level is cleared before loading, so a level requested during the load waits for
			// the next frame.
			if (Engine.PendingLevel != null)
			{
				string level = Engine.PendingLevel;
				Engine.PendingLevel = null;
				Scenes.Load(level);
			}
		}
	}
}
