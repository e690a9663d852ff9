// Stand-in for the Xamarin.iOS SDK's ObjCRuntime namespace: the binding attributes, blocks, the
// object registry behind NSObject handles, and the architecture the app runs on. No Objective-C
// runtime is here: handles are plain numbers kept per object.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Foundation;

namespace ObjCRuntime
{
	public enum Arch
	{
		DEVICE,
		SIMULATOR,
	}

	public enum PlatformName
	{
		None,
		iOS,
	}

	public static class Runtime
	{
		/// <summary>
		/// DEVICE, or SIMULATOR when the environment variable PLAYER_SIMULATOR is 1.
		/// </summary>
		public static Arch Arch => Environment.GetEnvironmentVariable ("PLAYER_SIMULATOR") == "1" ? Arch.SIMULATOR : Arch.DEVICE;

		static readonly Dictionary<IntPtr, WeakReference<NSObject>> objects = new Dictionary<IntPtr, WeakReference<NSObject>> ();
		static long lastHandle;

		internal static IntPtr Register (NSObject obj)
		{
			lock (objects) {
				var handle = new IntPtr (++lastHandle);
				objects [handle] = new WeakReference<NSObject> (obj);
				return handle;
			}
		}

		public static T GetNSObject<T> (IntPtr handle) where T : NSObject
		{
			lock (objects)
				return objects.TryGetValue (handle, out var obj) && obj.TryGetTarget (out var target) ? target as T : null;
		}
	}

	public static class Dlfcn
	{
		public static IntPtr dlopen (string path, int mode)
		{
			return path == null ? NativeLibrary.GetMainProgramHandle () : NativeLibrary.Load (path);
		}
	}

	/// <summary>
	/// An Objective-C class, named.
	/// </summary>
	public class Class
	{
		public Class (string name)
		{
		}
	}

	/// <summary>
	/// A block: the function native code calls, and the managed delegate it calls on to, held
	/// through a GCHandle.
	/// </summary>
	[StructLayout (LayoutKind.Sequential)]
	public struct BlockLiteral
	{
		IntPtr invoke;
		IntPtr target;

		public object Target => target == IntPtr.Zero ? null : GCHandle.FromIntPtr (target).Target;

		public void SetupBlock (Delegate trampoline, Delegate userDelegate)
		{
			invoke = Marshal.GetFunctionPointerForDelegate (trampoline);
			target = userDelegate == null ? IntPtr.Zero : GCHandle.ToIntPtr (GCHandle.Alloc (userDelegate));
		}

		public void CleanupBlock ()
		{
			if (target != IntPtr.Zero)
				GCHandle.FromIntPtr (target).Free ();
			target = IntPtr.Zero;
		}

		public T GetDelegateForBlock<T> () where T : Delegate
		{
			return Marshal.GetDelegateForFunctionPointer<T> (invoke);
		}
	}

	[AttributeUsage (AttributeTargets.Method)]
	public class MonoPInvokeCallbackAttribute : Attribute
	{
		public MonoPInvokeCallbackAttribute (Type delegateType) { }
	}

	[AttributeUsage (AttributeTargets.Delegate)]
	public class UserDelegateTypeAttribute : Attribute
	{
		public UserDelegateTypeAttribute (Type userDelegateType) { }
	}

	[AttributeUsage (AttributeTargets.Parameter)]
	public class BlockProxyAttribute : Attribute
	{
		public BlockProxyAttribute (Type proxyType) { }
	}

	// The binding generator's attributes, which the binding definitions carry.

	[AttributeUsage (AttributeTargets.Interface | AttributeTargets.Class)]
	public class BaseTypeAttribute : Attribute
	{
		public BaseTypeAttribute (Type baseType) { }
		public string Name { get; set; }
	}

	public class EventArgsAttribute : Attribute
	{
		public EventArgsAttribute (string name) { }
	}

	public class DefaultValueAttribute : Attribute
	{
		public DefaultValueAttribute (object value) { }
	}

	public class IntroducedAttribute : Attribute
	{
		public IntroducedAttribute (PlatformName platform, int major, int minor) { }
	}
}
