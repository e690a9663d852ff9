// Stand-in for the Share plugin: opening a browser writes the address to standard output.
using System;
using System.Threading.Tasks;
using Plugin.Share.Abstractions;

namespace Plugin.Share.Abstractions
{
	public class ShareColor
	{
		public int A { get; set; }
		public int R { get; set; }
		public int G { get; set; }
		public int B { get; set; }
	}

	public class BrowserOptions
	{
		public bool ChromeShowTitle { get; set; }
		public ShareColor ChromeToolbarColor { get; set; }
		public ShareColor SafariBarTintColor { get; set; }
		public ShareColor SafariControlTintColor { get; set; }
		public bool UseSafariReaderMode { get; set; }
		public bool UseSafariWebViewController { get; set; }
	}

	public interface IShare
	{
		Task<bool> OpenBrowser (string url, BrowserOptions options = null);
	}
}

namespace Plugin.Share
{
	public static class CrossShare
	{
		public static IShare Current { get; } = new DeviceShare ();

		class DeviceShare : IShare
		{
			public Task<bool> OpenBrowser (string url, BrowserOptions options = null)
			{
				// Only prints the address and ignores the options; the plugin opens a browser.
				Console.WriteLine ("[screen] browser: {0}", url);
				return Task.FromResult (true);
			}
		}
	}
}
