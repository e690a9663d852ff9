/*
 * Holds the data the runtime answers with, and the device's pairing code. Most of these are
 * classes with public fields whose arrays start out empty rather than null, so a Runtime default
 * that returns a fresh instance gives zero-length arrays. ValueImpl is the wire value that
 * PacketReader and PacketWriter read and write. SolutionFileRef serializes itself, and its Read
 * and Write must follow the same field order.
 */
using System;

namespace Mono.Debuggee.Soft
{
	/// <summary>
	/// A value on the wire: its element type, and the primitive, or the object id of a string or
	/// object. The default value stands for null.
	/// </summary>
	public struct ValueImpl
	{
		public ElementType Type;
		public object Value;
		/// <summary>
		/// WriteValue sends the null tag whenever Value is null and Objid is 0, so a string or
		/// object with id 0 travels the same way as default(ValueImpl).
		/// </summary>
		public long Objid;
	}

	public class MethodInvocationResult
	{
		/// <summary>
		/// Runtime.VM_InvokeMethod returns Result and hands Exception back through its out
		/// parameter.
		/// </summary>
		public ValueImpl Result;
		public ValueImpl Exception;
	}

	public class CattrNamedArgInfo
	{
		public bool is_property;
		public long id;
		public ValueImpl value;
	}

	public class CattrInfo
	{
		public long ctor_id;
		public ValueImpl[] ctor_args = new ValueImpl [0];
		public CattrNamedArgInfo[] named_args = new CattrNamedArgInfo [0];
	}

	public class ThreadInfo
	{
		public bool is_thread_pool;
	}

	public class DebugInfo
	{
		public int max_il_offset;
		public SourceInfo[] sources = new SourceInfo [0];
		public int[] il_offsets = new int [0];
		public int[] line_numbers = new int [0];
		public SourceInfo[] source_files = new SourceInfo [0];
		public int[] column_numbers = new int [0];
		public int[] end_line_numbers = new int [0];
		public int[] end_column_numbers = new int [0];
	}

	public class ParamInfo
	{
		public int call_conv;
		public int param_count;
		public int generic_param_count;
		public long ret_type;
		public long[] param_types = new long [0];
		public string[] param_names = new string [0];
	}

	public class LocalsInfo
	{
		public int[] scopes_start = new int [0];
		public int[] scopes_end = new int [0];
		public long[] types = new long [0];
		public string[] names = new string [0];
		public int[] live_range_start = new int [0];
		public int[] live_range_end = new int [0];
	}

	public class MethodInfo
	{
		public int attributes;
		public int iattributes;
		public int token;
		public bool is_gmd;
		public bool is_generic_method;
		public long gmd;
		public long[] type_args = new long [0];
	}

	public class ExceptionClauseInfo
	{
		public ExceptionClauseFlags flags;
		public int try_offset;
		public int try_length;
		public int handler_offset;
		public int handler_length;
		public long catch_type_id;
		public int filter_offset;
	}

	public class MethodBodyInfo
	{
		public byte[] il = new byte [0];
		public ExceptionClauseInfo[] clauses = new ExceptionClauseInfo [0];
	}

	public class TypeInfo
	{
		public string ns;
		public string name;
		public string full_name;
		public long assembly;
		public long module;
		public long base_type;
		public long element_type;
		public int token;
		public int rank;
		public int attributes;
		public bool is_byref;
		public bool is_pointer;
		public bool is_primitive;
		public bool is_valuetype;
		public bool is_enum;
		public bool is_gtd;
		public bool is_generic_type;
		public long[] nested = new long [0];
		public long gtd;
		public long[] type_args = new long [0];
	}

	public class ModuleInfo
	{
		public string Name;
		public string ScopeName;
		public string FQName;
		public string Guid;
		public long Assembly;
	}

	/// <summary>
	/// A file of the IDE's solution: its path relative to the solution, a hash of its content and
	/// its flags.
	/// </summary>
	public class SolutionFileRef
	{
		public string Path { get; set; }
		public string Hash { get; set; }
		public SolutionFileFlags Flags { get; set; }

		/// <summary>
		/// Reads in the same order Write writes: the path string, the hash string, then flags as an
		/// int. A null Path or Hash is written as an empty string, so it reads back as empty rather
		/// than null.
		/// </summary>
		public void Read (PacketReader r)
		{
			Path = r.ReadString ();
			Hash = r.ReadString ();
			Flags = (SolutionFileFlags)r.ReadInt ();
		}

		public void Write (PacketWriter w)
		{
			w.WriteString (Path);
			w.WriteString (Hash);
			w.WriteInt ((int)Flags);
		}
	}

	public class SolutionBuildMessage
	{
		public SolutionBuildMessageKind Kind { get; set; }
		public string Message { get; set; }
		public string FilePath { get; set; }
		public int Line { get; set; }
		public int Column { get; set; }
	}

	/// <summary>
	/// What RUN answers: the build's messages.
	/// </summary>
	public class SolutionRunResult
	{
		/// <summary>
		/// Starts empty, so a run without build messages reports a zero-length array rather than
		/// null.
		/// </summary>
		public SolutionBuildMessage[] Messages { get; set; } = new SolutionBuildMessage [0];
	}

	public class ErrorHandlerEventArgs : EventArgs
	{
		public Exception Exception { get; set; }
	}

	/// <summary>
	/// The pairing code the device shows and the IDE types or scans.
	/// </summary>
	public static class SecretCode
	{
		public const int ValidLength = 6;

		const string Alphabet = "ABCDEFGHJKLMNPQRSTUVWXYZ23456789";

		/// <summary>
		/// Each of the six characters is drawn on its own and uniformly from the 32, using
		/// GetInt32(32), which returns 0 to 31 from a cryptographic random source. That gives 32^6
		/// = 1,073,741,824 possible codes.
		/// </summary>
		public static string New ()
		{
			var chars = new char [ValidLength];
			for (int i = 0; i < chars.Length; i++)
				chars [i] = Alphabet [System.Security.Cryptography.RandomNumberGenerator.GetInt32 (Alphabet.Length)];
			return new string (chars);
		}
	}
}
