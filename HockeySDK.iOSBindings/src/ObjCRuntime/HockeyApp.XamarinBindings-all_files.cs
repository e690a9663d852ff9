/*
 * Bridges Objective-C blocks and managed delegates for the HockeyApp bindings, in both directions.
 * Each callback shape has a Cdecl delegate type matching the native block's invoke function, an SD
 * class whose static Handler serves as that function so native calls reach the managed delegate
 * kept in the block's Target, and an NID class that wraps a native block so managed code can call
 * it. NID wrappers copy the block when built and release it in their finalizer, so the native
 * block lives as long as the wrapper. The log handler nests both directions, since its message
 * provider argument is itself a block.
 */
using System;
using System.Runtime.InteropServices;

namespace ObjCRuntime {
	static class Libraries {
		public static class __Internal {
			/// <summary>
			/// Passing null to dlopen yields a handle for the main program, so symbols linked into
			/// the app itself can be looked up through it.
			/// </summary>
			public static readonly System.IntPtr Handle = Dlfcn.dlopen (null, 0);
		}
	}
	static class Trampolines {
		/// <summary>
		/// Blocks runtime entry points: each _Block_copy must be balanced by exactly one
		/// _Block_release, which the NID wrappers do in their constructor and finalizer.
		/// </summary>
		[System.Runtime.InteropServices.DllImport ("/usr/lib/libobjc.dylib", EntryPoint="_Block_copy")]
		static extern System.IntPtr _Block_copy (IntPtr ptr);
	
		[System.Runtime.InteropServices.DllImport ("/usr/lib/libobjc.dylib", EntryPoint="_Block_release")]
		static extern void _Block_release (IntPtr ptr);
		/// <summary>
		/// Turns a native identify callback into a call on the managed delegate; the native error
		/// pointer becomes an NSError, and a block whose Target is null is ignored.
		/// </summary>
		static internal class SDBITAuthenticatorIdentifyCallback {
			[ObjCRuntime.MonoPInvokeCallback (typeof (Trampolines.DBITAuthenticatorIdentifyCallback))]
			static unsafe void Invoke (IntPtr block, bool identified, IntPtr error)
			{
				var descriptor = (BlockLiteral *) block;
				var del = (HockeyApp.iOS.BITAuthenticatorIdentifyCallback) (descriptor->Target);
				if (del != null)
					del (identified, ObjCRuntime.Runtime.GetNSObject<global::Foundation.NSError> (error));
			}
		
			/// <summary>
			/// Kept in a static readonly field so the delegate, whose function pointer native code
			/// holds, stays alive for the whole process.
			/// </summary>
			static internal readonly DBITAuthenticatorIdentifyCallback Handler = Invoke;
		}

		/// <summary>
		/// Lets managed code call a native identify block as if it were a delegate.
		/// </summary>
		internal class NIDBITAuthenticatorIdentifyCallback {
			IntPtr blockPtr;
			DBITAuthenticatorIdentifyCallback invoker;
		
			[global::Foundation.PreserveAttribute (Conditional=true)]
			unsafe public NIDBITAuthenticatorIdentifyCallback (BlockLiteral *block)
			{
				// Copying first keeps the block valid after the native caller's frame ends, since
				// a block may live on that caller's stack.
				this.blockPtr = _Block_copy ((IntPtr) block);
				this.invoker = block->GetDelegateForBlock<DBITAuthenticatorIdentifyCallback> ();
			}
		
			[global::Foundation.PreserveAttribute (Conditional=true)]
			~NIDBITAuthenticatorIdentifyCallback ()
			{
				// Balances the copy in the constructor; release timing therefore depends on when
				// the garbage collector finalizes the wrapper.
				_Block_release (blockPtr);
			}

			[global::Foundation.PreserveAttribute (Conditional=true)]
			void Invoke (bool identified, global::Foundation.NSError error)
			{
				// A null managed error is sent as a zero pointer.
				invoker (blockPtr, identified, error == null ? IntPtr.Zero : error.Handle);
			}
		}
		/// <summary>
		/// Same pattern as the identify callback, for validation results.
		/// </summary>
		static internal class SDBITAuthenticatorValidateCallback {
			[ObjCRuntime.MonoPInvokeCallback (typeof (Trampolines.DBITAuthenticatorValidateCallback))]
			static unsafe void Invoke (IntPtr block, bool validated, IntPtr error)
			{
				var descriptor = (BlockLiteral *) block;
				var del = (HockeyApp.iOS.BITAuthenticatorValidateCallback) (descriptor->Target);
				if (del != null)
					del (validated, ObjCRuntime.Runtime.GetNSObject<global::Foundation.NSError> (error));
			}
		
			static internal readonly DBITAuthenticatorValidateCallback Handler = Invoke;
		}

		/// <summary>
		/// Wraps a native validate block, copying it for its lifetime.
		/// </summary>
		internal class NIDBITAuthenticatorValidateCallback {
			IntPtr blockPtr;
			DBITAuthenticatorValidateCallback invoker;
		
			[global::Foundation.PreserveAttribute (Conditional=true)]
			unsafe public NIDBITAuthenticatorValidateCallback (BlockLiteral *block)
			{
				this.blockPtr = _Block_copy ((IntPtr) block);
				this.invoker = block->GetDelegateForBlock<DBITAuthenticatorValidateCallback> ();
			}
		
			[global::Foundation.PreserveAttribute (Conditional=true)]
			~NIDBITAuthenticatorValidateCallback ()
			{
				_Block_release (blockPtr);
			}

			[global::Foundation.PreserveAttribute (Conditional=true)]
			void Invoke (bool validated, global::Foundation.NSError error)
			{
				invoker (blockPtr, validated, error == null ? IntPtr.Zero : error.Handle);
			}
		}
		static internal class SDBITLogHandler {
			[ObjCRuntime.MonoPInvokeCallback (typeof (Trampolines.DBITLogHandler))]
			static unsafe void Invoke (IntPtr block, IntPtr messageProvider, nuint logLevel, IntPtr file, IntPtr function, uint line)
			{
				// logLevel arrives as nuint and is cast through ulong into the enum. The provider
				// is wrapped in a new NID object, which copies it, so the managed handler can
				// still ask for the message after this call returns.
				var descriptor = (BlockLiteral *) block;
				var del = (HockeyApp.iOS.BITLogHandler) (descriptor->Target);
				// The message provider is a block, so it is called through its wrapper.
				if (del != null)
					del (new NIDBITLogMessageProvider ((BlockLiteral *) messageProvider).Invoke, (HockeyApp.iOS.BITLogLevel) (ulong) logLevel, file, function, line);
			}
		
			static internal readonly DBITLogHandler Handler = Invoke;
		}

		/// <summary>
		/// Wraps a native log handler block so managed code can pass it log calls.
		/// </summary>
		internal class NIDBITLogHandler {
			IntPtr blockPtr;
			DBITLogHandler invoker;
		
			[global::Foundation.PreserveAttribute (Conditional=true)]
			unsafe public NIDBITLogHandler (BlockLiteral *block)
			{
				this.blockPtr = _Block_copy ((IntPtr) block);
				this.invoker = block->GetDelegateForBlock<DBITLogHandler> ();
			}
		
			[global::Foundation.PreserveAttribute (Conditional=true)]
			~NIDBITLogHandler ()
			{
				_Block_release (blockPtr);
			}

			[global::Foundation.PreserveAttribute (Conditional=true)]
			unsafe void Invoke (
			[ObjCRuntime.BlockProxy (typeof (Trampolines.NIDBITLogMessageProvider))] HockeyApp.iOS.BITLogMessageProvider messageProvider, HockeyApp.iOS.BITLogLevel logLevel, IntPtr file, IntPtr function, uint line)
			{
				BlockLiteral block_messageProvider;
				BlockLiteral *block_ptr_messageProvider;
				// The block literal lives on this method's stack, so it is only valid while
				// invoker runs; native code that keeps it must copy it.
				block_ptr_messageProvider = &block_messageProvider;
				// Puts the managed provider in the block's Target and the SD handler as its invoke
				// function, so native calls come back into managed code.
				block_messageProvider.SetupBlock (Trampolines.SDBITLogMessageProvider.Handler, messageProvider);
				invoker (blockPtr, (IntPtr) block_ptr_messageProvider, (nuint) ((ulong) logLevel), file, function, line);

				// Releases what SetupBlock allocated once the native handler has returned.
				block_ptr_messageProvider->CleanupBlock ();
			}
		}
		/// <summary>
		/// Lets a managed Action be called as a native block taking no arguments.
		/// </summary>
		static internal class SDAction {
			[ObjCRuntime.MonoPInvokeCallback (typeof (Trampolines.DAction))]
			static unsafe void Invoke (IntPtr block)
			{
				var descriptor = (BlockLiteral *) block;
				var del = (System.Action) (descriptor->Target);
				if (del != null)
					del ();
			}
		
			static internal readonly DAction Handler = Invoke;
		}

		/// <summary>
		/// Wraps a native block with no arguments so it can be called from managed code.
		/// </summary>
		internal class NIDAction {
			IntPtr blockPtr;
			DAction invoker;
		
			[global::Foundation.PreserveAttribute (Conditional=true)]
			unsafe public NIDAction (BlockLiteral *block)
			{
				this.blockPtr = _Block_copy ((IntPtr) block);
				this.invoker = block->GetDelegateForBlock<DAction> ();
			}
		
			[global::Foundation.PreserveAttribute (Conditional=true)]
			~NIDAction ()
			{
				_Block_release (blockPtr);
			}

			[global::Foundation.PreserveAttribute (Conditional=true)]
			void Invoke ()
			{
				invoker (blockPtr);
			}
		}
		static internal class SDBITLogMessageProvider {
			[ObjCRuntime.MonoPInvokeCallback (typeof (Trampolines.DBITLogMessageProvider))]
			static unsafe IntPtr Invoke (IntPtr block)
			{
				var descriptor = (BlockLiteral *) block;
				// Unlike the other handlers, the Target is called without a null check; a null
				// NSString result is sent back as a zero pointer.
				var retval = ((HockeyApp.iOS.BITLogMessageProvider)(descriptor->Target))();
				return retval == null ? IntPtr.Zero : retval.Handle;
			}
		
			static internal readonly DBITLogMessageProvider Handler = Invoke;
		}

		internal class NIDBITLogMessageProvider {
			IntPtr blockPtr;
			DBITLogMessageProvider invoker;
		
			[global::Foundation.PreserveAttribute (Conditional=true)]
			unsafe public NIDBITLogMessageProvider (BlockLiteral *block)
			{
				this.blockPtr = _Block_copy ((IntPtr) block);
				this.invoker = block->GetDelegateForBlock<DBITLogMessageProvider> ();
			}
		
			[global::Foundation.PreserveAttribute (Conditional=true)]
			~NIDBITLogMessageProvider ()
			{
				_Block_release (blockPtr);
			}

			[global::Foundation.PreserveAttribute (Conditional=true)]
			internal global::Foundation.NSString Invoke ()
			{
				// The returned native pointer is turned back into an NSString object.
				return Runtime.GetNSObject<global::Foundation.NSString> (invoker (blockPtr));
			}
		}
		/// <summary>
		/// In every delegate type here the first parameter is the block pointer itself and the rest
		/// mirror the block's own arguments; UserDelegateType names the managed delegate the
		/// signature stands for.
		/// </summary>
		[UnmanagedFunctionPointer (global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
		[UserDelegateType (typeof (HockeyApp.iOS.BITAuthenticatorIdentifyCallback))]
		internal unsafe delegate void DBITAuthenticatorIdentifyCallback (IntPtr block, bool identified, IntPtr error);
		
		[UnmanagedFunctionPointer (global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
		[UserDelegateType (typeof (HockeyApp.iOS.BITAuthenticatorValidateCallback))]
		internal unsafe delegate void DBITAuthenticatorValidateCallback (IntPtr block, bool validated, IntPtr error);
		
		[UnmanagedFunctionPointer (global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
		[UserDelegateType (typeof (HockeyApp.iOS.BITLogHandler))]
		internal unsafe delegate void DBITLogHandler (IntPtr block, IntPtr messageProvider, nuint logLevel, IntPtr file, IntPtr function, uint line);
		
		/// <summary>
		/// Returns a native NSString pointer, which the SD and NID message provider classes convert
		/// to and from NSString.
		/// </summary>
		[UnmanagedFunctionPointer (global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
		[UserDelegateType (typeof (HockeyApp.iOS.BITLogMessageProvider))]
		internal unsafe delegate IntPtr DBITLogMessageProvider (IntPtr block);
		/// <summary>
		/// Signature for blocks with no arguments and no result, matched to System.Action.
		/// </summary>
		[UnmanagedFunctionPointer (global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
		[UserDelegateType (typeof (System.Action))]
		internal unsafe delegate void DAction (IntPtr block);
	}
}
