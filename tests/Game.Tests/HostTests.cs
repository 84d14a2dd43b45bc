using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// Plays the game from the start (host/) as a child process, as a player would run it.
	public class HostTests
	{
		// user, where given, is the account the sign-in stand-in signs in (SOCIAL_USER).
		public static string Play(string save, string script, string server = "http://127.0.0.1:9/", string user = null)
		{
			string file = Path.Combine(save, "..", Path.GetFileName(save) + ".txt");
			Directory.CreateDirectory(save);
			File.WriteAllText(file, script);
			var start = new ProcessStartInfo("dotnet", "\"" + Path.Combine(AppContext.BaseDirectory, "host.dll") + "\" --save \"" + save + "\" \"" + file + "\"")
			{ RedirectStandardOutput = true, UseShellExecute = false };
			start.Environment["GAME_SERVER_URL"] = server;
			if (user != null) start.Environment["SOCIAL_USER"] = user;
			using (Process p = Process.Start(start))
			{
				string output = p.StandardOutput.ReadToEnd();
				p.WaitForExit();
				return output;
			}
		}

		// A save as earlier play leaves it (the first-run talk behind it), made through the game's own data classes.
		public static string Save(Action setup = null)
		{
			string save = Path.Combine(Path.GetTempPath(), "host-" + Guid.NewGuid().ToString("N"));
			Open(save);
			TutorialChat.FirstTimeLoaded = false;
			if (setup != null) setup();
			Engine.Quit();
			return save;
		}

		// Opens a save that a run left, to read it through the game's own data classes. The handlers that earlier
		// tests left on the static events of the game's classes (src/, no namespace) are dropped: their objects are gone.
		public static void Open(string save)
		{
			foreach (Type t in typeof(GameData).Assembly.GetTypes())
				foreach (EventInfo e in t.GetEvents(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				{
					FieldInfo f = t.GetField(e.Name, BindingFlags.Static | BindingFlags.NonPublic);
					if (t.Namespace == null && f != null) f.SetValue(null, null);
				}
			Engine.Reset();
			Engine.DataPath = save;
			Directory.CreateDirectory(save);
			SaveData.data = null;
		}

		// The first tap is a double tap: the talk still shows its next line, not the one after.
		public const string FirstRunTalk = "wait 8\ntap CommunicationControl NextTalk\ntap CommunicationControl NextTalk\nwait 1\ntap CommunicationControl NextTalk\nwait 1\ntap CommunicationControl NextTalk\n";

		[Fact]
		public void FirstRunPlaysStagesAndTheNextRunGoesOnFromTheSave()
		{
			string save = Path.Combine(Path.GetTempPath(), "host-" + Guid.NewGuid().ToString("N"));
			string first = Play(save, FirstRunTalk + "wait 45\nquit\n");
			string[] lines = first.Split('\n');
			Assert.DoesNotContain("I'll carry", PlayTests.Step(first, "wait 1"));
			Assert.Contains("hero: Walk", first);
			Assert.Contains("hero: Attack", first);
			int[] hp = lines.Where(l => l.StartsWith("text HpLabel/OriginText:") && l.Contains("/ 1001"))
				.Select(l => int.Parse(l.Split(':')[1].Split('/')[0])).ToArray();
			Assert.True(hp.Length > 10 && hp.Contains(0) && hp[1] < hp[0], "the enemy's gauge falls to 0");
			Assert.Contains("items on the ground: 1", first);
			Assert.Contains("text BagControl/BagCapacityLabel2: 10/", first);
			Assert.Contains("text StageControl/StageText3: Stage 2", first);

			string second = Play(save, "wait 12\nquit\n");
			Assert.DoesNotContain("FirstTime", second);
			Assert.Contains("text StageControl/StageText3: Stage 2", second);
		}

		[Fact]
		public void AReloadedMainViewLeavesNoHandlerOfTheOldOneOnTheStaticEvents()
		{
			Open(Save());
			Host.Scenes.Load("MainView");
			for (int i = 0; i < 300; i++) Engine.Frame();
			// The Time Stone tab and the accessory view's draw tab shown, so that their objects have started.
			Host.Scenes.Find("SegmentItem2").SendMessage("SetOn", true);
			Engine.Frame();
			Host.Scenes.Find("AccessoryManager").SendMessage("GoAccessoryView");
			Engine.Frame();
			Host.Scenes.Find("Ac_ToggleItem.showHero").SendMessage("SetOn", false);
			Host.Scenes.Find("Ac_ToggleItem.getAccessory").SendMessage("SetOn", true);
			Engine.Frame();
			var first = new HashSet<object>(Engine.AllObjects.SelectMany(o => o.GetComponents<Component>()));
			// Loaded again, as ReloadMainView does: the first view's objects are destroyed.
			Host.Scenes.Load("MainView");
			Engine.Frame();
			// The store's purchase events stay as they are.
			var stale = from t in typeof(GameData).Assembly.GetTypes() where t != typeof(Soomla.Store.StoreEvents)
				from f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
				let d = f.GetValue(null) as Delegate where d != null
				from h in d.GetInvocationList()
				where h.Target != null && first.Contains(h.Target)
				select t.Name + "." + f.Name + ": " + h.Method.DeclaringType.Name + "." + h.Method.Name;
			Assert.False(stale.Any(), string.Join("\n", stale.Distinct()));
			Engine.Quit();
		}
	}
}
