/*
 * Encrypts and decrypts strings with AES in CBC mode, turning any key string into a 256-bit key,
 * so Decrypt reads exactly what Encrypt writes.
 */
using System;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// AES-256 over UTF-8 text; the output is Base64 of a random IV followed by the cipher text.
/// </summary>
public static class AES
{
	public static string aesKey = "bS7q2LxW9mRt4Vc8NpZe3Hy6Ug1Ka5Jd";

	static Aes Create(string key)
	{
		Aes aes = Aes.Create();
		// SHA-256 of the UTF-8 key is always 32 bytes, so a key string of any length selects
		// AES-256.
		aes.Key = SHA256.HashData(Encoding.UTF8.GetBytes(key));
		return aes;
	}

	public static string Encrypt(this string text, string key)
	{
		using (Aes aes = Create(key))
		{
			byte[] plain = Encoding.UTF8.GetBytes(text);
			byte[] cipher = aes.EncryptCbc(plain, aes.IV);
			byte[] all = new byte[aes.IV.Length + cipher.Length];
			aes.IV.CopyTo(all, 0);
			cipher.CopyTo(all, aes.IV.Length);
			return Convert.ToBase64String(all);
		}
	}

	public static string Decrypt(this string text, string key)
	{
		using (Aes aes = Create(key))
		{
			byte[] all = Convert.FromBase64String(text);
			byte[] iv = new byte[16];
			// The first 16 bytes (one AES block) are the IV that Encrypt put in front; input
			// shorter than 16 bytes throws here.
			Array.Copy(all, iv, 16);
			return Encoding.UTF8.GetString(aes.DecryptCbc(new ReadOnlySpan<byte>(all, 16, all.Length - 16), iv));
		}
	}
}
