/*
 * Describes event requests and the events signalled for them. An EventInfo pairs an EventType with
 * a request id, and for a request it also holds a suspend policy and an array of Modifier objects.
 * There is one Modifier subclass for each ModifierKind member. Runtime.SetEventRequest receives
 * the whole EventInfo, while ClearEventRequest identifies a request only by its type and id.
 */
namespace Mono.Debuggee.Soft
{
	/// <summary>
	/// An event request the debugger set, or an event the runtime signals for one.
	/// </summary>
	public class EventInfo
	{
		/// <summary>
		/// Only the type and the request id are set here; the other properties keep their defaults
		/// (null Modifiers, zero ids, null strings) until they are assigned.
		/// </summary>
		public EventInfo (EventType type, int reqId)
		{
			EventType = type;
			ReqId = reqId;
		}

		public EventType EventType { get; set; }
		public int ReqId { get; set; }
		public SuspendPolicy SuspendPolicy { get; set; }
		public Modifier[] Modifiers { get; set; }
		public long ThreadId { get; set; }
		public long Id { get; set; }
		public long Location { get; set; }
		public int ExitCode { get; set; }
		public int Level { get; set; }
		public string Category { get; set; }
		public string Message { get; set; }
	}

	/// <summary>
	/// The base has no members, so code reading a Modifiers array of mixed subclasses has to check
	/// each element's runtime type to get at its fields.
	/// </summary>
	public abstract class Modifier
	{
	}

	public class CountModifier : Modifier
	{
		public int Count { get; set; }
	}

	public class LocationModifier : Modifier
	{
		public long Method { get; set; }
		public long Location { get; set; }
	}

	public class StepModifier : Modifier
	{
		public long Thread { get; set; }
		public int Size { get; set; }
		public int Depth { get; set; }
		public int Filter { get; set; }
	}

	public class ThreadModifier : Modifier
	{
		public long Thread { get; set; }
	}

	public class ExceptionModifier : Modifier
	{
		public long Type { get; set; }
		public bool Caught { get; set; }
		public bool Uncaught { get; set; }
		public bool Subclasses { get; set; }
	}

	public class AssemblyModifier : Modifier
	{
		public long[] Assemblies { get; set; }
	}

	public class SourceFileModifier : Modifier
	{
		public string[] SourceFiles { get; set; }
	}

	public class TypeNameModifier : Modifier
	{
		public string[] TypeNames { get; set; }
	}
}
