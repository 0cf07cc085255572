/*
 * Turns text into AES cipher text keyed by a password, and back again. Both directions get their
 * cipher from CreateCipher, which derives a 32-byte key with PBKDF2 over the class's constant
 * salt, so one password always gives one key. EncryptString puts a fresh random IV in front of the
 * cipher text, and DecryptString reads that IV back before decrypting the rest.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace HomePage
{
	/// <summary>
	/// Encrypts the data file's text with AES, keyed from a password. The output is Base64 text:
	/// a random IV followed by the cipher text.
	/// </summary>
	public class EncryptDecrypt
	{
		private static readonly byte[] bytSalt = Encoding.ASCII.GetBytes("HomePageSecureData");

		public string EncryptString(string strText, string strPassword)
		{
			RijndaelManaged objCipher = CreateCipher(strPassword);
			objCipher.GenerateIV();
			byte[] bytData = Encoding.UTF8.GetBytes(strText);
			MemoryStream objStream = new MemoryStream();
			objStream.Write(objCipher.IV, 0, objCipher.IV.Length);
			byte[] bytEncrypted = objCipher.CreateEncryptor().TransformFinalBlock(bytData, 0, bytData.Length);
			objStream.Write(bytEncrypted, 0, bytEncrypted.Length);
			return Convert.ToBase64String(objStream.ToArray());
		}

		public string DecryptString(string strText, string strPassword)
		{
			// Blank or whitespace-only input decrypts to an empty string without touching the
			// cipher.
			if (strText.Trim().Length == 0)
				return "";
			byte[] bytData = Convert.FromBase64String(strText);
			RijndaelManaged objCipher = CreateCipher(strPassword);
			// 16 bytes is the default 128-bit block, which is the IV size GenerateIV writes in
			// front.
			byte[] bytIV = new byte[16];
			Array.Copy(bytData, bytIV, 16);
			objCipher.IV = bytIV;
			byte[] bytDecrypted = objCipher.CreateDecryptor().TransformFinalBlock(bytData, 16, bytData.Length - 16);
			return Encoding.UTF8.GetString(bytDecrypted);
		}

		private RijndaelManaged CreateCipher(string strPassword)
		{
			Rfc2898DeriveBytes objKey = new Rfc2898DeriveBytes(strPassword, bytSalt, 1000);
			RijndaelManaged objCipher = new RijndaelManaged();
			objCipher.Key = objKey.GetBytes(32);
			return objCipher;
		}
	}
}
