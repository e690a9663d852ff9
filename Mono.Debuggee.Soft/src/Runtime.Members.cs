/*
 * Defines one overridable method per protocol command, grouped by command set, with fallbacks that
 * return empty arrays, empty strings, zero ids, fresh info objects or nothing. Several defaults
 * build on others, so overriding one changes what they return. The string length and chars come
 * from String_GetValue, and the stack frame and assembly domains come from Domain_GetRootDomain.
 * VM_GetThreads lists MainThreadObjectId, and VM_InvokeMethod unpacks VM_BeginInvokeMethod.
 * VM_Start and VM_Exit call SignalVMStart and SignalVMDeath.
 */
using System.Collections.Generic;

namespace Mono.Debuggee.Soft
{
	/// <summary>
	/// What the agent asks of the runtime. Each base answer is empty; a runtime overrides what it
	/// serves.
	/// </summary>
	public partial class Runtime
	{
		/// <summary>
		/// VM_GetThreads' default lists only this id, so a single-threaded runtime only needs to
		/// override this.
		/// </summary>
		public virtual long MainThreadObjectId => 1;

		public virtual string VM_GetVersion () => "";
		/// <summary>
		/// An override that doesn't call the base also drops the SignalVMStart call, and VM_Exit
		/// works the same way with SignalVMDeath.
		/// </summary>
		public virtual void VM_Start () => SignalVMStart ();
		public virtual void VM_Exit (int exitCode) => SignalVMDeath (exitCode);
		public virtual long[] VM_GetThreads () => new [] { MainThreadObjectId };
		public virtual void VM_Resume () { }
		public virtual void VM_Suspend () { }
		public virtual void VM_AbortInvoke (long thread, int invokeId) { }
		public virtual long[] VM_GetTypes (string name, bool ignoreCase) => new long [0];
		public virtual long[] VM_GetTypesForSourceFile (string file, bool ignoreCase) => new long [0];

		/// <summary>
		/// Takes VM_BeginInvokeMethod's result as it comes: its exception goes out through exc and
		/// its result is returned. thread, method, arguments and flags are passed on unchanged.
		/// </summary>
		public virtual ValueImpl VM_InvokeMethod (long thread, long method, ValueImpl this_arg, ValueImpl[] arguments, InvokeFlags flags, out ValueImpl exc)
		{
			var result = VM_BeginInvokeMethod (thread, method, this_arg, arguments, flags);
			exc = result.Exception;
			return result.Result;
		}

		public virtual void SetEventRequest (EventInfo request) { }
		public virtual void ClearEventRequest (EventType type, int requestId) { }
		public virtual void ClearAllBreakpoints () { }

		/// <summary>
		/// Returns one default ValueImpl, the null value, per requested position; a null positions
		/// array throws here.
		/// </summary>
		public virtual ValueImpl[] StackFrame_GetValues (long thread, long frame, int[] positions) => new ValueImpl [positions.Length];
		public virtual ValueImpl StackFrame_GetThis (long thread, long frame) => new ValueImpl ();
		/// <summary>
		/// Falls back on Domain_GetRootDomain, so overriding that one method also moves the default
		/// frame and assembly domains.
		/// </summary>
		public virtual long StackFrame_GetDomain (long thread, long frame) => Domain_GetRootDomain ();

		public virtual long Domain_GetRootDomain () => 0;
		public virtual long[] Domain_GetAssemblies (long domain) => new long [0];
		public virtual long Domain_CreateString (long domain, string s) => 0;
		public virtual long Domain_GetCorlib (long domain) => 0;
		public virtual long Domain_CreateBoxedValue (long domain, long type, ValueImpl value) => 0;

		public virtual FrameInfo[] Thread_GetFrameInfo (long thread, int startFrame, int length) => new FrameInfo [0];
		public virtual string Thread_GetName (long thread) => "";
		public virtual int Thread_GetState (long thread) => 0;
		public virtual ThreadInfo Thread_GetInfo (long thread) => new ThreadInfo ();
		/// <summary>
		/// Unless this is overridden, a thread's id is its object id.
		/// </summary>
		public virtual long Thread_GetId (long thread) => thread;

		public virtual string Assembly_GetLocation (long assembly) => "";
		public virtual long Assembly_GetType (long assembly, string name, bool ignoreCase) => 0;
		public virtual string Assembly_GetName (long assembly) => "";
		public virtual long Assembly_GetIdDomain (long assembly) => Domain_GetRootDomain ();

		public virtual string Method_GetName (long method) => "";
		public virtual long Method_GetDeclaringType (long method) => 0;
		public virtual DebugInfo Method_GetDebugInfo (long method) => new DebugInfo ();
		public virtual ParamInfo Method_GetParamInfo (long method) => new ParamInfo ();
		public virtual LocalsInfo Method_GetLocalsInfo (long method) => new LocalsInfo ();
		public virtual MethodInfo Method_GetInfo (long method) => new MethodInfo ();
		public virtual MethodBodyInfo Method_GetBody (long method) => new MethodBodyInfo ();
		public virtual CattrInfo[] Method_GetCustomAttributes (long method, long attributeType, bool inherit) => new CattrInfo [0];

		public virtual TypeInfo Type_GetInfo (long type) => new TypeInfo ();
		public virtual long[] Type_GetMethods (long type) => new long [0];
		public virtual FieldInfo[] Type_GetFields (long type) => new FieldInfo [0];
		public virtual long[] Type_GetInterfaces (long type) => new long [0];
		public virtual string[] Type_GetSourceFiles (long type, bool fullPaths) => new string [0];
		public virtual PropInfo[] Type_GetProperties (long type) => new PropInfo [0];
		public virtual CattrInfo[] Type_GetCustomAttributes (long type, long attributeType, bool inherit) => new CattrInfo [0];
		public virtual CattrInfo[] Type_GetFieldCustomAttributes (long type, long field, long attributeType, bool inherit) => new CattrInfo [0];
		public virtual CattrInfo[] Type_GetPropertyCustomAttributes (long type, long property, long attributeType, bool inherit) => new CattrInfo [0];
		public virtual long[] Type_GetMethodsByNameFlags (long type, string name, int flags, bool ignoreCase) => new long [0];
		/// <summary>
		/// By default only identity counts: a type is assignable from itself and from nothing else.
		/// </summary>
		public virtual bool Type_IsAssignableFrom (long type, long other) => type == other;

		public virtual ModuleInfo Module_GetInfo (long module) => new ModuleInfo ();

		/// <summary>
		/// One null value per requested field; a null fields array throws.
		/// </summary>
		public virtual ValueImpl[] Object_GetValues (long obj, long[] fields) => new ValueImpl [fields.Length];
		public virtual ObjectRefInfo Object_GetInfo (long obj) => new ObjectRefInfo ();

		public virtual string String_GetValue (long str) => "";
		/// <summary>
		/// Built on String_GetValue, so the default length is 0, and a runtime that overrides only
		/// String_GetValue gets the length and chars from it.
		/// </summary>
		public virtual long String_GetLength (long str) => String_GetValue (str).Length;
		/// <summary>
		/// ToCharArray throws ArgumentOutOfRangeException when index and length reach past the
		/// string; with the empty default string, any length above 0 throws.
		/// </summary>
		public virtual char[] String_GetChars (long str, int index, int length) => String_GetValue (str).ToCharArray (index, length);

		public virtual Dictionary<string, string> Solution_GetDeviceInfo () => new Dictionary<string, string> ();
		public virtual SolutionFileRef[] Solution_SetFiles (long solution, SolutionFileRef[] files) => new SolutionFileRef [0];
		public virtual void Solution_SetFileContents (long solution, SolutionFileRef file, SolutionFileFlags flags, byte[] data) { }
		/// <summary>
		/// The default reports a run with an empty Messages array.
		/// </summary>
		public virtual SolutionRunResult Solution_Run (long solution, string[] targets) => new SolutionRunResult ();
		public virtual void Solution_Stop () { }
	}
}
