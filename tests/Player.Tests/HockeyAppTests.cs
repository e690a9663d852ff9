using System;
using Foundation;
using ObjCRuntime;
using Xunit;

namespace Player.Tests
{
	public class HockeyAppTests
	{
		[Fact]
		public unsafe void TrampolinesPassBlockArgumentsToTheManagedTarget ()
		{
			var calls = 0;
			var block = new BlockLiteral ();
			block.SetupBlock (Trampolines.SDAction.Handler, new Action (() => calls++));
			// Native code calls the block through its function pointer.
			block.GetDelegateForBlock<Trampolines.DAction> () ((IntPtr)(&block));
			Assert.Equal (1, calls);
			block.CleanupBlock ();

			var error = new NSError ("auth", 7);
			(bool, NSError) received = default;
			block.SetupBlock (Trampolines.SDBITAuthenticatorIdentifyCallback.Handler,
				new HockeyApp.iOS.BITAuthenticatorIdentifyCallback ((identified, e) => received = (identified, e)));
			block.GetDelegateForBlock<Trampolines.DBITAuthenticatorIdentifyCallback> () ((IntPtr)(&block), true, error.Handle);
			Assert.Equal ((true, error), received);
			block.CleanupBlock ();

			// A block with no target does nothing.
			block.SetupBlock (Trampolines.SDAction.Handler, null);
			Trampolines.SDAction.Handler ((IntPtr)(&block));
			Assert.Equal (1, calls);
		}
	}
}
