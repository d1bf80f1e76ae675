namespace Paopao.Properties
{
	using System.Drawing;
	using System.Globalization;
	using System.Resources;

	/// <summary>The program's images, icon and licence text, read from Resources.resx.</summary>
	internal static class Resources
	{
		private static ResourceManager resourceMan;
		private static readonly CultureInfo resourceCulture = null;

		internal static ResourceManager ResourceManager
			=> resourceMan ?? (resourceMan = new ResourceManager("Paopao.Properties.Resources", typeof(Resources).Assembly));

		internal static Bitmap _lock => (Bitmap)ResourceManager.GetObject("lock", resourceCulture);
		internal static Bitmap _private => (Bitmap)ResourceManager.GetObject("private", resourceCulture);
		internal static Bitmap _public => (Bitmap)ResourceManager.GetObject("public", resourceCulture);
		internal static Bitmap about => (Bitmap)ResourceManager.GetObject("about", resourceCulture);
		internal static Bitmap accountinfo => (Bitmap)ResourceManager.GetObject("accountinfo", resourceCulture);
		internal static Bitmap acct_action => (Bitmap)ResourceManager.GetObject("acct_action", resourceCulture);
		internal static Bitmap acct_block => (Bitmap)ResourceManager.GetObject("acct_block", resourceCulture);
		internal static Bitmap acct_mute => (Bitmap)ResourceManager.GetObject("acct_mute", resourceCulture);
		internal static Bitmap amazon => (Bitmap)ResourceManager.GetObject("amazon", resourceCulture);
		internal static Bitmap apps => (Bitmap)ResourceManager.GetObject("apps", resourceCulture);
		internal static Bitmap AttachFile => (Bitmap)ResourceManager.GetObject("AttachFile", resourceCulture);
		internal static Bitmap boost => (Bitmap)ResourceManager.GetObject("boost", resourceCulture);
		internal static Bitmap boost_mute => (Bitmap)ResourceManager.GetObject("boost_mute", resourceCulture);
		internal static Bitmap browser => (Bitmap)ResourceManager.GetObject("browser", resourceCulture);
		internal static Bitmap cached => (Bitmap)ResourceManager.GetObject("cached", resourceCulture);
		internal static Bitmap changfont => (Bitmap)ResourceManager.GetObject("changfont", resourceCulture);
		internal static Bitmap check => (Bitmap)ResourceManager.GetObject("check", resourceCulture);
		internal static Bitmap clipCopy => (Bitmap)ResourceManager.GetObject("clipCopy", resourceCulture);
		internal static Bitmap conecting => (Bitmap)ResourceManager.GetObject("conecting", resourceCulture);
		internal static Bitmap direct => (Bitmap)ResourceManager.GetObject("direct", resourceCulture);
		internal static Bitmap down => (Bitmap)ResourceManager.GetObject("down", resourceCulture);
		internal static Bitmap escape => (Bitmap)ResourceManager.GetObject("escape", resourceCulture);
		internal static Bitmap fav => (Bitmap)ResourceManager.GetObject("fav", resourceCulture);
		internal static Bitmap Federated => (Bitmap)ResourceManager.GetObject("Federated", resourceCulture);
		internal static Bitmap home => (Bitmap)ResourceManager.GetObject("home", resourceCulture);
		internal static Bitmap infoPanel => (Bitmap)ResourceManager.GetObject("infoPanel", resourceCulture);
		internal static Bitmap instance => (Bitmap)ResourceManager.GetObject("instance", resourceCulture);
		internal static Bitmap link => (Bitmap)ResourceManager.GetObject("link", resourceCulture);
		internal static Bitmap lisence => (Bitmap)ResourceManager.GetObject("lisence", resourceCulture);
		internal static Bitmap local => (Bitmap)ResourceManager.GetObject("local", resourceCulture);
		internal static Bitmap menuInfo => (Bitmap)ResourceManager.GetObject("menuInfo", resourceCulture);
		internal static Bitmap menuSearch => (Bitmap)ResourceManager.GetObject("menuSearch", resourceCulture);
		internal static Bitmap menuShowing => (Bitmap)ResourceManager.GetObject("menuShowing", resourceCulture);
		internal static Bitmap minus => (Bitmap)ResourceManager.GetObject("minus", resourceCulture);
		internal static Bitmap multitab => (Bitmap)ResourceManager.GetObject("multitab", resourceCulture);
		internal static Bitmap mute => (Bitmap)ResourceManager.GetObject("mute", resourceCulture);
		internal static Bitmap nico => (Bitmap)ResourceManager.GetObject("nico", resourceCulture);
		internal static Bitmap picture => (Bitmap)ResourceManager.GetObject("picture", resourceCulture);
		internal static Bitmap pixiv => (Bitmap)ResourceManager.GetObject("pixiv", resourceCulture);
		internal static Bitmap plus => (Bitmap)ResourceManager.GetObject("plus", resourceCulture);
		internal static Bitmap power => (Bitmap)ResourceManager.GetObject("power", resourceCulture);
		internal static Bitmap Rela => (Bitmap)ResourceManager.GetObject("Rela", resourceCulture);
		internal static Bitmap remove => (Bitmap)ResourceManager.GetObject("remove", resourceCulture);
		internal static Bitmap removeCache => (Bitmap)ResourceManager.GetObject("removeCache", resourceCulture);
		internal static Bitmap reply => (Bitmap)ResourceManager.GetObject("reply", resourceCulture);
		internal static Bitmap reply_rec => (Bitmap)ResourceManager.GetObject("reply_rec", resourceCulture);
		internal static Bitmap report => (Bitmap)ResourceManager.GetObject("report", resourceCulture);
		internal static Bitmap search => (Bitmap)ResourceManager.GetObject("search", resourceCulture);
		internal static Bitmap sensitive => (Bitmap)ResourceManager.GetObject("sensitive", resourceCulture);
		internal static Bitmap setting => (Bitmap)ResourceManager.GetObject("setting", resourceCulture);
		internal static Bitmap stopscroll => (Bitmap)ResourceManager.GetObject("stopscroll", resourceCulture);
		internal static Bitmap storage => (Bitmap)ResourceManager.GetObject("storage", resourceCulture);
		internal static Bitmap tabSearch => (Bitmap)ResourceManager.GetObject("tabSearch", resourceCulture);
		internal static Bitmap tag => (Bitmap)ResourceManager.GetObject("tag", resourceCulture);
		internal static Bitmap tootHide => (Bitmap)ResourceManager.GetObject("tootHide", resourceCulture);
		internal static Bitmap tootTree => (Bitmap)ResourceManager.GetObject("tootTree", resourceCulture);
		internal static Bitmap topmost => (Bitmap)ResourceManager.GetObject("topmost", resourceCulture);
		internal static Bitmap unlinked => (Bitmap)ResourceManager.GetObject("unlinked", resourceCulture);
		internal static Bitmap youtube => (Bitmap)ResourceManager.GetObject("youtube", resourceCulture);
		internal static Icon mainIcon => (Icon)ResourceManager.GetObject("mainIcon", resourceCulture);
		internal static string LicenseInfo => ResourceManager.GetString("LicenseInfo", resourceCulture);
	}
}
