using System.Collections.Generic;

namespace Lorronix
{
	/// <summary>Turns common emoji shortcodes into their characters.</summary>
	public static class Emoji
	{
		static readonly Dictionary<string, string> table = new Dictionary<string, string>()
		{
			{ "smile", "😄" }, { "laughing", "😆" }, { "joy", "😂" }, { "wink", "😉" }, { "blush", "😊" },
			{ "cry", "😢" }, { "sob", "😭" }, { "angry", "😠" }, { "thinking", "🤔" }, { "scream", "😱" },
			{ "heart", "❤" }, { "star", "⭐" }, { "fire", "🔥" }, { "tada", "🎉" }, { "sparkles", "✨" },
			{ "thumbsup", "👍" }, { "+1", "👍" }, { "thumbsdown", "👎" }, { "-1", "👎" }, { "clap", "👏" },
			{ "pray", "🙏" }, { "ok_hand", "👌" }, { "wave", "👋" }, { "eyes", "👀" }, { "elephant", "🐘" },
		};

		/// <summary>The character of a shortcode; an unknown name comes back as :name: unchanged.</summary>
		public static string Name2Char(string name)
		{
			return table.TryGetValue(name, out string c) ? c : $":{name}:";
		}
	}
}
