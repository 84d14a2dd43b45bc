// Stands in for UnityEngine.Social and UnityEngine.SocialPlatforms: signs in the machine's user as the local player and keeps reported best scores.
// The host setting SOCIAL_USER (environment variable), when set, names the signed-in account instead (a second player on one machine).
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
	public interface IUserProfile { string userName { get; } string id { get; } }
	public interface ILocalUser : IUserProfile
	{
		void Authenticate(Action<bool> callback);
	}

	public partial class LocalUser : ILocalUser
	{
		public string userName { get; private set; }
		public string id { get; private set; }
		public void Authenticate(Action<bool> callback)
		{
			userName = Environment.GetEnvironmentVariable("SOCIAL_USER") ?? Environment.UserName;
			id = "local:" + userName;
			if (callback != null) callback(true);
		}
	}
}

namespace UnityEngine
{
	public static partial class Social
	{
		static LocalUser user = new LocalUser();
		static Social() { Engine.OnReset += Reset; }
		static readonly Dictionary<string, long> best = new Dictionary<string, long>();
		public static ILocalUser localUser { get { return user; } }

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			long old;
			if (!best.TryGetValue(board, out old) || score > old) best[board] = score;
			if (callback != null) callback(true);
		}
		public static void ShowLeaderboardUI()
		{
			Debug.Log("Social: leaderboard shown");
			foreach (var b in best) Debug.Log("Social: " + b.Key + " best " + b.Value);
		}
		// Signed out with no scores, on Engine.Reset.
		static void Reset() { user = new LocalUser(); best.Clear(); }
	}
}
