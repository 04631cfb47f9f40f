/*
 * Returns the MD5 digest of a string's UTF-8 bytes as 32 lowercase hexadecimal characters.
 */
using System;
using System.Text;

namespace dravevel
{
	public class MD5
	{
		public static string Crypt(string text)
		{
			byte[] hash = System.Security.Cryptography.MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(text));
			return BitConverter.ToString(hash).Replace("-", "").ToLower();
		}
	}
}
