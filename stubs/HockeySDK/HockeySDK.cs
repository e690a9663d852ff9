// Stand-in for the HockeyApp SDK service: the manager keeps its configuration, and tracked
// events are written to standard output. No network, no sign-in.
using System;
using System.Collections.Generic;
using System.Linq;
using Foundation;
using UIKit;

namespace HockeyApp
{
	public static class MetricsManager
	{
		public static void TrackEvent (string eventName)
		{
			Console.WriteLine ("[metrics] {0}", eventName);
		}

		public static void TrackEvent (string eventName, Dictionary<string, string> properties, Dictionary<string, double> measurements)
		{
			var values = (properties ?? new Dictionary<string, string> ()).Select (p => $"{p.Key}={p.Value}")
				.Concat ((measurements ?? new Dictionary<string, double> ()).Select (m => $"{m.Key}={m.Value}"));
			Console.WriteLine ("[metrics] {0} {1}", eventName, string.Join (" ", values));
		}
	}
}

namespace HockeyApp.iOS
{
	public enum BITLogLevel : ulong
	{
		None = 0,
		Error = 1,
		Warning = 2,
		Debug = 3,
		Verbose = 4,
	}

	public enum BITFeedbackComposeResult : long
	{
		Cancelled = 0,
		Submitted = 1,
	}

	public delegate void BITAuthenticatorIdentifyCallback (bool identified, NSError error);

	public delegate void BITAuthenticatorValidateCallback (bool validated, NSError error);

	public delegate NSString BITLogMessageProvider ();

	public delegate void BITLogHandler (BITLogMessageProvider messageProvider, BITLogLevel logLevel, IntPtr file, IntPtr function, uint line);

	public class BITHockeyAttachment : NSObject
	{
	}

	public class BITHockeyBaseViewController : UIViewController
	{
	}

	public class BITFeedbackComposeViewController : UIViewController
	{
	}

	public class BITFeedbackManager : NSObject
	{
	}

	public class BITAuthenticator : NSObject
	{
		/// <summary>
		/// No sign-in service is here: the installation stays as it is.
		/// </summary>
		public void AuthenticateInstallation ()
		{
		}
	}

	public class BITHockeyManager : NSObject
	{
		public static BITHockeyManager SharedHockeyManager { get; } = new BITHockeyManager ();

		public string AppIdentifier { get; private set; }
		public bool DisableCrashManager { get; set; }
		public bool DisableUpdateManager { get; set; }
		public bool Started { get; private set; }
		public BITAuthenticator Authenticator { get; } = new BITAuthenticator ();

		public void Configure (string appIdentifier)
		{
			AppIdentifier = appIdentifier;
		}

		public void StartManager ()
		{
			// Only sets Started. The HockeyApp SDK's StartManager starts the modules configured so
			// far, but here nothing starts, and DisableCrashManager and DisableUpdateManager are
			// never read.
			Started = true;
		}
	}
}
