// Stand-in for CodeStage Anti-Cheat Toolkit's ObscuredPrefs: PlayerPrefs with obfuscated keys and checksummed, obfuscated values.
using System;
using System.Text;
using UnityEngine;

namespace CodeStage.AntiCheat.ObscuredTypes
{
	public static partial class ObscuredPrefs
	{
		/// Called when a stored value no longer matches its checksum.
		public static Action onAlterationDetected;
		const string cryptoKey = "e806f6";

		static string Xor(string text)
		{
			var sb = new StringBuilder(text.Length);
			for (int i = 0; i < text.Length; i++) sb.Append((char)(text[i] ^ cryptoKey[i % cryptoKey.Length]));
			return sb.ToString();
		}

		static string Checksum(string text)
		{
			uint h = 2166136261;
			foreach (char c in text) h = (h ^ c) * 16777619;
			return h.ToString("x8");
		}

		static string PrefsKey(string key) { return Convert.ToBase64String(Encoding.UTF8.GetBytes(Xor(key))); }

		static void SetString(string key, string value)
		{
			PlayerPrefs.SetString(PrefsKey(key), Convert.ToBase64String(Encoding.UTF8.GetBytes(Xor(value + "|" + Checksum(value)))));
		}

		/// Null when the key is missing or its stored value was altered (then onAlterationDetected is raised once,
		/// and the value that its handler stored is the answer, if it checks out).
		static string GetString(string key, bool again = false)
		{
			string stored = PlayerPrefs.GetString(PrefsKey(key), null);
			if (string.IsNullOrEmpty(stored)) return null;
			try
			{
				string plain = Xor(Encoding.UTF8.GetString(Convert.FromBase64String(stored)));
				int cut = plain.LastIndexOf('|');
				if (cut >= 0 && plain.Substring(cut + 1) == Checksum(plain.Substring(0, cut))) return plain.Substring(0, cut);
			}
			catch (FormatException) { }
			if (again || onAlterationDetected == null) return null;
			onAlterationDetected();
			return GetString(key, true);
		}

		public static void SetBool(string key, bool value) { SetString(key, value ? "1" : "0"); }
		public static bool GetBool(string key, bool defaultValue = false)
		{
			string value = GetString(key);
			return value == null ? defaultValue : value == "1";
		}
	}
}
