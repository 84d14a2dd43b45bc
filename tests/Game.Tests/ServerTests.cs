using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Threading;
using Xunit;

namespace Game.Tests
{
	// Runs stubs/GameServer as a child process (built in its own temp folder) on a free port, with a bonus for the player "bonus".
	public class ServerFixture : IDisposable
	{
		public string Url;
		Process server;

		public ServerFixture()
		{
			TcpListener free = new TcpListener(IPAddress.Loopback, 0);
			free.Start();
			int port = ((IPEndPoint)free.LocalEndpoint).Port;
			free.Stop();
			string project = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(Here()), "../../stubs/GameServer"));
			server = new Process { StartInfo = new ProcessStartInfo("dotnet", "run --project \"" + project + "\" --artifacts-path \"" + Directory.CreateTempSubdirectory().FullName + "\" -- --port " + port + " --bonus-fairy 50 --bonus-time 10 --bonus-to bonus") { RedirectStandardOutput = true } };
			ManualResetEventSlim up = new ManualResetEventSlim();
			server.OutputDataReceived += (s, e) => { if (e.Data != null && e.Data.Contains("listening")) up.Set(); };
			server.Start();
			server.BeginOutputReadLine();
			Assert.True(up.Wait(TimeSpan.FromMinutes(2)), "server did not start");
			Url = "http://127.0.0.1:" + port + "/";
		}

		static string Here([CallerFilePath] string path = null) { return path; }

		public string Post(string path, params string[] fields)
		{
			Dictionary<string, string> form = new Dictionary<string, string>();
			for (int i = 0; i < fields.Length; i += 2) form[fields[i]] = fields[i + 1];
			using (HttpClient http = new HttpClient())
				return http.PostAsync(Url + path, new FormUrlEncodedContent(form)).Result.Content.ReadAsStringAsync().Result;
		}

		public void Dispose() { server.Kill(true); server.Dispose(); }
	}

	public class ServerTests : IClassFixture<ServerFixture>
	{
		ServerFixture s;
		public ServerTests(ServerFixture fixture) { s = fixture; }

		void SignIn(string user)
		{
			UnityEngine.Engine.Reset();
			UnityEngine.Engine.DataPath = Directory.CreateTempSubdirectory().FullName;
			UnityEngine.Random.InitState(1);
			Environment.SetEnvironmentVariable("GAME_SERVER_URL", s.Url);
			Environment.SetEnvironmentVariable("SOCIAL_USER", user);
			GameCenterControl.SignIn();
			Environment.SetEnvironmentVariable("SOCIAL_USER", null);
			for (int i = 0; i < 3; i++) UnityEngine.Engine.Frame();
		}

		[Fact]
		public void SignInLogsTheLocalPlayerInToTheServer()
		{
			SignIn(null);
			Assert.Equal(UnityEngine.Social.localUser.id, GameData.gamecenter_id);
			Assert.True(GameData.nowLogInFlag);
			Assert.Equal("", BackupData.bonusData);
			GameCenterControl.SignIn();
			for (int i = 0; i < 3; i++) UnityEngine.Engine.Frame();
			Assert.StartsWith("[{\"nickName\":", BackupData.bonusData);
		}

		[Fact]
		public void QuitPromptYesUploadsTheSaveAndQuitsOnTheReply()
		{
			SignIn("quitter");
			GameCenterControl.Autosave();
			Assert.False(UnityEngine.Engine.QuitRequested);
			UnityEngine.Engine.Frame();
			Assert.True(UnityEngine.Engine.QuitRequested);
			string saved = SimpleJSON.JSON.Parse(s.Post("restore", "gamecenter_id", GameData.gamecenter_id, "gamecenter_name", "x"))[0]["save_data"].Value;
			Assert.Equal(SaveData.data.ToString(), AES.Decrypt(saved, AES.aesKey));
		}
	}
}
