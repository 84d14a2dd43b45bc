/*
 * Runs the online features end to end. A fixture starts a stub game server as a child process, and
 * each test plays scripted sessions through HostTests.Play against its address, signed in as its
 * own account. Tests then search the host's transcript, where commands are echoed as "> ..." and
 * host messages as "host: ...". They reopen the save with HostTests.Open to check stored values,
 * and use Post to ask the server directly. Through IClassFixture, xUnit builds one server for the
 * whole class and disposes it after the last test.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Threading;
using CodeStage.AntiCheat.ObscuredTypes;
using Xunit;

namespace Game.Tests
{
	// Runs stubs/GameServer as a child process (built in its own temp folder) on a free port, with a login bonus for the account "bonus" alone.
	public class ServerFixture : IDisposable
	{
		/// <summary>
		/// Base address ending in a slash; Post appends paths straight onto it.
		/// </summary>
		public string Url;
		Process server;

		public ServerFixture()
		{
			// Binding port 0 lets the OS pick a free port, which is read back and released so the
			// server can bind it.
			TcpListener free = new TcpListener(IPAddress.Loopback, 0);
			free.Start();
			int port = ((IPEndPoint)free.LocalEndpoint).Port;
			free.Stop();
			// The path is found from this source file's folder, not the working directory, so the
			// tests run from any location.
			string project = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(Here()), "../../stubs/GameServer"));
			// Arguments after "--" go to the server: its port and a bonus of 50 fairy and 10 time
			// stones for the account local:bonus alone.
			server = new Process { StartInfo = new ProcessStartInfo("dotnet", "run --project \"" + project + "\" --artifacts-path \"" + Directory.CreateTempSubdirectory().FullName + "\" -- --port " + port + " --bonus-fairy 50 --bonus-time 10 --bonus-to local:bonus") { RedirectStandardOutput = true } };
			ManualResetEventSlim up = new ManualResetEventSlim();
			// The handler runs on a reader thread and sets the event on the first line containing
			// "listening"; e.Data is null once the output stream closes.
			server.OutputDataReceived += (s, e) => { if (e.Data != null && e.Data.Contains("listening")) up.Set(); };
			server.Start();
			// OutputDataReceived only fires after asynchronous reading is started here.
			server.BeginOutputReadLine();
			// Two minutes leaves time for dotnet run to build the server first.
			Assert.True(up.Wait(TimeSpan.FromMinutes(2)), "server did not start");
			Url = "http://127.0.0.1:" + port + "/";
		}

		/// <summary>
		/// CallerFilePath fills in this file's path at compile time.
		/// </summary>
		static string Here([CallerFilePath] string path = null) { return path; }

		/// <summary>
		/// Fields are name/value pairs in turn, so ("restore", "gamecenter_id", "local:quitter")
		/// posts gamecenter_id=local:quitter to Url + "restore". A repeated name keeps its last
		/// value. The call blocks and returns the body whatever the status code.
		/// </summary>
		public string Post(string path, params string[] fields)
		{
			Dictionary<string, string> form = new Dictionary<string, string>();
			for (int i = 0; i < fields.Length; i += 2) form[fields[i]] = fields[i + 1];
			using (HttpClient http = new HttpClient())
				return http.PostAsync(Url + path, new FormUrlEncodedContent(form)).Result.Content.ReadAsStringAsync().Result;
		}

		/// <summary>
		/// Kill(true) ends the whole process tree, including the server that dotnet run started.
		/// </summary>
		public void Dispose() { server.Kill(true); server.Dispose(); }
	}

	// The online jobs, played through host/ against the server stand-in, each player signed in as its own account.
	public class ServerTests : IClassFixture<ServerFixture>
	{
		ServerFixture s;
		public ServerTests(ServerFixture fixture) { s = fixture; }

		// HostTests.Play with the server's address and the signed-in account (SOCIAL_USER).
		string Play(string save, string user, string script)
		{
			return HostTests.Play(save, script, s.Url, user);
		}

		[Fact]
		public void TournamentPostsItsScoreShowsTheRanksAndASecondRunHasItsTimerAndNewRecord()
		{
			// High attack and HP levels let the hero reach Boss 2 on the second run.
			string save = HostTests.Save(() => { GameData.HeroAttackLV = 300; GameData.HeroHpLv = 300; });
			// Registers the name "champ" for local:champ on the server, so the rank list can show
			// "1. champ".
			s.Post("nickname", "gamecenter_id", "local:champ", "gamecenter_name", "champ", "nickName", "champ");
			const string start = "tap TournamentControl TournamentStart\ntap PopUpControl OKBtnClicked\n";
			const string giveUp = "tap TournamentControl EndBattleBtnClicked\ntap PopUpControl OKBtnClicked\nwait 1\n";
			string output = Play(save, "champ", "wait 7\n" + start + "wait 5\n" + giveUp + "tap TournamentControl EndBtn\nwait 5\n" + start + "wait 12\n" + giveUp + "quit\n");
			// The split falls at the second start, so each half holds the output of one run.
			int cut = output.LastIndexOf("> tap TournamentControl TournamentStart");
			string first = output.Substring(0, cut), second = output.Substring(cut);
			Assert.Contains("text StageControl/StageText: Boss 1", first);
			Assert.Contains("is New Record : False", first);
			Assert.Contains("text TournamentResults/ResultsTitleText: Results", first);
			Assert.Contains("text RankScrollControl/UserRankText: My rank: 1", second);
			Assert.Contains("text rankCell(Clone)/RankAndNameText: 1. champ", second);
			Assert.Contains("text TimerObject/TimerText1: 01:00", second);
			Assert.Contains("text StageControl/StageText: Boss 2", second);
			Assert.Contains("is New Record : True", second);
			Assert.Contains("text NewRecordObject/NewRecordText: New record!", second);
			Assert.Contains("text TournamentResults/CurrentRankText: Rank 1", second);
		}

		[Fact]
		public void LoginBonusIsCreditedOnEveryLoginOfAKnownPlayer()
		{
			string save = HostTests.Save();
			// The first login registers the account. The second login's popup is checked, and
			// reopening shows both credits: 2 × 50 and 2 × 10.
			Play(save, "bonus", "wait 7\nquit\n");
			string output = Play(save, "bonus", "wait 7\nquit\n");
			Assert.Contains("text PopUpObject/ContextLabel: 50 fairy stones / 10 time stones", output);
			HostTests.Open(save);
			Assert.Equal(100, ItemData.CurrentFairyStone);
			Assert.Equal(20, ItemData.TimeStoneAmount);
		}

		[Fact]
		public void RestoreBringsTheCloudSaveIntoAFreshSave()
		{
			HostTests.Save(() =>
			{
				GameData.CurrentStage = 15;
				ItemData.AddGold(1234);
				// The setup points the game at the stub only while it logs in and uploads. It then
				// puts back the previous value; a null value removes the variable.
				string url = Environment.GetEnvironmentVariable("GAME_SERVER_URL");
				Environment.SetEnvironmentVariable("GAME_SERVER_URL", s.Url);
				BackupData.Instance.LogInToBSServer("local:restorer", "restorer");
				BackupData.SavedataToBSServer();
				Environment.SetEnvironmentVariable("GAME_SERVER_URL", url);
			});
			// A folder that doesn't exist yet, so the session starts from a fresh save.
			string fresh = Path.Combine(Path.GetTempPath(), "host-" + Guid.NewGuid().ToString("N"));
			string output = Play(fresh, "restorer", "wait 7\ntap SettingControl SettingBtn\nwait 1\ntap SettingControl RestoreData\ntap PopUpControl OKBtnClicked\nwait 1\nquit\n");
			// The game ended on its own after the restore, before the script reached quit.
			Assert.DoesNotContain("> quit", output);
			HostTests.Open(fresh);
			Assert.Equal(15, (int)GameData.CurrentStage);
			Assert.Equal(1234, ItemData.CurrentGold);
		}

		[Fact]
		public void NicknameIsAcceptedThenRefusedAsTakenForASecondPlayer()
		{
			// The same script sets the nickname "Hero" for each player in turn.
			string script = "wait 7\ntap SettingControl SettingBtn\nwait 1\ntap SettingControl NickNameValueEditEnd Hero\nwait 1\nquit\n";
			string first = HostTests.Save(), second = HostTests.Save();
			Assert.Contains("text SettingView/NickNameText: Hero", Play(first, "nickA", script));
			string refused = Play(second, "nickB", script);
			Assert.Contains("text PopUpObject/ContextLabel: That nickname is taken", refused);
			Assert.DoesNotContain("NickNameText: Hero", refused);
			HostTests.Open(first);
			Assert.Equal("Hero", GameData.nickName);
			HostTests.Open(second);
			// The refused player's nickname stays empty.
			Assert.Equal("", GameData.nickName);
		}

		[Fact]
		public void BackThenYesSavesUploadsAndQuitsOnTheReply()
		{
			string save = HostTests.Save(() => GameData.CurrentStage = 15);
			string output = Play(save, "quitter", "wait 7\nkey Escape\ntap PopUpControl OKBtnClicked\nwait 1\nquit\n");
			// The transcript ends with the server's reply and the host quitting, with no "> quit"
			// echo, so the reply closed the game.
			Assert.EndsWith("WWW Ok! : SAVEOK\nhost: quit\n", output);
			// The restore reply is a JSON array whose first entry holds the encrypted save; once
			// decrypted, it must equal the local save data.
			string cloud = SimpleJSON.JSON.Parse(s.Post("restore", "gamecenter_id", "local:quitter"))[0]["save_data"].Value;
			HostTests.Open(save);
			Assert.Equal(SaveData.data.ToString(), AES.Decrypt(cloud, AES.aesKey));
			Assert.Equal(15, (int)GameData.CurrentStage);
		}

		[Fact]
		public void TamperedCheatFlagRefusesThePurchaseThatFindsItAndHidesTheAccessoryAndTournamentButtons()
		{
			// Writes the flag so the prefs file holds an entry that can be altered.
			string save = HostTests.Save(() => ObscuredPrefs.SetBool("cheating", false));
			string prefs = Path.Combine(save, "PlayerPrefs.json");
			// The stored flag edited by hand: it no longer matches its checksum.
			File.WriteAllText(prefs, File.ReadAllText(prefs).Replace("[\"s\",\"", "[\"s\",\"x"));
			// Each tap fails if its object is hidden.
			const string hidden = "tap AccessoryManager GoAccessoryView\ntap TournamentControl TournamentStart\nquit\n";
			string output = Play(save, "cheater", "wait 7\ntap SegmentItem4 SetOn true\ntap FairyCell5 UseBtnClicked\ntap PopUpControl CancelBtnClicked\nwait 1\n" + hidden);
			Assert.Contains("text PopUpObject/ContextLabel: Cheating detected", output);
			// The tap whose read finds the flag already refuses: no store purchase starts.
			Assert.DoesNotContain("Store: purchase", output);
			Assert.EndsWith("host: no visible object AccessoryManager\n> tap TournamentControl TournamentStart\nhost: no visible object TournamentControl\n> quit\nhost: quit\n", output);
			// A later session from the same save still hides the tournament, so the refusal
			// persists.
			Assert.EndsWith("host: no visible object TournamentControl\n> quit\nhost: quit\n", Play(save, "cheater", "wait 7\n" + hidden));
		}

		[Fact]
		public void PolicyConsentShowsOnAKoreanNicknameEditClosesOnBothTogglesAndIsKept()
		{
			// The save keeps Korean as the language, which the consent panel depends on.
			string save = HostTests.Save(() => LocalizedString.selectedLanguage = LocalizedString.SelectedLanguage.Korean);
			string edit = "wait 7\ntap SettingControl SettingBtn\nwait 1\ntap SettingControl NickNameValueChanged a\n";
			// Unticking one while the other is ticked keeps it open.
			string untick = "tap PolicyControl privacy false\ntap PolicyControl policy false\ntap PolicyControl privacy true\ntap PolicyControl policy false\n";
			string shown = Play(save, "korean", edit + "tap PolicyControl policy true\n" + untick + "tap PolicyControl policy true\ntap PolicyControl policy true\nquit\n");
			// Only the last tap misses: the toggles took, and the one that made both ticked closed the panel.
			Assert.Single(Regex.Matches(shown, "no visible object"));
			Assert.EndsWith("host: no visible object PolicyControl\n> quit\nhost: quit\n", shown);
			// A second session on the same save needs only one tap before the panel is gone, so
			// the consent was kept.
			Assert.EndsWith("host: no visible object PolicyControl\n> quit\nhost: quit\n", Play(save, "korean", edit + "tap PolicyControl policy true\nquit\n"));
		}

		[Fact]
		public void SocialRewardsAreGivenOnceEach()
		{
			string save = HostTests.Save();
			string taps = "tap SettingControl FacebookBtn\ntap SettingControl TweeterBtn\ntap SettingControl LikeFacebookPage\n";
			Play(save, "social", "wait 7\ntap SettingControl SettingBtn\nwait 1\n" + taps + taps + "quit\n");
			HostTests.Open(save);
			// Each button is tapped twice; the total is 150 fairy stones.
			Assert.Equal(150, ItemData.CurrentFairyStone);
		}
	}
}
