using System;
using System.IO;
using System.Text;
using System.Security.Cryptography;

namespace BestCommonObj
{
	/// <summary>
	/// Encrypts the passwords saved in configuration files and decrypts them on load. The window
	/// program writes and the command-line program reads the same files, so both go through here.
	/// An empty password encrypts to a non-empty string and decrypts back to empty.
	/// </summary>
	public class Encrypter
	{
		private static readonly byte[] m_Key = Encoding.ASCII.GetBytes("SQLDBCompare-ElteBex-Password-K");
		private static readonly byte[] m_IV = Encoding.ASCII.GetBytes("SQLDBCompare-IV!");

		public static string EncryptString(string strPlain)
		{
			byte[] plain = Encoding.UTF8.GetBytes(strPlain ?? "");
			return Convert.ToBase64String(Transform(plain, true));
		}

		/// <summary>
		/// An empty stored value, as a hand-written file may hold, is an empty password.
		/// </summary>
		public static string DecryptString(string strEncrypted)
		{
			if (string.IsNullOrEmpty(strEncrypted))
				return "";
			byte[] cipher = Convert.FromBase64String(strEncrypted ?? "");
			return Encoding.UTF8.GetString(Transform(cipher, false));
		}

		private static byte[] Transform(byte[] data, bool bEncrypt)
		{
			using (RijndaelManaged aes = new RijndaelManaged())
			{
				aes.Key = new Rfc2898DeriveBytes(m_Key, m_IV, 1000).GetBytes(32);
				aes.IV = m_IV;
				ICryptoTransform transform = bEncrypt ? aes.CreateEncryptor() : aes.CreateDecryptor();
				return transform.TransformFinalBlock(data, 0, data.Length);
			}
		}
	}
}
