// Stand-in for the Xamarin.iOS SDK's Foundation namespace: NSObject with its handle and the main
// thread, the few value classes the app and the bindings name, and the program's bundle.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Reflection;
using System.Threading;

namespace Foundation
{
	public class NSObject
	{
		static readonly BlockingCollection<Action> mainQueue = new BlockingCollection<Action> ();
		static Thread mainThread;

		public NSObject ()
		{
			// The handle is just the next number from the registry here, while on Xamarin.iOS it
			// points at the object's native Objective-C counterpart.
			Handle = ObjCRuntime.Runtime.Register (this);
		}

		public IntPtr Handle { get; }

		public static bool IsMainThread => Thread.CurrentThread == mainThread;

		/// <summary>
		/// Makes the calling thread the main thread and runs what is queued for it, for ever.
		/// </summary>
		internal static void RunMainLoop ()
		{
			mainThread = Thread.CurrentThread;
			foreach (var action in mainQueue.GetConsumingEnumerable ()) {
				try {
					action ();
				} catch (Exception ex) {
					Console.Error.WriteLine (ex);
				}
			}
		}

		internal static void SetMainThread () => mainThread = Thread.CurrentThread;

		public void InvokeOnMainThread (Action action)
		{
			if (IsMainThread) {
				action ();
				return;
			}
			Exception error = null;
			using (var done = new ManualResetEventSlim ()) {
				mainQueue.Add (() => {
					try {
						action ();
					} catch (Exception ex) {
						error = ex;
					} finally {
						done.Set ();
					}
				});
				done.Wait ();
			}
			if (error != null)
				throw new TargetInvocationException (error);
		}

		public void BeginInvokeOnMainThread (Action action)
		{
			mainQueue.Add (action);
		}
	}

	[AttributeUsage (AttributeTargets.Class | AttributeTargets.Interface)]
	public class RegisterAttribute : Attribute
	{
		public RegisterAttribute () { }
		public RegisterAttribute (string name) { Name = name; }
		public string Name { get; set; }
	}

	[AttributeUsage (AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Constructor)]
	public class ExportAttribute : Attribute
	{
		public ExportAttribute (string selector) { Selector = selector; }
		public string Selector { get; }
	}

	public class PreserveAttribute : Attribute
	{
		public bool Conditional { get; set; }
	}

	[AttributeUsage (AttributeTargets.Interface | AttributeTargets.Class)]
	public class ModelAttribute : Attribute
	{
	}

	[AttributeUsage (AttributeTargets.Interface | AttributeTargets.Class)]
	public class ProtocolAttribute : Attribute
	{
	}

	public class NSString : NSObject
	{
		readonly string value;

		public NSString (string value) { this.value = value; }

		public override string ToString () => value;
	}

	public class NSError : NSObject
	{
		public NSError (string domain, int code)
		{
			Domain = domain;
			Code = code;
		}

		public string Domain { get; }
		public int Code { get; }
	}

	public class NSData : NSObject
	{
	}

	public class NSArray : NSObject
	{
	}

	public class NSSet : NSObject
	{
	}

	public class NSIndexPath : NSObject
	{
	}

	public class NSDictionary : NSObject
	{
	}

	public class NSUrl : NSObject
	{
		public NSUrl (string path, bool isDirectory)
		{
			Path = path;
		}

		public string Path { get; }

		public override string ToString () => new Uri (System.IO.Path.GetFullPath (Path)).AbsoluteUri;
	}

	public class NSBundle : NSObject
	{
		public static NSBundle MainBundle { get; } = new NSBundle ();

		/// <summary>
		/// The program's folder.
		/// </summary>
		public string ResourcePath => AppContext.BaseDirectory;

		/// <summary>
		/// The entry assembly's name here, while on iOS it is the CFBundleIdentifier from the app's
		/// Info.plist.
		/// </summary>
		public string BundleIdentifier => Assembly.GetEntryAssembly ()?.GetName ().Name;
	}

	public class NSRunLoop : NSObject
	{
		public static NSRunLoop Main { get; } = new NSRunLoop ();
	}
}
