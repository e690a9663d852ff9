// Stand-in for ZXing.Net.Mobile.Forms: the scanner view decodes the camera's picture (the PGM file
// that PLAYER_CAMERA_IMAGE names) with ZXing.Net while scanning and analysing are both on, and
// raises OnScanResult with what it reads.
using System;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using Xamarin.Forms;
using ZXing.Mobile;

namespace ZXing.Mobile
{
	public class MobileBarcodeScanningOptions
	{
		public bool TryHarder { get; set; } = true;
	}
}

namespace ZXing.Net.Mobile.Forms
{
	public delegate void ScanResultDelegate (Result result);

	public class ZXingScannerView : View
	{
		bool isScanning, isAnalyzing, running;

		public event ScanResultDelegate OnScanResult;

		public MobileBarcodeScanningOptions Options { get; set; } = new MobileBarcodeScanningOptions ();

		/// <summary>
		/// Stored but unused here; in ZXing.Net.Mobile it switches the camera's torch on or off.
		/// </summary>
		public bool IsTorchOn { get; set; }

		public bool IsScanning {
			get => isScanning;
			set { isScanning = value; Run (); }
		}

		public bool IsAnalyzing {
			get => isAnalyzing;
			set { isAnalyzing = value; Run (); }
		}

		void Run ()
		{
			lock (this) {
				if (running || !isScanning || !isAnalyzing)
					return;
				running = true;
			}
			Task.Run (async () => {
				while (isScanning && isAnalyzing) {
					var result = Decode (Environment.GetEnvironmentVariable ("PLAYER_CAMERA_IMAGE"));
					if (result != null && isScanning && isAnalyzing)
						OnScanResult?.Invoke (result);
					await Task.Delay (500);
				}
				lock (this)
					running = false;
				// Turned back on while this loop was ending.
				Run ();
			});
		}

		Result Decode (string path)
		{
			if (string.IsNullOrEmpty (path) || !File.Exists (path))
				return null;
			var (pixels, width, height) = ReadPgm (File.ReadAllBytes (path));
			var reader = new BarcodeReaderGeneric ();
			reader.Options.TryHarder = Options.TryHarder;
			return reader.Decode (new RGBLuminanceSource (pixels, width, height, RGBLuminanceSource.BitmapFormat.Gray8));
		}

		/// <summary>
		/// A binary (P5) graymap with 8-bit samples.
		/// </summary>
		static (byte[], int, int) ReadPgm (byte[] file)
		{
			var offset = 0;
			string Token ()
			{
				var token = new StringBuilder ();
				while (offset < file.Length) {
					var c = (char)file [offset++];
					if (c == '#') {
						while (offset < file.Length && file [offset] != '\n')
							offset++;
					} else if (char.IsWhiteSpace (c)) {
						if (token.Length > 0)
							return token.ToString ();
					} else {
						token.Append (c);
					}
				}
				return token.ToString ();
			}
			if (Token () != "P5")
				throw new InvalidDataException ("The camera picture is not a binary PGM.");
			var width = int.Parse (Token ());
			var height = int.Parse (Token ());
			Token ();
			var pixels = new byte [width * height];
			Array.Copy (file, offset, pixels, 0, pixels.Length);
			return (pixels, width, height);
		}
	}
}

namespace ZXing.Net.Mobile.Forms.iOS
{
	public static class Platform
	{
		public static void Init ()
		{
		}
	}
}
