/*
 * Serves the debuggee side of a soft-debugger wire protocol: incoming command packets are routed
 * by command set to handler methods, which read their arguments from a PacketReader, call the
 * matching Runtime method and write the result to a PacketWriter that becomes the reply. A command
 * that no handler recognises falls back to the base Connection processing instead of getting a
 * reply here. Events raised by the Runtime flow the other way: the constructor subscribes to them,
 * and Events packs each batch into one EVENT packet. Several reply layouts depend on the protocol
 * version the client sets through SET_PROTOCOL_VERSION, so that command must come before
 * version-dependent requests for their layouts to match.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Mono.Debuggee.Soft
{
	public class DebuggerAgent: Connection
	{
		/// <summary>
		/// Every command is answered by delegating to this runtime; the agent itself only encodes
		/// and decodes packets.
		/// </summary>
		readonly Runtime runtime;

		/// <summary>
		/// Set by the first VERSION command so the runtime is started once, however many VERSION
		/// requests arrive.
		/// </summary>
		bool vmStartRequested;

		/// <summary>
		/// Event requests registered by EVENT_REQUEST SET, keyed by the id returned to the client;
		/// guarded by locking the dictionary itself.
		/// </summary>
		readonly Dictionary<int,EventInfo> eventRequests = new Dictionary<int,EventInfo> ();
		/// <summary>
		/// Starts at 1, so the first request gets id 1 and ids increase by one per SET.
		/// </summary>
		int nextEventReqId = 1;

		public DebuggerAgent (Runtime runtime, ITransport transport, TextWriter logWriter)
			: base (true, transport, logWriter)
		{
			this.runtime = runtime;
			// From here on every batch the runtime raises is forwarded to the client as an EVENT
			// packet.
			runtime.Events += HandleRuntimeEvents;
		}
		
		/// <summary>
		/// Builds one composite event packet: the suspend policy byte and event count, then for
		/// each event its type byte, request id, thread id and a type-specific payload.
		/// </summary>
		protected void Events (SuspendPolicy suspend_policy, params EventInfo[] events)
		{
			var packet = new PacketWriter ();

			packet.WriteByte ((byte)suspend_policy);
			packet.WriteInt (events.Length);

			foreach (var ei in events) {
				packet.WriteByte ((byte)ei.EventType);
				packet.WriteInt (ei.ReqId);
				packet.WriteId (ei.ThreadId);

				// Breakpoint and Step add a long location after the id, VMDeath sends only the
				// exit code, UserLog sends level, category and message, and types without a case
				// send no payload.
				switch (ei.EventType) {
				case EventType.AppDomainCreate:
				case EventType.AppDomainUnload:
					packet.WriteId (ei.Id);
					break;
				case EventType.MethodEntry:
				case EventType.MethodExit:
					packet.WriteId (ei.Id);
					break;
				case EventType.AssemblyLoad:
				case EventType.AssemblyUnload:
					packet.WriteId (ei.Id);
					break;
				case EventType.TypeLoad:
					packet.WriteId (ei.Id);
					break;
				case EventType.Breakpoint:
				case EventType.Step:
					packet.WriteId (ei.Id);
					packet.WriteLong (ei.Location);
					break;
				case EventType.VMStart:
					packet.WriteId (ei.Id);
					break;
				case EventType.VMDeath:
					packet.WriteInt (ei.ExitCode);
					break;
				case EventType.Exception:
					packet.WriteId (ei.Id);
					break;
				case EventType.UserLog:
					packet.WriteInt (ei.Level);
					packet.WriteString (ei.Category);
					packet.WriteString (ei.Message);
					break;
				default:
					break;
				}
			}
			
			Send (CommandSet.EVENT, 100, packet, null, 1);
		}

		/// <summary>
		/// Adapts the runtime's event signature, unpacking the tuple into suspend policy and event
		/// array.
		/// </summary>
		void HandleRuntimeEvents (object sender, Tuple<SuspendPolicy, EventInfo[]> events)
		{
			Events (events.Item1, events.Item2);
		}

		/// <summary>
		/// Called for each unrecognised command or command set; its body is empty, so the reply is
		/// decided entirely by the caller.
		/// </summary>
		void OnNotImplementedCommand (PacketReader r)
		{
		}
		
		/// <summary>
		/// Dispatches a command packet by its command set; each handler fills data with the reply
		/// payload and returns an error code.
		/// </summary>
		protected override void ProcessCommand (PacketReader r)
		{
			try {
				// Stays NOT_IMPLEMENTED for an unknown command set, so that case reaches the base
				// processing below.
				var error = ErrorCode.NOT_IMPLEMENTED;
				var data = new PacketWriter ();

				switch (r.CommandSet) {
				case CommandSet.VM:
					error = VMCommands (r, data);
					break;

				case CommandSet.EVENT_REQUEST:
					error = EventCommands (r, data);
					break;
					
				case CommandSet.STACK_FRAME:
					error = StackFrameCommands (r, data);
					break;
					
				case CommandSet.APPDOMAIN:
					error = DomainCommands (r, data);
					break;

				case CommandSet.THREAD:
					error = ThreadCommands (r, data);
					break;

				case CommandSet.ASSEMBLY:
					error = AssemblyCommands (r, data);
					break;

				case CommandSet.METHOD:
					error = MethodCommands (r, data);
					break;

				case CommandSet.TYPE:
					error = TypeCommands (r, data);
					break;

				case CommandSet.MODULE:
					error = ModuleCommands (r, data);
					break;

				case CommandSet.OBJECT_REF:
					error = ObjectCommands (r, data);
					break;

				case CommandSet.STRING_REF:
					error = StringCommands (r, data);
					break;

				case CommandSet.SOLUTION:
					error = SolutionCommands (r, data);
					break;

				default:
					OnNotImplementedCommand (r);
					break;
				}
				
				// Only commands a handler recognised are answered here; NOT_IMPLEMENTED hands the
				// packet to the base class instead.
				if (error == ErrorCode.NOT_IMPLEMENTED) {
					base.ProcessCommand (r);
				} else {
					Reply (r.Id, error, data);
				}
			} catch (Exception ex) {
				ReportError ("processing command", ex);
				base.ProcessCommand (r);
			}
		}

		/// <summary>
		/// Handles VM-level commands: version handshake, threads, suspend and resume, exit, method
		/// invocation and type lookup.
		/// </summary>
		ErrorCode VMCommands (PacketReader r, PacketWriter w)
		{
			var cmd = (CmdVM)r.Command;
			
			switch (cmd) {
			case CmdVM.VERSION:
				// The reply carries the VM version string followed by two fixed integers.
				w.WriteString (runtime.VM_GetVersion ());
				w.WriteInt (2);
				w.WriteInt (45);
				// The first VERSION request also starts the runtime; later ones only report the
				// version.
				if (!vmStartRequested) {
					vmStartRequested = true;
					runtime.VM_Start ();
				}
				return ErrorCode.NONE;

			case CmdVM.ALL_THREADS:
				var threads = runtime.VM_GetThreads ();
				w.WriteIds (threads);
				return ErrorCode.NONE;

			case CmdVM.RESUME:
				runtime.VM_Resume ();
				return ErrorCode.NONE;
			
			case CmdVM.SUSPEND:
				runtime.VM_Suspend ();
				return ErrorCode.NONE;

			case CmdVM.EXIT:
				runtime.VM_Exit (r.ReadInt ());
				return ErrorCode.NONE;

			// Reads the thread, flags, method, this value and a count-prefixed argument list, then
			// invokes through the runtime.
			case CmdVM.INVOKE_METHOD: {
				var thread_id = r.ReadId ();
				var flags = (InvokeFlags)r.ReadInt ();
				var meth_id = r.ReadId ();
				var this_arg = r.ReadValue ();
				var args = new ValueImpl [r.ReadInt ()];
				for (int i = 0; i < args.Length; ++i)
					args [i] = r.ReadValue ();
				ValueImpl exc;
				var val = runtime.VM_InvokeMethod (thread_id, meth_id, this_arg, args, flags, out exc);
				// A non-null exception value wins: the reply starts with 0 and the exception,
				// otherwise with 1 and the return value.
				if (exc.Value != null) {
					w.WriteByte (0);
					w.WriteValue (exc);
				} else {
					w.WriteByte (1);
					w.WriteValue (val);
				}
				return ErrorCode.NONE;
			}

			case CmdVM.ABORT_INVOKE: {
				var thread_id = r.ReadId ();
				var invoke_id = r.ReadInt ();
				runtime.VM_AbortInvoke (thread_id, invoke_id);
				return ErrorCode.NONE;
			}

			// Sets the version that later AtLeast checks use, changing how subsequent requests are
			// parsed and replies are written.
			case CmdVM.SET_PROTOCOL_VERSION: {
				Version.MajorVersion = r.ReadInt ();
				Version.MinorVersion = r.ReadInt ();
				return ErrorCode.NONE;
			}

			case CmdVM.GET_TYPES: {
				var name = r.ReadString ();
				var ignoreCase = r.ReadBool ();
				var types = runtime.VM_GetTypes (name, ignoreCase);
				w.WriteIds (types);
				return ErrorCode.NONE;
			}

			case CmdVM.GET_TYPES_FOR_SOURCE_FILE: {
				var srcFile = r.ReadString ();
				var ignoreCase = r.ReadBool ();
				var types = runtime.VM_GetTypesForSourceFile (srcFile, ignoreCase);
				w.WriteIds (types);
				return ErrorCode.NONE;
			}

			default:
				OnNotImplementedCommand (r);
				return ErrorCode.NOT_IMPLEMENTED;
			}
		}

		/// <summary>
		/// Handles creating and clearing event requests; SET decodes the event type, suspend policy
		/// and a list of filtering modifiers.
		/// </summary>
		ErrorCode EventCommands (PacketReader r, PacketWriter w)
		{
			var cmd = (CmdEventRequest)r.Command;
			switch (cmd) {
			case CmdEventRequest.SET:
				var evt_type = r.ReadByte ();
				var suspend_policy = (SuspendPolicy)r.ReadByte ();
				// Created with request id 0; the real id is assigned under the lock below.
				var ei = new EventInfo ((EventType)evt_type, 0);
				ei.SuspendPolicy = suspend_policy;

				// The modifier count is a single byte, so at most 255 modifiers can be sent.
				var nmodifiers = r.ReadByte ();
				ei.Modifiers = new Modifier [nmodifiers];
				for (int i = 0; i < nmodifiers; ++i) {
					Modifier mod = null;
					var kind = (ModifierKind)r.ReadByte ();
					// Each modifier's payload layout depends on its kind byte; a kind not listed
					// here reads no payload and leaves its slot null.
					switch (kind) {
					case ModifierKind.COUNT:
						mod = new CountModifier () { Count = r.ReadInt () };
						break;
					case ModifierKind.LOCATION_ONLY:
						mod = new LocationModifier () { Method = r.ReadId (), Location = r.ReadLong () };
						break;
					case ModifierKind.STEP:
						var smod = new StepModifier ();
						smod.Thread = r.ReadId ();
						smod.Size = r.ReadInt ();
						smod.Depth = r.ReadInt ();
						// The filter int is present only from protocol 2.16; a client that set
						// 2.10 sends no filter and Filter keeps its default.
						if (Version.AtLeast (2, 16))
							smod.Filter = r.ReadInt ();
						mod = smod;
						break;
					case ModifierKind.THREAD_ONLY:
						mod = new ThreadModifier () { Thread = r.ReadId () };
						break;
					case ModifierKind.EXCEPTION_ONLY:
						var emod = new ExceptionModifier ();
						emod.Type = r.ReadId ();
						// Caught and Uncaught are read from 2.1 and Subclasses from 2.24, so an
						// older client's packet omits those bools.
						if (Version.AtLeast (2, 1)) {
							emod.Caught = r.ReadBool ();
							emod.Uncaught = r.ReadBool ();
						}						
						if (Version.AtLeast (2, 24))
							emod.Subclasses = r.ReadBool ();
						mod = emod;
						break;
					case ModifierKind.ASSEMBLY_ONLY:
						var amod = new AssemblyModifier ();
						var count = r.ReadInt ();
						amod.Assemblies = r.ReadIds (count);
						mod = amod;
						break;
					case ModifierKind.SOURCE_FILE_ONLY:
						var sfmod = new SourceFileModifier ();
						var nfiles = r.ReadInt ();
						sfmod.SourceFiles = new string [nfiles];
						for (int j = 0; j < nfiles; j++) {
							sfmod.SourceFiles [j] = r.ReadString ();
						}
						mod = sfmod;
						break;
					case ModifierKind.TYPE_NAME_ONLY:
						var tmod = new TypeNameModifier ();
						var ntypes = r.ReadInt ();
						tmod.TypeNames = new string [ntypes];
						for (int j = 0; j < ntypes; j++) {
							tmod.TypeNames [j] = r.ReadString ();
						}
						mod = tmod;
						break;
					}
					ei.Modifiers [i] = mod;
				}

				// Id allocation and registration happen under one lock so concurrent SET commands
				// never share an id.
				lock (eventRequests) {
					var reqId = nextEventReqId++;
					ei.ReqId = reqId;
					eventRequests.Add (reqId, ei);
				}

				// The request is registered locally before the runtime sees it, and its id is the
				// whole reply.
				runtime.SetEventRequest (ei);
					
				w.WriteInt (ei.ReqId);

				return ErrorCode.NONE;

			// Clearing uses the event type and id sent by the client and delegates removal to the
			// runtime.
			case CmdEventRequest.CLEAR: {
				var clear_type = (EventType)r.ReadByte ();
				var req_id = r.ReadInt ();

				runtime.ClearEventRequest (clear_type, req_id);

				return ErrorCode.NONE;
			}

			case CmdEventRequest.CLEAR_ALL_BREAKPOINTS: {
				runtime.ClearAllBreakpoints ();
				return ErrorCode.NONE;
			}

			default:
				OnNotImplementedCommand (r);
				return ErrorCode.NOT_IMPLEMENTED;
			}
		}

		/// <summary>
		/// Handles stack frame queries; each command first reads a thread id and then a frame id.
		/// </summary>
		ErrorCode StackFrameCommands (PacketReader r, PacketWriter w)
		{
			var cmd = (CmdStackFrame)r.Command;

			switch (cmd) {
			case CmdStackFrame.GET_VALUES: {
				var pid = r.ReadId ();
				var frame_id = r.ReadId ();
				var count = r.ReadInt ();
				// Positions are read into an array of the sent count, and the reply is just the
				// values written back in order with no count prefix.
				var pos = new int [count];
				for (int i = 0; i < count; ++i)
					pos [i] = r.ReadInt ();
				var values = runtime.StackFrame_GetValues (pid, frame_id, pos);
				foreach (var val in values)
					w.WriteValue (val);
				return ErrorCode.NONE;
			}

			case CmdStackFrame.GET_THIS: {
				var pid = r.ReadId ();
				var frame_id = r.ReadId ();
				var val = runtime.StackFrame_GetThis (pid, frame_id);
				w.WriteValue (val);
				return ErrorCode.NONE;
			}

			case CmdStackFrame.GET_DOMAIN: {
				var pid = r.ReadId ();
				var frame_id = r.ReadId ();
				w.WriteId (runtime.StackFrame_GetDomain (pid, frame_id));
				return ErrorCode.NONE;
			}

			default:
				OnNotImplementedCommand (r);
				return ErrorCode.NOT_IMPLEMENTED;
			}
		}

		/// <summary>
		/// Handles app domain commands: root domain, assemblies, corlib, and creating strings or
		/// boxed values inside a domain.
		/// </summary>
		ErrorCode DomainCommands (PacketReader r, PacketWriter w)
		{
			var cmd = (CmdAppDomain)r.Command;
			
			switch (cmd) {
			case CmdAppDomain.GET_ROOT_DOMAIN:
				w.WriteId (runtime.Domain_GetRootDomain ());
				return ErrorCode.NONE;

			case CmdAppDomain.GET_ASSEMBLIES: {
				w.WriteIds (runtime.Domain_GetAssemblies (r.ReadId ()));
				return ErrorCode.NONE;
			}
			
			case CmdAppDomain.CREATE_STRING: {
				var id = r.ReadId ();
				var str = r.ReadString ();

				w.WriteId (runtime.Domain_CreateString (id, str));

				return ErrorCode.NONE;
			}

			case CmdAppDomain.GET_CORLIB: {
				w.WriteId (runtime.Domain_GetCorlib (r.ReadId ()));
				return ErrorCode.NONE;
			}

			case CmdAppDomain.CREATE_BOXED_VALUE: {
				var id_domain = r.ReadId ();
				var id_type = r.ReadId ();
				var val = r.ReadValue ();
				w.WriteId (runtime.Domain_CreateBoxedValue (id_domain, id_type, val));
				return ErrorCode.NONE;
			}

			default:
				OnNotImplementedCommand (r);
				return ErrorCode.NOT_IMPLEMENTED;
			}
		}

		/// <summary>
		/// Every thread command starts with the thread id, so it is read before the command is
		/// inspected, even for unknown commands.
		/// </summary>
		ErrorCode ThreadCommands (PacketReader r, PacketWriter w)
		{
			var id = r.ReadId ();
			var cmd = (CmdThread)r.Command;

			switch (cmd) {
			
			// Requests length frames starting at start_frame and replies with the number actually
			// returned followed by id, method, IL offset and flags byte per frame.
			case CmdThread.GET_FRAME_INFO: {
				var start_frame = r.ReadInt ();
				var length = r.ReadInt ();

				var frames = runtime.Thread_GetFrameInfo (id, start_frame, length);
				
				w.WriteInt (frames.Length);

				foreach (var frame in frames) {
					w.WriteId (frame.id);
					w.WriteId (frame.method);
					w.WriteInt (frame.il_offset);
					w.WriteByte ((byte)frame.flags);
				}

				return ErrorCode.NONE;
			}
				
			case CmdThread.GET_NAME: {
				w.WriteString (runtime.Thread_GetName (id));
				return ErrorCode.NONE;
			}

			case CmdThread.GET_STATE: {
				w.WriteInt (runtime.Thread_GetState (id));
				return ErrorCode.NONE;
			}

			case CmdThread.GET_INFO: {
				var info = runtime.Thread_GetInfo (id);
				// Only the thread-pool flag of the thread info is sent.
				w.WriteBool (info.is_thread_pool);
				return ErrorCode.NONE;
			}

			case CmdThread.GET_ID: {
				w.WriteLong (runtime.Thread_GetId (id));
				return ErrorCode.NONE;
			}
			
			default:
				OnNotImplementedCommand (r);
				return ErrorCode.NOT_IMPLEMENTED;
			}
		}

		/// <summary>
		/// Handles assembly queries; each command reads the assembly id itself.
		/// </summary>
		ErrorCode AssemblyCommands (PacketReader r, PacketWriter w)
		{
			var cmd = (CmdAssembly)r.Command;
			
			switch (cmd) {
			
			case CmdAssembly.GET_LOCATION: {
				var id = r.ReadId ();
				w.WriteString (runtime.Assembly_GetLocation (id));
				return ErrorCode.NONE;
			}

			case CmdAssembly.GET_TYPE: {
				var id = r.ReadId ();
				var name = r.ReadString ();
				var ignoreCase = r.ReadBool ();
				w.WriteId (runtime.Assembly_GetType (id, name, ignoreCase));
				return ErrorCode.NONE;
			}

			case CmdAssembly.GET_NAME: {
				var id = r.ReadId ();
				w.WriteString (runtime.Assembly_GetName (id));
				return ErrorCode.NONE;
			}

			case CmdAssembly.GET_DOMAIN: {
				var id = r.ReadId ();
				w.WriteId (runtime.Assembly_GetIdDomain (id));
				return ErrorCode.NONE;
			}
			
			default:
				OnNotImplementedCommand (r);
				return ErrorCode.NOT_IMPLEMENTED;
			}
		}

		/// <summary>
		/// Every method command begins with the method id, which is read before dispatch.
		/// </summary>
		ErrorCode MethodCommands (PacketReader r, PacketWriter w)
		{
			var id = r.ReadId ();
			var cmd = (CmdMethod)r.Command;

			switch (cmd) {
			
			case CmdMethod.GET_NAME: {
				w.WriteString (runtime.Method_GetName (id));
				return ErrorCode.NONE;
			}

			case CmdMethod.GET_DECLARING_TYPE: {
				w.WriteId (runtime.Method_GetDeclaringType (id));
				return ErrorCode.NONE;
			}

			// Writes the maximum IL offset, the source files each with exactly 16 hash bytes, then
			// one record per IL offset.
			case CmdMethod.GET_DEBUG_INFO: {
				var info = runtime.Method_GetDebugInfo (id);
				w.WriteInt (info.max_il_offset);
				w.WriteInt (info.sources.Length);
				foreach (var source_info in info.sources) {
					w.WriteString (source_info.source_file);
					for (int i = 0; i < 16; ++i)
						w.WriteByte (source_info.hash [i]);
				}
				w.WriteInt (info.il_offsets.Length);
				// The line, column, end and source file arrays are read at the same index, so each
				// must have at least as many entries as il_offsets.
				for (int i = 0; i < info.il_offsets.Length; ++i) {
					w.WriteInt (info.il_offsets [i]);
					w.WriteInt (info.line_numbers [i]);
					w.WriteInt (info.source_files [i].index);
					w.WriteInt (info.column_numbers [i]);
					w.WriteInt (info.end_line_numbers [i]);
					w.WriteInt (info.end_column_numbers [i]);
				}
				return ErrorCode.NONE;
			}

			case CmdMethod.GET_PARAM_INFO: {
				var info = runtime.Method_GetParamInfo (id);
				
				// Writes the calling convention, counts and return type, then parameter types and
				// names with no count prefix of their own.
				w.WriteInt (info.call_conv);
				w.WriteInt (info.param_count);
				w.WriteInt (info.generic_param_count);
				w.WriteId (info.ret_type);
				foreach (var pid in info.param_types)
					w.WriteId (pid);
				foreach (var name in info.param_names)
					w.WriteString (name);
				
				return ErrorCode.NONE;
			}

			case CmdMethod.GET_LOCALS_INFO: {
				var info = runtime.Method_GetLocalsInfo (id);
				// From protocol 2.43 scopes are delta-encoded: each start is relative to the
				// previous start and each end is sent as a length; starts {10, 25} with ends {40,
				// 30} give 2, 10, 30, 15, 5.
				if (Version.AtLeast (2, 43)) {
					w.WriteInt (info.scopes_start.Length);
					int offset = 0;
					for (int i = 0; i < info.scopes_start.Length; ++i) {
						int start = info.scopes_start [i] - offset;
						w.WriteInt (start);
						w.WriteInt (info.scopes_end [i] - info.scopes_start [i]);
						offset = info.scopes_start [i];
					}
				}
				// One count prefixes the types; names and live ranges follow without their own
				// counts.
				w.WriteInt (info.types.Length);
				foreach (var tid in info.types)
					w.WriteId (tid);
				foreach (var name in info.names)
					w.WriteString (name);
				for (int j = 0; j < info.live_range_start.Length; ++j) {
					w.WriteInt (info.live_range_start [j]);
					w.WriteInt (info.live_range_end [j]);
				}
				return ErrorCode.NONE;
			}

			case CmdMethod.GET_INFO: {
				var info = runtime.Method_GetInfo (id);
				w.WriteInt (info.attributes);
				w.WriteInt (info.iattributes);
				w.WriteInt (info.token);
				// Packs two bools into one byte: bit 1 for is_gmd and bit 2 for is_generic_method,
				// so a method with both gives 3.
				w.WriteByte ((byte)((info.is_gmd ? 1 : 0) | (info.is_generic_method ? 2 : 0)));
				w.WriteId (info.gmd);
				w.WriteIds (info.type_args);
				return ErrorCode.NONE;
			}

			// Sends the IL bytes with their length, then each exception clause as flags, try range
			// and handler range.
			case CmdMethod.GET_BODY: {
				var info = runtime.Method_GetBody (id);
				w.WriteInt (info.il.Length);
				w.WriteBytes (info.il);
				w.WriteInt (info.clauses.Length);
				foreach (var clause in info.clauses) {
					w.WriteInt ((int)clause.flags);
					w.WriteInt (clause.try_offset);
					w.WriteInt (clause.try_length);
					w.WriteInt (clause.handler_offset);
					w.WriteInt (clause.handler_length);
					// Only a None clause carries a catch type id and only a Filter clause a filter
					// offset; other clause kinds end after the handler length.
					if (clause.flags == ExceptionClauseFlags.None) {
						w.WriteId (clause.catch_type_id);
					} else if (clause.flags == ExceptionClauseFlags.Filter) {
						w.WriteInt (clause.filter_offset);
					}
				}
				return ErrorCode.NONE;
			}

			// Reads a second id after the method id and passes it with the method to the runtime's
			// attribute lookup.
			case CmdMethod.GET_CATTRS: {
				var mid = r.ReadId ();
				var attrs = runtime.Method_GetCustomAttributes (id, mid, false);
				WriteCattrs (w, attrs);
				return ErrorCode.NONE;
			}
			
			default:
				OnNotImplementedCommand (r);
				return ErrorCode.NOT_IMPLEMENTED;
			}
		}

		/// <summary>
		/// Encodes custom attributes as a count, then per attribute the constructor id,
		/// count-prefixed constructor arguments and count-prefixed named arguments.
		/// </summary>
		void WriteCattrs (PacketWriter w, CattrInfo[] cattrs)
		{
			w.WriteInt (cattrs.Length);
			foreach (var attr in cattrs) {
				w.WriteId (attr.ctor_id);
				w.WriteInt (attr.ctor_args.Length);
				foreach (var arg in attr.ctor_args) {
					w.WriteValue (arg);
				}
				w.WriteInt (attr.named_args.Length);
				foreach (var named_arg in attr.named_args) {
					// Each named argument is tagged 0x54 when it is a property and 0x53 otherwise,
					// then its id and value follow.
					w.WriteByte ((byte)(named_arg.is_property ? 0x54 : 0x53));
					w.WriteId (named_arg.id);
					w.WriteValue (named_arg.value);
				}
			}
		}

		/// <summary>
		/// Every type command begins with the type id, read before dispatch.
		/// </summary>
		ErrorCode TypeCommands (PacketReader r, PacketWriter w)
		{
			var id = r.ReadId ();
			var cmd = (CmdType)r.Command;

			switch (cmd) {

			case CmdType.GET_INFO: {
				var info = runtime.Type_GetInfo (id);
				w.WriteString (info.ns);
				w.WriteString (info.name);
				w.WriteString (info.full_name);
				w.WriteId (info.assembly);
				w.WriteId (info.module);
				w.WriteId (info.base_type);
				w.WriteId (info.element_type);
				w.WriteInt (info.token);
				w.WriteByte ((byte)info.rank);
				w.WriteInt (info.attributes);
				// Packs the type's kind bools into one bit-flag byte; a value-type enum, for
				// example, sets 8 and 16 for a byte of 24.
				var flags = 0;
				if (info.is_byref)
					flags |= 1;
				if (info.is_pointer)
					flags |= 2;
				if (info.is_primitive)
					flags |= 4;
				if (info.is_valuetype)
					flags |= 8;
				if (info.is_enum)
					flags |= 16;
				if (info.is_gtd)
					flags |= 32;
				if (info.is_generic_type)
					flags |= 64;
				w.WriteByte ((byte)flags);
				w.WriteIds (info.nested);
				// The generic type definition is sent from protocol 2.12 and type arguments from
				// 2.15, so older clients receive shorter replies.
				if (Version.AtLeast (2, 12))
					w.WriteId (info.gtd);
				if (Version.AtLeast (2, 15))
					w.WriteIds (info.type_args);
				return ErrorCode.NONE;
			}
			case CmdType.GET_METHODS: {
				var methods = runtime.Type_GetMethods (id);
				w.WriteIds (methods);
				return ErrorCode.NONE;
			}
			case CmdType.GET_FIELDS: {
				var fields = runtime.Type_GetFields (id);
				w.WriteInt (fields.Length);
				foreach (var fi in fields) {
					w.WriteId (fi.Id);
					w.WriteString (fi.Name);
					w.WriteId (fi.FieldType);
					w.WriteInt (fi.Attributes);
				}
				return ErrorCode.NONE;
			}
			case CmdType.GET_INTERFACES: {
				var ifaces = runtime.Type_GetInterfaces (id);
				w.WriteIds (ifaces);
				return ErrorCode.NONE;
			}
			// The two source-file commands differ only in the bool passed to the runtime.
			case CmdType.GET_SOURCE_FILES: {
				var srcFiles = runtime.Type_GetSourceFiles (id, false);
				w.WriteStrings (srcFiles);
				return ErrorCode.NONE;
			}
			case CmdType.GET_SOURCE_FILES_2: {
				var srcFiles = runtime.Type_GetSourceFiles (id, true);
				w.WriteStrings (srcFiles);
				return ErrorCode.NONE;
			}
			case CmdType.GET_PROPERTIES: {
				var props = runtime.Type_GetProperties (id);
				w.WriteInt (props.Length);
				foreach (var prop in props) {
					w.WriteId (prop.id);
					w.WriteString (prop.name);
					w.WriteId (prop.get_method);
					w.WriteId (prop.set_method);
					w.WriteInt (prop.attrs);
				}
				return ErrorCode.NONE;
			}
			case CmdType.GET_CATTRS: {
				var cattrs = runtime.Type_GetCustomAttributes (id, r.ReadId (), false);
				WriteCattrs (w, cattrs);
				return ErrorCode.NONE;
			}
			case CmdType.GET_FIELD_CATTRS: {
				var fid = r.ReadId ();
				var classType = r.ReadId ();
				var cattrs = runtime.Type_GetFieldCustomAttributes (id, fid, classType, false);
				WriteCattrs (w, cattrs);
				return ErrorCode.NONE;
			}
			case CmdType.GET_PROPERTY_CATTRS: {
				var pid = r.ReadId ();
				var classType = r.ReadId ();
				var cattrs = runtime.Type_GetPropertyCustomAttributes (id, pid, classType, false);
				WriteCattrs (w, cattrs);
				return ErrorCode.NONE;
			}
			case CmdType.CMD_TYPE_GET_METHODS_BY_NAME_FLAGS: {
				var name = r.ReadString ();
				var flags = r.ReadInt ();
				var methodIds = runtime.Type_GetMethodsByNameFlags (id, name, flags, false);
				w.WriteIds (methodIds);
				return ErrorCode.NONE;
			}
			case CmdType.IS_ASSIGNABLE_FROM: {
				var otherId = r.ReadId ();
				var res = runtime.Type_IsAssignableFrom (id, otherId);
				w.WriteBool (res);
				return ErrorCode.NONE;
			}

			default:
				OnNotImplementedCommand (r);
				return ErrorCode.NOT_IMPLEMENTED;
			}
		}

		/// <summary>
		/// Handles module queries; the module id is read before dispatch and GET_INFO is the only
		/// command answered.
		/// </summary>
		ErrorCode ModuleCommands (PacketReader r, PacketWriter w)
		{
			var id = r.ReadId ();
			var cmd = (CmdModule)r.Command;

			switch (cmd) {

			case CmdModule.GET_INFO: {
				var info = runtime.Module_GetInfo (id);
				w.WriteString (info.Name);
				w.WriteString (info.ScopeName);
				w.WriteString (info.FQName);
				w.WriteString (info.Guid);
				w.WriteId (info.Assembly);
				return ErrorCode.NONE;
			}
			default:
				OnNotImplementedCommand (r);
				return ErrorCode.NOT_IMPLEMENTED;
			}
		}

		/// <summary>
		/// Handles object references: field values for a count-prefixed list of field ids, and the
		/// object's type and domain.
		/// </summary>
		ErrorCode ObjectCommands (PacketReader r, PacketWriter w)
		{
			var cmd = (CmdObjectRef)r.Command;

			switch (cmd) {

			case CmdObjectRef.GET_VALUES: {
				var id = r.ReadId ();
				var fieldCount = r.ReadInt ();
				var fieldIds = r.ReadIds (fieldCount);
				var values = runtime.Object_GetValues (id, fieldIds);
				// Values are written in field order with no count, so the client matches them to
				// the ids it sent.
				foreach (var val in values)
					w.WriteValue (val);
				return ErrorCode.NONE;
			}

			case CmdObjectRef.GET_INFO:
				var oid = r.ReadId ();
				var info = runtime.Object_GetInfo (oid);
				w.WriteId (info.type_id);
				w.WriteId (info.domain_id);
				return ErrorCode.NONE;

			default:
				OnNotImplementedCommand (r);
				return ErrorCode.NOT_IMPLEMENTED;
			}
		}

		/// <summary>
		/// Handles string references: full value, length and a character range.
		/// </summary>
		ErrorCode StringCommands (PacketReader r, PacketWriter w)
		{
			var cmd = (CmdStringRef)r.Command;
			
			switch (cmd) {
			case CmdStringRef.GET_VALUE: {
				var str = runtime.String_GetValue (r.ReadId ());
				// From protocol 2.41 a zero byte precedes the string in the reply.
				if (Version.AtLeast (2, 41))
					w.WriteByte (0);
				w.WriteString (str);
				return ErrorCode.NONE;
			}

			case CmdStringRef.GET_LENGTH: {
				w.WriteLong (runtime.String_GetLength (r.ReadId ()));
				return ErrorCode.NONE;
			}

			case CmdStringRef.GET_CHARS: {
				var str = r.ReadId ();
				// Index and length arrive as longs but are narrowed to int before the runtime
				// call.
				var index = (int)r.ReadLong ();
				var length = (int)r.ReadLong ();
				var chars = runtime.String_GetChars (str, index, length);
				// Writes exactly length characters, each as a 16-bit value, so the runtime must
				// return at least that many.
				for (int i = 0; i < length; ++i) {
					w.WriteShort ((short)chars [i]);
				}
				return ErrorCode.NONE;
			}

			default:
				OnNotImplementedCommand (r);
				return ErrorCode.NOT_IMPLEMENTED;
			}

		}

		/// <summary>
		/// Handles solution commands: device info, file lists and contents, running targets and
		/// stopping.
		/// </summary>
		ErrorCode SolutionCommands (PacketReader r, PacketWriter w)
		{
			var cmd = (CmdSolution)r.Command;

			switch (cmd) {

			case CmdSolution.GET_DEVICE_INFO: {
				var devinfo = runtime.Solution_GetDeviceInfo ();
				// Device info is sent as a count followed by key and value strings per entry.
				w.WriteInt (devinfo.Count);
				foreach (var entry in devinfo) {
					w.WriteString (entry.Key);
					w.WriteString (entry.Value);
				}
				return ErrorCode.NONE;
			}
			case CmdSolution.SET_FILES: {
				var solId = r.ReadId ();
				var count = r.ReadInt ();
				var fileRefs = new SolutionFileRef [count];
				for (int i = 0; i < count; ++i) {
					fileRefs [i] = new SolutionFileRef ();
					fileRefs [i].Read (r);
				}

				// The reply lists the file references the runtime reports as changed, not the ones
				// sent.
				var changed = runtime.Solution_SetFiles (solId, fileRefs);
				count = changed.Length;
				w.WriteInt (count);
				for (int i = 0; i < count; ++i) {
					changed [i].Write (w);
				}
				return ErrorCode.NONE;
			}
			case CmdSolution.SET_FILE_CONTENTS: {
				var solId = r.ReadId ();
				var fileRef = new SolutionFileRef ();
				fileRef.Read (r);
				var flags = (SolutionFileFlags)r.ReadInt ();
				// Content arrives length-prefixed and is passed to the runtime as a byte array
				// along with its file reference and flags.
				var dataLength = r.ReadInt ();
				var data = r.ReadBytes (dataLength);
				runtime.Solution_SetFileContents (solId, fileRef, flags, data);
				return ErrorCode.NONE;
			}
			case CmdSolution.RUN: {
				var solId = r.ReadId ();
				var targetCount = r.ReadInt ();
				var targetNames = new string [targetCount];
				for (int i = 0; i < targetCount; ++i) {
					targetNames [i] = r.ReadString ();
				}
				// Only the result's messages are sent, each with kind byte, text, file path, line
				// and column.
				var result = runtime.Solution_Run (solId, targetNames);
				w.WriteInt (result.Messages.Length);
				foreach (var msg in result.Messages) {
					w.WriteByte ((byte)msg.Kind);
					w.WriteString (msg.Message);
					w.WriteString (msg.FilePath);
					w.WriteInt (msg.Line);
					w.WriteInt (msg.Column);
				}
				return ErrorCode.NONE;
			}
			case CmdSolution.STOP: {
				runtime.Solution_Stop ();
				return ErrorCode.NONE;
			}
			default:
				OnNotImplementedCommand (r);
				return ErrorCode.NOT_IMPLEMENTED;
			}
		}
	}
}
