using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;

using Lorronix.Mastodon;

using Newtonsoft.Json.Linq;

using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Lorronix.Tests
{
	/// <summary>The stand-in Mastodon server of stubs/, started fresh for one test.</summary>
	public sealed class Stub : IDisposable
	{
		public readonly string Url;
		readonly Process process;

		public Stub(int port = 0)
		{
			if (port == 0)
			{
				var listener = new TcpListener(IPAddress.Loopback, 0);
				listener.Start();
				port = ((IPEndPoint)listener.LocalEndpoint).Port;
				listener.Stop();
			}
			Url = $"http://127.0.0.1:{port}";
			string root = AppDomain.CurrentDomain.BaseDirectory;
			while (!Directory.Exists(Path.Combine(root, "stubs"))) root = Path.GetDirectoryName(root);
			process = Process.Start(new ProcessStartInfo("python3", $"stubs/mastodon_stub.py --port {port}") { WorkingDirectory = root, UseShellExecute = false });
			for (int i = 0; i < 100; i++)
			{
				try { new WebClient().DownloadString(Url + "/api/v1/timelines/tag/x"); return; }
				catch (WebException) { Thread.Sleep(100); }
			}
		}

		/// <summary>Signs a seeded user in as another client would and returns the token.</summary>
		public string SignIn(string user)
		{
			var app = Call(null, "POST", "/api/v1/apps", "client_name", "other", "redirect_uris", "urn:ietf:wg:oauth:2.0:oob", "scopes", "read write follow", "website", "http://other.example/");
			var token = Call(null, "POST", "/oauth/token", "grant_type", "password", "client_id", (string)app["client_id"], "client_secret", (string)app["client_secret"], "username", user + "@example.com", "password", user + "pass");
			return (string)token["access_token"];
		}

		/// <summary>One API call as the user of the token, the way curl would make it.</summary>
		public JToken Call(string token, string method, string path, params string[] form)
		{
			using (var wc = new WebClient())
			{
				wc.Encoding = System.Text.Encoding.UTF8;
				if (token != null) wc.Headers.Add("Authorization", "Bearer " + token);
				string body = string.Join("&", Enumerable.Range(0, form.Length / 2).Select(i => form[2 * i] + "=" + Uri.EscapeDataString(form[2 * i + 1])));
				if (method == "GET") return JToken.Parse(wc.DownloadString(Url + path));
				wc.Headers.Add("Content-Type", "application/x-www-form-urlencoded");
				return JToken.Parse(wc.UploadString(Url + path, method, body));
			}
		}

		public JToken Toot(string token, string text, params string[] form)
			=> Call(token, "POST", "/api/v1/statuses", new[] { "status", text }.Concat(form).ToArray());

		/// <summary>Uploads a file as the user of the token and returns the attachment's id.</summary>
		public string Upload(string token, string file)
		{
			using (var wc = new WebClient())
			{
				wc.Headers.Add("Authorization", "Bearer " + token);
				return (string)JToken.Parse(System.Text.Encoding.UTF8.GetString(wc.UploadFile(Url + "/api/v1/media", "POST", file)))["id"];
			}
		}

		public void Follow(string token, string followed) => Call(token, "POST", $"/api/v1/accounts/{Id(followed)}/follow");

		public string Id(string token) => (string)Call(token, "GET", "/api/v1/accounts/verify_credentials")["id"];

		public void Dispose()
		{
			if (!process.HasExited) process.Kill();
			process.WaitForExit();
		}
	}

	/// <summary>The program's main window in a working folder of its own, with its settings file, as a user starts it.</summary>
	public sealed class App : IDisposable
	{
		public static readonly List<string> Messages = new List<string>();
		public static readonly Queue<DialogResult> Answers = new Queue<DialogResult>();
		/// <summary>Acts on the next window opened modally over the main window (a dialog other than a message box).</summary>
		public static Action<Form> OnDialog;
		public static readonly string Folder = Path.Combine(Path.GetTempPath(), "paopao-tests");
		public static string SettingsFile => Path.GetFileNameWithoutExtension(Application.ExecutablePath) + ".xml";
		/// <summary>What the program last asked the desktop to open.</summary>
		public static string Opened()
		{
			string file = Path.Combine(Folder, "opened");
			if (!Pump(3000, () => File.Exists(file) && File.ReadAllText(file).EndsWith("\n"))) return null;
			string url = File.ReadAllText(file).Trim();
			File.Delete(file);
			return url;
		}

		public frmPaopaoMain main;
		readonly System.Windows.Forms.Timer watcher = new System.Windows.Forms.Timer() { Interval = 50 };

		static App()
		{
			// A stand-in for the desktop's opener: it notes what the program asked it to open.
			Directory.CreateDirectory(Path.Combine(Folder, "bin"));
			File.WriteAllText(Path.Combine(Folder, "bin", "xdg-open"), $"#!/bin/sh\necho \"$1\" > '{Folder}/opened'\n");
			Process.Start("chmod", $"+x {Folder}/bin/xdg-open").WaitForExit();
			Environment.SetEnvironmentVariable("PATH", Path.Combine(Folder, "bin") + ":" + Environment.GetEnvironmentVariable("PATH"));
			// A window touched from a thread other than its own throws, so such a call fails its test instead of racing.
			Control.CheckForIllegalCrossThreadCalls = true;
		}

		/// <summary>Starts the program; with <paramref name="fresh"/> from a new working folder, else with the settings left by the last run.</summary>
		public App(bool fresh = true, params ControlInstanceView.PaoInstance[] instances)
		{
			if (fresh && Directory.Exists(Folder))
				foreach (var f in Directory.GetFileSystemEntries(Folder).Where(f => !f.EndsWith("bin")))
					if (Directory.Exists(f)) Directory.Delete(f, true); else File.Delete(f);
			Environment.CurrentDirectory = Folder;
			if (instances.Length > 0)
			{
				var pref = new frmPaopaoMain.PaoPref();
				pref.paoInstances.AddRange(instances);
				pref.prefMainWindow.isCacheAvatarImage = false;
				using (var fs = new FileStream(SettingsFile, FileMode.Create))
					new XmlSerializer(typeof(frmPaopaoMain.PaoPref)).Serialize(fs, pref);
			}
			Messages.Clear();
			Answers.Clear();
			OnDialog = null;
			typeof(Program).GetField("lastSearch", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, DateTime.MinValue);
			watcher.Tick += (s, e) => Answer();
			watcher.Start();
			main = Program.main = new frmPaopaoMain();
			main.Show();
			Pump(200);
		}

		/// <summary>An instance as the sign-in dialog leaves it.</summary>
		public static ControlInstanceView.PaoInstance Instance(string server, string token, bool tootCheck = false)
			=> new ControlInstanceView.PaoInstance()
			{
				name = server,
				tootCheck = tootCheck,
				pref = new frmMastodonAuth.Pref() { server_name = Crypto.Encrypt(server), access_token = Crypto.Encrypt(token) },
			};

		void Answer()
		{
			foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
			{
				if (form.GetType().Name == "MessageBoxForm" && form.Visible)
				{
					Messages.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form));
					var buttons = (MessageBoxButtons)form.GetType().GetField("msgbox_buttons", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
					form.DialogResult = Answers.Count > 0 ? Answers.Dequeue() : buttons == MessageBoxButtons.YesNo ? DialogResult.Yes : DialogResult.OK;
				}
				else if (form.Modal && OnDialog != null && form.Visible)
				{
					var act = OnDialog;
					OnDialog = null;
					// Outside this tick, so that the message boxes it leads to are answered too.
					form.BeginInvoke((Action)(() => act(form)));
				}
			}
		}

		/// <summary>Lets the window work (events, timers, the stream's updates) for a while or until the condition holds.</summary>
		public static bool Pump(int ms, Func<bool> until = null)
		{
			var end = DateTime.Now.AddMilliseconds(ms);
			while (DateTime.Now < end)
			{
				Application.DoEvents();
				if (until != null && until()) return true;
				Thread.Sleep(20);
			}
			return until == null || until();
		}

		public static T Get<T>(object o, string name)
			=> (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);

		public static object Call(object o, string name, params object[] args)
			=> o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, args.Select(a => a.GetType()).ToArray(), null).Invoke(o, args);

		public T Get<T>(string name) => Get<T>(main, name);

		public void Click(string item) => Click(main, item);

		public static void Click(object owner, string item) => Get<ToolStripItem>(owner, item).PerformClick();

		public ControlInstanceView Tab(int index) => (ControlInstanceView)main.tabCtrl.TabPages[index].Tag;

		public ListView List(int index) => Get<ListView>(Tab(index), "lvwToots");

		public static IEnumerable<StatusClass> Toots(ListView list) => list.Items.Cast<ListViewItem>().Select(i => ((ControlInstanceView.RecordInfo)i.Tag).status);

		/// <summary>Selects the toot in the list and opens its menu, as a right click does.</summary>
		public ContextMenuStrip Select(ControlInstanceView view, Func<StatusClass, bool> which)
		{
			main.tabCtrl.SelectedTab = (TabPage)view.Parent;
			var list = Get<ListView>(view, "lvwToots");
			list.SelectedIndices.Clear();
			list.Items.Cast<ListViewItem>().First(i => which(((ControlInstanceView.RecordInfo)i.Tag).status)).Selected = true;
			Pump(50);
			var menu = Get<ContextMenuStrip>(view, "contextMenuStrip1");
			Call(view, "contextMenuStrip1_Opening", menu, new System.ComponentModel.CancelEventArgs());
			return menu;
		}

		public void Dispose()
		{
			foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f != main).ToArray()) form.Close();
			main.Close();
			Pump(100);
			watcher.Dispose();
			main.Dispose();
		}
	}
}
