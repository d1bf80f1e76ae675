/*
 * Turns a URL into a cache file path. The URL's UTF-16 bytes are hashed with SHA-256, folded to 64
 * bits and written as 16 hex digits, then joined with the cache folder, a subfolder and the URL
 * path's extension.
 */
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System;

namespace Lorronix
{
	public static class Extentions
	{
		public static long GetInt64HashCode(this string strText)
		{
			Int64 hashCode = 0;
			// Null or empty input skips hashing and yields 0.
			if (!string.IsNullOrEmpty(strText))
			{
				//Unicode Encode Covering all characterset
				byte[] byteContents = Encoding.Unicode.GetBytes(strText);
				byte[] hashText_Byte;
				using (SHA256CryptoServiceProvider hashText = new SHA256CryptoServiceProvider())
					hashText_Byte = hashText.ComputeHash(byteContents);
				//32Byte Hashed Text -> Int64 FirstPart Hash + SecondPart Hash + ThridPart Hash
				Int64 hashCodeStart = BitConverter.ToInt64(hashText_Byte, 0);
				Int64 hashCodeMedium = BitConverter.ToInt64(hashText_Byte, 8);
				Int64 hashCodeEnd = BitConverter.ToInt64(hashText_Byte, 24);
				hashCode = hashCodeStart ^ hashCodeMedium ^ hashCodeEnd;
			}
			return hashCode;
		}
		public static string GetInt64HashString(this string strText)
		{
			// Padding keeps every name at 16 characters, so a hash of 0 becomes sixteen zeros and
			// negative values print their two's-complement bits.
			return strText.GetInt64HashCode().ToString("x16");		// 16 文字ゼロ埋め 16進
		}
		public static string CachePath(this string url, string subFolder)
		{
			string absPath;
			try
			{
				absPath = new Uri(url).AbsolutePath;
			}
			catch (Exception)
			{
				absPath = url;
			}
			return $@"{Program.PathCache}{subFolder}\{url.GetInt64HashString()}{System.IO.Path.GetExtension(absPath)}";
		}
	}
}
