using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace Lorronix
{
	static class Program
	{
		/// <summary>The main window, owner of the other windows.</summary>
		public static frmPaopaoMain main;

		/// <summary>The image cache folder in the working folder, ending with a separator.</summary>
		public static readonly string PathCache = "cache" + Path.DirectorySeparatorChar;

		private static DateTime lastSearch = DateTime.MinValue;

		/// <summary>Searches may be started again only 5 seconds after the last one began: true tells the user to wait.</summary>
		public static bool RetryTimer()
		{
			if (DateTime.Now - lastSearch < TimeSpan.FromSeconds(5))
			{
				MessageBox.Show("検索の間隔が短すぎます\nしばらく待ってから再度お試しください", main?.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return true;
			}
			lastSearch = DateTime.Now;
			return false;
		}

		/// <summary>Opens a web address in the browser. Mono's shell execute opens no address, so there the desktop's xdg-open is asked.</summary>
		public static void OpenUrl(string url)
		{
			Process.Start(Environment.OSVersion.Platform == PlatformID.Unix ? new ProcessStartInfo("xdg-open", $"\"{url}\"") : new ProcessStartInfo(url));
		}

		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			main = new frmPaopaoMain();
			Application.Run(main);
		}
	}
}
