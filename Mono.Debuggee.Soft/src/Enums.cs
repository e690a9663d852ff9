/*
 * Names the numbers used on the wire. CommandSet and the per-set command enums fill the two
 * command bytes of a packet header, and ErrorCode fills a reply's error field. EventType,
 * ModifierKind and ElementType tag events, request modifiers and values inside the data.
 * PacketReader and PacketWriter cast between these enums and raw bytes, so a member's number is
 * its encoding and changing it changes the protocol.
 */
namespace Mono.Debuggee.Soft
{
	/// <summary>
	/// Connection.Send casts the set to a single header byte, so each value must stay within 0 to
	/// 255; SOLUTION at 200 fits.
	/// </summary>
	public enum CommandSet
	{
		VM = 1,
		OBJECT_REF = 9,
		STRING_REF = 10,
		THREAD = 11,
		EVENT_REQUEST = 15,
		STACK_FRAME = 16,
		APPDOMAIN = 20,
		ASSEMBLY = 21,
		METHOD = 22,
		TYPE = 23,
		MODULE = 24,
		EVENT = 64,
		/// <summary>
		/// This project's own set: the IDE hands the device an app's files to build and run.
		/// </summary>
		SOLUTION = 200,
	}

	/// <summary>
	/// A reply carries this as two header bytes, high first: Reply sends (int)error &gt;&gt; 8 and
	/// then the low byte, so NOT_IMPLEMENTED (100) goes out as 0, 100, and PacketReader reads it
	/// back as 100.
	/// </summary>
	public enum ErrorCode
	{
		NONE = 0,
		INVALID_OBJECT = 20,
		NOT_IMPLEMENTED = 100,
		INVALID_ARGUMENT = 102,
		ABSENT_INFORMATION = 105,
	}

	/// <summary>
	/// Send takes a command as an int and casts it to one byte, so the values of this and every
	/// other command enum must also stay below 256.
	/// </summary>
	public enum CmdVM
	{
		VERSION = 1,
		ALL_THREADS = 2,
		SUSPEND = 3,
		RESUME = 4,
		EXIT = 5,
		INVOKE_METHOD = 7,
		SET_PROTOCOL_VERSION = 8,
		ABORT_INVOKE = 9,
		GET_TYPES_FOR_SOURCE_FILE = 11,
		GET_TYPES = 12,
	}

	public enum CmdEventRequest
	{
		SET = 1,
		CLEAR = 2,
		CLEAR_ALL_BREAKPOINTS = 3,
	}

	public enum CmdStackFrame
	{
		GET_VALUES = 1,
		GET_THIS = 2,
		GET_DOMAIN = 4,
	}

	public enum CmdAppDomain
	{
		GET_ROOT_DOMAIN = 1,
		GET_ASSEMBLIES = 3,
		CREATE_STRING = 5,
		GET_CORLIB = 6,
		CREATE_BOXED_VALUE = 7,
	}

	public enum CmdThread
	{
		GET_FRAME_INFO = 1,
		GET_NAME = 2,
		GET_STATE = 3,
		GET_INFO = 4,
		GET_ID = 5,
	}

	public enum CmdAssembly
	{
		GET_LOCATION = 1,
		GET_TYPE = 5,
		GET_NAME = 6,
		GET_DOMAIN = 7,
	}

	public enum CmdMethod
	{
		GET_NAME = 1,
		GET_DECLARING_TYPE = 2,
		GET_DEBUG_INFO = 3,
		GET_PARAM_INFO = 4,
		GET_LOCALS_INFO = 5,
		GET_INFO = 6,
		GET_BODY = 7,
		GET_CATTRS = 9,
	}

	public enum CmdType
	{
		GET_INFO = 1,
		GET_METHODS = 2,
		GET_FIELDS = 3,
		GET_SOURCE_FILES = 6,
		IS_ASSIGNABLE_FROM = 8,
		GET_PROPERTIES = 9,
		GET_CATTRS = 10,
		GET_FIELD_CATTRS = 11,
		GET_PROPERTY_CATTRS = 12,
		GET_SOURCE_FILES_2 = 13,
		CMD_TYPE_GET_METHODS_BY_NAME_FLAGS = 15,
		GET_INTERFACES = 16,
	}

	public enum CmdModule
	{
		GET_INFO = 1,
	}

	public enum CmdObjectRef
	{
		GET_VALUES = 2,
		GET_INFO = 7,
	}

	public enum CmdStringRef
	{
		GET_VALUE = 1,
		GET_LENGTH = 2,
		GET_CHARS = 3,
	}

	/// <summary>
	/// The commands of the SOLUTION set, answered by the Solution_ methods of Runtime.
	/// </summary>
	public enum CmdSolution
	{
		GET_DEVICE_INFO = 1,
		SET_FILES = 2,
		SET_FILE_CONTENTS = 3,
		RUN = 4,
		STOP = 5,
	}

	public enum EventType
	{
		VMStart = 0,
		VMDeath = 1,
		AppDomainCreate = 4,
		AppDomainUnload = 5,
		MethodEntry = 6,
		MethodExit = 7,
		AssemblyLoad = 8,
		AssemblyUnload = 9,
		Breakpoint = 10,
		Step = 11,
		TypeLoad = 12,
		Exception = 13,
		UserLog = 16,
	}

	public enum ModifierKind
	{
		COUNT = 1,
		THREAD_ONLY = 3,
		LOCATION_ONLY = 7,
		EXCEPTION_ONLY = 8,
		STEP = 10,
		ASSEMBLY_ONLY = 11,
		SOURCE_FILE_ONLY = 12,
		TYPE_NAME_ONLY = 13,
	}

	/// <summary>
	/// The one-byte type that leads each value on the wire.
	/// </summary>
	public enum ElementType
	{
		/// <summary>
		/// PacketWriter.WriteValue sends the member's number as the value's leading byte, and
		/// ReadValue switches on that byte to decide how many bytes follow.
		/// </summary>
		Boolean = 0x02,
		Char = 0x03,
		I1 = 0x04,
		U1 = 0x05,
		I2 = 0x06,
		U2 = 0x07,
		I4 = 0x08,
		U4 = 0x09,
		I8 = 0x0a,
		U8 = 0x0b,
		R4 = 0x0c,
		R8 = 0x0d,
		String = 0x0e,
		Class = 0x12,
		Object = 0x1c,
	}
}
