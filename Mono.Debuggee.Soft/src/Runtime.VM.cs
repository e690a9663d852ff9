/*
 * Overridable stubs for starting method invocations; each returns an empty MethodInvocationResult.
 */
using System.Linq;

namespace Mono.Debuggee.Soft
{
	public partial class Runtime
	{
		public virtual MethodInvocationResult VM_BeginInvokeMethod (long thread, long method, ValueImpl this_arg, ValueImpl[] arguments, InvokeFlags flags)
		{
			return new MethodInvocationResult ();
		}

		public virtual MethodInvocationResult[] VM_BeginInvokeMethods (long thread, long[] methods, ValueImpl this_arg, ValueImpl[][] arguments, InvokeFlags flags)
		{
			// Yields one empty result per method, so the array length matches methods.
			return methods.Select (x => new MethodInvocationResult ()).ToArray ();
		}
	}
}
