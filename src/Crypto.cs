using System;
using System.Security.Cryptography;
using System.Text;

namespace Lorronix
{
	/// <summary>Keeps the settings' server name and token unreadable: encrypted for the current user, as Base64 text.</summary>
	public static class Crypto
	{
		public static string Encrypt(string text)
		{
			byte[] data = ProtectedData.Protect(Encoding.UTF8.GetBytes(text), null, DataProtectionScope.CurrentUser);
			return Convert.ToBase64String(data);
		}

		public static string Decrypt(string text)
		{
			byte[] data = ProtectedData.Unprotect(Convert.FromBase64String(text), null, DataProtectionScope.CurrentUser);
			return Encoding.UTF8.GetString(data);
		}
	}
}
