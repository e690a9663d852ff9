// Stand-in for the Xamarin.iOS SDK's UIKit namespace: the host's part of starting the app
// (UIApplication.Main), windows and view controllers that keep their root, presented and
// dismissed controllers, alerts, and the device facts the app asks for. What a person would see
// appear is written as one line to standard output; standard input is the person's hand.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using CoreGraphics;
using Foundation;

namespace UIKit
{
	public enum UIEventSubtype
	{
		None = 0,
		MotionShake = 1,
	}

	public enum UIStatusBarStyle
	{
		Default,
		LightContent,
	}

	[Flags]
	public enum UIViewAutoresizing
	{
		None = 0,
		FlexibleWidth = 2,
		FlexibleHeight = 16,
		FlexibleDimensions = FlexibleWidth | FlexibleHeight,
	}

	[Flags]
	public enum UIUserNotificationType
	{
		None = 0,
		Badge = 1,
		Sound = 2,
		Alert = 4,
	}

	public enum UIAlertControllerStyle
	{
		ActionSheet,
		Alert,
	}

	public enum UIAlertActionStyle
	{
		Default,
	}

	public enum UIImagePickerControllerCameraDevice
	{
		Rear,
		Front,
	}

	public class UIEvent : NSObject
	{
	}

	public class UIResponder : NSObject
	{
		public virtual void MotionEnded (UIEventSubtype motion, UIEvent evt)
		{
		}
	}

	public class UIApplication : UIResponder
	{
		public static UIApplication SharedApplication { get; private set; }

		public UIApplicationDelegate Delegate { get; set; }

		public bool IdleTimerDisabled { get; set; }

		public UIWindow KeyWindow { get; internal set; }

		public void RegisterUserNotificationSettings (UIUserNotificationSettings settings)
		{
		}

		/// <summary>
		/// Starts the app as the host does: makes the classes registered under the two names the
		/// shared application and its delegate, launches, then runs the main thread's queue until
		/// the process ends. A line "shake" on standard input shakes the device; "look",
		/// "tap &lt;text&gt;" and "back" touch the screen.
		/// </summary>
		public static void Main (string[] args, string principalClassName, string delegateClassName)
		{
			NSObject.SetMainThread ();
			// An iOS app always has its Documents folder.
			Environment.GetFolderPath (Environment.SpecialFolder.MyDocuments, Environment.SpecialFolderOption.Create);
			var app = (UIApplication)Activator.CreateInstance (FindRegistered (principalClassName) ?? typeof (UIApplication));
			SharedApplication = app;
			app.Delegate = (UIApplicationDelegate)Activator.CreateInstance (FindRegistered (delegateClassName));

			new Thread (() => {
				string line;
				while ((line = Console.In.ReadLine ()) != null) {
					var command = line.Trim ();
					if (command == "shake")
						app.BeginInvokeOnMainThread (() => app.MotionEnded (UIEventSubtype.MotionShake, new UIEvent ()));
					else if (command != "")
						app.BeginInvokeOnMainThread (() => app.Touch (command));
				}
			}) { IsBackground = true, Name = "Device input" }.Start ();

			app.Delegate.FinishedLaunching (app, new NSDictionary ());
			NSObject.RunMainLoop ();
		}

		/// <summary>
		/// The touch screen, on the controller on top of the key window: "look" writes what it
		/// shows, "tap &lt;text&gt;" taps that text on it, "back" is the navigation bar's back button.
		/// </summary>
		void Touch (string command)
		{
			var top = KeyWindow?.TopViewController;
			if (top == null)
				return;
			if (command == "look")
				Console.WriteLine ("[screen] look: " + string.Join ("\n[screen]   ", top.Look ().Where (t => !string.IsNullOrWhiteSpace (t)).Select (t => t.Replace ('\n', ' '))));
			else if (!(command == "back" ? top.Back () : command.StartsWith ("tap ") && top.Tap (command.Substring (4).Trim ())))
				Console.WriteLine ("[screen] not on the screen: {0}", command);
		}

		static Type FindRegistered (string name)
		{
			return AppDomain.CurrentDomain.GetAssemblies ()
				.Where (a => !a.IsDynamic)
				.SelectMany (a => { try { return a.GetTypes (); } catch (ReflectionTypeLoadException e) { return e.Types.Where (t => t != null).ToArray (); } })
				.FirstOrDefault (t => t.GetCustomAttribute<RegisterAttribute> (false)?.Name == name);
		}
	}

	public class UIApplicationDelegate : UIResponder
	{
		public virtual UIWindow Window { get; set; }

		public virtual bool WillFinishLaunching (UIApplication application, NSDictionary launchOptions) => true;

		public virtual bool FinishedLaunching (UIApplication application, NSDictionary launchOptions) => true;

		public virtual void OnActivated (UIApplication application)
		{
		}
	}

	public class UIColor : NSObject
	{
		public static UIColor White { get; } = FromWhiteAlpha (1, 1);
		public static UIColor Clear { get; } = FromWhiteAlpha (0, 0);

		public static UIColor FromWhiteAlpha (float white, float alpha) => new UIColor ();
	}

	public class UIFont : NSObject
	{
		public static UIFont BoldSystemFontOfSize (float size) => new UIFont ();
	}

	public class UIScreen : NSObject
	{
		public static UIScreen MainScreen { get; } = new UIScreen ();

		public CGRect Bounds { get; } = new CGRect (0, 0, 375, 667);
	}

	public class UIDevice : NSObject
	{
		public static UIDevice CurrentDevice { get; } = new UIDevice ();

		/// <summary>
		/// The machine's name.
		/// </summary>
		public string Name => Environment.MachineName;

		public string SystemVersion => "12.0";

		public bool CheckSystemVersion (int major, int minor) => new Version (SystemVersion) >= new Version (major, minor);
	}

	public class UIView : UIResponder
	{
		readonly List<UIView> subviews = new List<UIView> ();

		public UIView ()
		{
		}

		public UIView (CGRect frame)
		{
			Frame = frame;
		}

		public CGRect Frame { get; set; }
		public CGRect Bounds => new CGRect (0, 0, Frame.Width, Frame.Height);
		public UIViewAutoresizing AutoresizingMask { get; set; }
		public UIColor BackgroundColor { get; set; }
		public bool Hidden { get; set; }
		public UIView[] Subviews => subviews.ToArray ();

		public void AddSubview (UIView view)
		{
			subviews.Add (view);
		}
	}

	public class UIScrollView : UIView
	{
		public bool PagingEnabled { get; set; }
		public bool ScrollEnabled { get; set; } = true;
	}

	public class UITextView : UIScrollView
	{
		public string Text { get; set; }

		public override string ToString () => "text " + Text;
	}

	public class UILabel : UIView
	{
		public string Text { get; set; }
		public UIFont Font { get; set; }
		public UIColor TextColor { get; set; }
	}

	public class UITableView : UIScrollView
	{
	}

	public class UITableViewCell : UIView
	{
		public UILabel TextLabel { get; } = new UILabel ();
	}

	public class UIWindow : UIView
	{
		public UIWindow ()
			: this (UIScreen.MainScreen.Bounds)
		{
		}

		public UIWindow (CGRect frame)
			: base (frame)
		{
		}

		public UIViewController RootViewController { get; set; }

		/// <summary>
		/// The root controller, or the last one presented over it.
		/// </summary>
		public UIViewController TopViewController {
			get {
				var top = RootViewController;
				while (top?.PresentedViewController != null)
					top = top.PresentedViewController;
				return top;
			}
		}

		public void MakeKeyAndVisible ()
		{
			Hidden = false;
			UIApplication.SharedApplication.KeyWindow = this;
			Console.WriteLine ("[screen] window: {0}", RootViewController);
			RootViewController?.ViewWillAppear (false);
		}
	}

	public class UIViewController : UIResponder
	{
		UIView view;

		public UIView View {
			get {
				if (view == null) {
					view = new UIView (UIScreen.MainScreen.Bounds);
					ViewDidLoad ();
				}
				return view;
			}
			set => view = value;
		}

		public string Title { get; set; }

		public UIViewController PresentedViewController { get; private set; }

		public UIViewController PresentingViewController { get; private set; }

		public virtual void ViewDidLoad ()
		{
		}

		public virtual bool PrefersStatusBarHidden () => false;

		public virtual UIStatusBarStyle PreferredStatusBarStyle () => UIStatusBarStyle.Default;

		public virtual void PresentViewController (UIViewController viewController, bool animated, Action completionHandler)
		{
			PresentedViewController = viewController;
			viewController.PresentingViewController = this;
			Console.WriteLine (viewController is UIAlertController ? "[screen] {0}" : "[screen] present: {0}", viewController);
			// A full-screen controller covers this one; an alert leaves it in view.
			if (!(viewController is UIAlertController))
				ViewWillDisappear (animated);
			viewController.ViewWillAppear (animated);
			completionHandler?.Invoke ();
		}

		public virtual void DismissViewController (bool animated, Action completionHandler)
		{
			var presented = PresentedViewController;
			if (presented != null) {
				PresentedViewController = null;
				Console.WriteLine ("[screen] dismiss: {0}", presented);
				presented.ViewWillDisappear (animated);
				if (!(presented is UIAlertController))
					ViewWillAppear (animated);
			}
			completionHandler?.Invoke ();
		}

		public virtual void ViewWillAppear (bool animated)
		{
		}

		public virtual void ViewWillDisappear (bool animated)
		{
		}

		/// <summary>
		/// What this controller shows on the touch screen, as lines of text, the first naming it,
		/// then the texts of the labels and text views under its view, in order.
		/// </summary>
		public virtual IEnumerable<string> Look () => new [] { ToString () }.Concat (Texts (View));

		static IEnumerable<string> Texts (UIView view)
		{
			var text = view is UILabel label ? label.Text : (view as UITextView)?.Text;
			return new [] { text }.Concat (view.Subviews.SelectMany (Texts));
		}

		/// <summary>
		/// Taps the text on what this controller shows: false when it is not there.
		/// </summary>
		public virtual bool Tap (string text) => false;

		/// <summary>
		/// The navigation bar's back button: false when there is none to go back with.
		/// </summary>
		public virtual bool Back () => false;

		public override string ToString () => Title ?? GetType ().Name;
	}

	public class UIAlertAction : NSObject
	{
		internal Action<UIAlertAction> Handler;

		public string Title { get; private set; }

		public static UIAlertAction Create (string title, UIAlertActionStyle style, Action<UIAlertAction> handler)
		{
			return new UIAlertAction { Title = title, Handler = handler };
		}
	}

	/// <summary>
	/// An alert or action sheet: it stays on top of the screen until one of its buttons is tapped.
	/// </summary>
	public class UIAlertController : UIViewController
	{
		readonly List<UIAlertAction> actions = new List<UIAlertAction> ();

		public string Message { get; set; }

		public UIAlertControllerStyle PreferredStyle { get; private set; }

		public static UIAlertController Create (string title, string message, UIAlertControllerStyle preferredStyle)
		{
			return new UIAlertController { Title = title, Message = message, PreferredStyle = preferredStyle };
		}

		public void AddAction (UIAlertAction action) => actions.Add (action);

		public override bool Tap (string text)
		{
			var action = actions.FirstOrDefault (a => a.Title == text);
			if (action == null)
				return false;
			PresentingViewController.DismissViewController (true, () => action.Handler?.Invoke (action));
			return true;
		}

		public override string ToString ()
		{
			var texts = new [] { Title, Message }.Concat (actions.Select (a => a.Title)).Where (t => t != null);
			return (PreferredStyle == UIAlertControllerStyle.Alert ? "alert: " : "action sheet: ") + string.Join (" | ", texts);
		}
	}

	public class UIImagePickerController : UIViewController
	{
		/// <summary>
		/// The camera is the picture file that PLAYER_CAMERA_IMAGE names (a PGM): there is one
		/// when that file exists.
		/// </summary>
		public static bool IsCameraDeviceAvailable (UIImagePickerControllerCameraDevice cameraDevice)
		{
			var path = Environment.GetEnvironmentVariable ("PLAYER_CAMERA_IMAGE");
			return !string.IsNullOrEmpty (path) && File.Exists (path);
		}
	}

	public class UIUserNotificationSettings : NSObject
	{
		public static UIUserNotificationSettings GetSettingsForTypes (UIUserNotificationType types, NSSet categories)
		{
			return new UIUserNotificationSettings ();
		}
	}

	// Protocols the bindings adopt.

	public interface UITableViewDataSource
	{
	}

	public interface UITableViewDelegate
	{
	}

	public interface UIScrollViewDelegate
	{
	}

	public interface UIActionSheetDelegate
	{
	}

	public interface UIAlertViewDelegate
	{
	}
}
