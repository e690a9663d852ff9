/*
 * Delivers VM lifecycle notifications to Events subscribers; the start and death events both carry
 * the main thread and root domain under SuspendPolicy.None.
 */
using System;

namespace Mono.Debuggee.Soft
{
	public partial class Runtime
	{
		public event EventHandler<Tuple<SuspendPolicy, EventInfo[]>> Events;

		public virtual void SignalEvents (SuspendPolicy policy, params EventInfo[] events)
		{
			// With no subscribers, the events are dropped.
			if (Events != null)
				Events (this, Tuple.Create (policy, events));
		}

		public virtual void SignalVMStart()
		{
			SignalEvents (SuspendPolicy.None, new EventInfo[] { new EventInfo (EventType.VMStart, 0) { ThreadId = MainThreadObjectId, Id = Domain_GetRootDomain () } });
		}

		public virtual void SignalVMDeath (int exitCode)
		{
			// Built like the start event, plus the exit code.
			SignalEvents (SuspendPolicy.None, new EventInfo[] { new EventInfo (EventType.VMDeath, 0) { ThreadId = MainThreadObjectId, Id = Domain_GetRootDomain (), ExitCode = exitCode } });
		}

	}
}
