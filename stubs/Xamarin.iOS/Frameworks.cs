// Stand-in for the Xamarin.iOS SDK's smaller frameworks that the app and the bindings name:
// CoreGraphics, UserNotifications (authorization is granted), QuickLook, CoreLocation, AudioUnit.
using System;
using Foundation;

namespace CoreGraphics
{
	public struct CGRect
	{
		public CGRect (double x, double y, double width, double height)
		{
			X = x;
			Y = y;
			Width = width;
			Height = height;
		}

		public double X { get; }
		public double Y { get; }
		public double Width { get; }
		public double Height { get; }
	}
}

namespace UserNotifications
{
	[Flags]
	public enum UNAuthorizationOptions
	{
		None = 0,
		Badge = 1,
		Sound = 2,
		Alert = 4,
	}

	public class UNUserNotificationCenter : NSObject
	{
		public static UNUserNotificationCenter Current { get; } = new UNUserNotificationCenter ();

		public void RequestAuthorization (UNAuthorizationOptions options, Action<bool, NSError> completionHandler)
		{
			// Calls back at once, on the calling thread and with no prompt, while iOS asks the
			// person first and answers later.
			completionHandler (true, null);
		}
	}
}

namespace QuickLook
{
	public class QLPreviewController : UIKit.UIViewController
	{
	}

	public interface IQLPreviewItem
	{
	}

	public interface QLPreviewControllerDataSource
	{
	}
}

namespace CoreLocation
{
	public class CLLocation : NSObject
	{
	}
}

namespace AudioUnit
{
	public class AudioUnit : NSObject
	{
	}
}
