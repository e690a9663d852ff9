using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Net.NetworkInformation;

namespace Mono.Debuggee.Soft
{
	/// <summary>
	/// Invoke flags used by 'invoke_method'.
	/// </summary>
	[Flags]
	public enum InvokeFlags
	{
		/// <summary>
		/// Flag values are powers of two, so they combine with bitwise OR.
		/// </summary>
		NONE = 0,
		DISABLE_BREAKPOINTS = 1,
		SINGLE_THREADED = 2,
		OUT_THIS = 4,
		OUT_ARGS = 8,
		VIRTUAL = 16,
	}

	/// <summary>
	/// Stack frame attributes
	/// </summary>
	[Flags]
	public enum StackFrameFlags
	{
		NONE = 0,
		DEBUGGER_INVOKE = 1,
		NATIVE_TRANSITION = 2,
	}

	/// <summary>
	/// EventRequest suspend policy.
	/// </summary>
	public enum SuspendPolicy
	{
		None = 0,
		EventThread = 1,
		All = 2,
	}

	/// <summary>
	/// Token type for 'get_direct_type'.
	/// </summary>
	public enum TokenType
	{
		STRING = 0,
		TYPE = 1,
		FIELD = 2,
		METHOD = 3,
		UNKNOWN = 4,
	}

	/// <summary>
	/// A structure representing an object reference.
	/// </summary>
	public struct ObjectRefInfo
	{
		public long type_id;
		public long domain_id;
	}

	/// <summary>
	/// Specifies the type of a message in GetBuildOutput.
	/// </summary>
	public enum SolutionBuildMessageKind
	{
		Info = 0,
		Warning = 1,
		Error = 2,
	}

	/// <summary>
	/// Solution file flags.
	/// </summary>
	[Flags]
	public enum SolutionFileFlags
	{
		None = 0,
		Directory = 1,
	}

	enum ValueTypeId
	{
		/// <summary>
		/// These ids start at 0xf0, apart from the small values used elsewhere in this file.
		/// </summary>
		VALUE_TYPE_ID_NULL = 0xf0,
		VALUE_TYPE_ID_TYPE = 0xf1,
		VALUE_TYPE_ID_PARENT_VTYPE = 0xf2,
	}

	[Flags]
	public enum ExceptionClauseFlags
	{
		None = 0,
		Filter = 1,
		Finally = 2,
		Fault = 4,
	}

	/// <summary>
	/// Transport used to exchange data with the debugger.
	/// </summary>
	public interface ITransport
	{
		/// <summary>
		/// Returns the number of bytes actually moved, which can be less than len.
		/// </summary>
		int Receive (byte[] buf, int buf_offset, int len);
		int Send (byte[] buf, int buf_offset, int len);
		void SetTimeouts (int send_timeout, int receive_timeout);
		void Close ();
	}

	/// <summary>
	/// Description of a location in a build.
	/// </summary>
	public struct SourceInfo
	{
		public int index;
		public string source_file;
		public byte[] guid;
		public byte[] hash;
	}

	/// <summary>
	/// Invocation information for a stack frame.
	/// </summary>
	public struct FrameInfo
	{
		public long id;
		public long method;
		public int il_offset;
		public StackFrameFlags flags;
	}

	/// <summary>
	/// Description of a interface map for a type.
	/// </summary>
	public struct IfaceMapInfo
	{
		public long iface_id;
		public long[] iface_methods; /* declared methods of the interface */
		public long[] target_methods; /* methods of the type which implement the interface */
	}

	/// <summary>
	/// Description of a field in a type.
	/// </summary>
	public struct FieldInfo
	{
		public long Id;
		public string Name;
		public long FieldType;
		public int Attributes;
	}

	/// <summary>
	/// Description of a property of a type.
	/// </summary>
	public struct PropInfo
	{
		public long id;
		public string name;
		/// <summary>
		/// Zero means the property has no getter, and for set_method no setter.
		/// </summary>
		public long get_method; /*0 if not available*/
		public long set_method; /*0 if not available*/
		public int attrs; /*The propertie's attributes*/
	}
}
