using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Mono.Debuggee.Soft;
using Xunit;

namespace Player.Tests
{
	/// <summary>
	/// The debugger's end of a connection, for driving an agent over a socket.
	/// </summary>
	class TestDebugger : Connection
	{
		public readonly BlockingCollection<PacketReader> Events = new BlockingCollection<PacketReader> ();

		public TestDebugger (Socket socket) : base (false, new SocketTransport (socket), null) { }

		public PacketReader Request (CommandSet set, int command, Action<PacketWriter> write = null)
		{
			var w = new PacketWriter ();
			write?.Invoke (w);
			var reply = new TaskCompletionSource<PacketReader> ();
			Send (set, command, w, reply.SetResult, 1);
			Assert.True (reply.Task.Wait (10000), "no reply");
			return reply.Task.Result;
		}

		protected override void ProcessCommand (PacketReader r) => Events.Add (r);

		public static (TestDebugger, DebuggerAgent) Connect (Runtime runtime)
		{
			var listener = new TcpListener (IPAddress.Loopback, 0);
			listener.Start ();
			var client = new Socket (AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
			client.Connect (listener.LocalEndpoint);
			var agent = new DebuggerAgent (runtime, new SocketTransport (listener.AcceptSocket ()), null);
			listener.Stop ();
			var agentConnected = Task.Run (agent.Connect);
			var debugger = new TestDebugger (client);
			debugger.Connect ();
			agentConnected.Wait ();
			return (debugger, agent);
		}
	}

	public class DebuggeeSoftTests
	{
		class KnownRuntime : Runtime
		{
			public int Starts;
			public EventInfo Request;
			public SolutionFileRef[] Files;
			public (SolutionFileRef, SolutionFileFlags, byte[]) Contents;
			public string[] Targets;

			public override string VM_GetVersion () => "known 1.0";
			public override void VM_Start () { Starts++; base.VM_Start (); }
			public override long Domain_GetRootDomain () => 7;
			public override void SetEventRequest (EventInfo request) => Request = request;
			public override SolutionFileRef[] Solution_SetFiles (long solution, SolutionFileRef[] files) { Files = files; return files.Take (1).ToArray (); }
			public override void Solution_SetFileContents (long solution, SolutionFileRef file, SolutionFileFlags flags, byte[] data) => Contents = (file, flags, data);
			public override SolutionRunResult Solution_Run (long solution, string[] targets)
			{
				Targets = targets;
				return new SolutionRunResult { Messages = new [] { new SolutionBuildMessage { Kind = SolutionBuildMessageKind.Error, Message = "CS1002: ; expected", FilePath = "App.cs", Line = 3, Column = 9 } } };
			}
			public override LocalsInfo Method_GetLocalsInfo (long method) => new LocalsInfo {
				scopes_start = new [] { 0, 10, 25, 27 }, scopes_end = new [] { 40, 20, 30, 29 },
				types = new long [] { 5 }, names = new [] { "x" }, live_range_start = new [] { 0 }, live_range_end = new [] { 40 } };
			public override CattrInfo[] Method_GetCustomAttributes (long method, long type, bool inherit) => new [] { new CattrInfo {
				ctor_id = 3,
				ctor_args = new [] { new ValueImpl { Type = ElementType.I4, Value = 42 } },
				named_args = new [] {
					new CattrNamedArgInfo { is_property = false, id = 11, value = new ValueImpl { Type = ElementType.Boolean, Value = true } },
					new CattrNamedArgInfo { is_property = true, id = 12, value = new ValueImpl () } } } };
		}

		[Fact]
		public void AgentAnswersVersionStartsOnceAndSignalsEvents ()
		{
			var runtime = new KnownRuntime ();
			var (debugger, _) = TestDebugger.Connect (runtime);

			var version = debugger.Request (CommandSet.VM, (int)CmdVM.VERSION);
			Assert.Equal (ErrorCode.NONE, version.ErrorCode);
			Assert.Equal ("known 1.0", version.ReadString ());
			Assert.Equal (2, version.ReadInt ());
			Assert.Equal (45, version.ReadInt ());
			debugger.Request (CommandSet.VM, (int)CmdVM.VERSION);
			Assert.Equal (1, runtime.Starts);

			Assert.True (debugger.Events.TryTake (out var start, 10000));
			Assert.Equal (CommandSet.EVENT, start.CommandSet);
			Assert.Equal (100, start.Command);
			Assert.Equal ((byte)SuspendPolicy.None, start.ReadByte ());
			Assert.Equal (1, start.ReadInt ());
			Assert.Equal ((byte)EventType.VMStart, start.ReadByte ());
			Assert.Equal (0, start.ReadInt ());
			Assert.Equal (runtime.MainThreadObjectId, start.ReadId ());
			Assert.Equal (7, start.ReadId ());

			Assert.Equal (ErrorCode.NOT_IMPLEMENTED, debugger.Request (CommandSet.VM, 99).ErrorCode);
			Assert.Equal (ErrorCode.NOT_IMPLEMENTED, debugger.Request ((CommandSet)99, 1).ErrorCode);
		}

		[Fact]
		public void EventRequestWithModifiersReachesTheRuntime ()
		{
			var runtime = new KnownRuntime ();
			var (debugger, _) = TestDebugger.Connect (runtime);

			var reply = debugger.Request (CommandSet.EVENT_REQUEST, (int)CmdEventRequest.SET, w => {
				w.WriteByte ((byte)EventType.Breakpoint);
				w.WriteByte ((byte)SuspendPolicy.All);
				w.WriteByte (3);
				w.WriteByte ((byte)ModifierKind.LOCATION_ONLY); w.WriteId (21); w.WriteLong (1L << 40);
				w.WriteByte ((byte)ModifierKind.COUNT); w.WriteInt (4);
				w.WriteByte ((byte)ModifierKind.SOURCE_FILE_ONLY); w.WriteInt (2); w.WriteString ("A.cs"); w.WriteString ("B.cs");
			});

			Assert.Equal (1, reply.ReadInt ());
			Assert.Equal (EventType.Breakpoint, runtime.Request.EventType);
			Assert.Equal (SuspendPolicy.All, runtime.Request.SuspendPolicy);
			var location = Assert.IsType<LocationModifier> (runtime.Request.Modifiers [0]);
			Assert.Equal ((21L, 1L << 40), (location.Method, location.Location));
			Assert.Equal (4, Assert.IsType<CountModifier> (runtime.Request.Modifiers [1]).Count);
			Assert.Equal (new [] { "A.cs", "B.cs" }, Assert.IsType<SourceFileModifier> (runtime.Request.Modifiers [2]).SourceFiles);
		}

		[Fact]
		public void SolutionFilesAndRunReachTheRuntime ()
		{
			var runtime = new KnownRuntime ();
			var (debugger, _) = TestDebugger.Connect (runtime);

			var changed = debugger.Request (CommandSet.SOLUTION, (int)CmdSolution.SET_FILES, w => {
				w.WriteId (1); w.WriteInt (2);
				new SolutionFileRef { Path = "App.cs", Hash = "h1" }.Write (w);
				new SolutionFileRef { Path = "Views", Hash = "", Flags = SolutionFileFlags.Directory }.Write (w);
			});
			Assert.Equal (new [] { "App.cs", "Views" }, runtime.Files.Select (f => f.Path));
			Assert.Equal (SolutionFileFlags.Directory, runtime.Files [1].Flags);
			Assert.Equal (1, changed.ReadInt ());
			var asked = new SolutionFileRef ();
			asked.Read (changed);
			Assert.Equal (("App.cs", "h1"), (asked.Path, asked.Hash));

			var content = Encoding.UTF8.GetBytes ("class App {}");
			debugger.Request (CommandSet.SOLUTION, (int)CmdSolution.SET_FILE_CONTENTS, w => {
				w.WriteId (1); asked.Write (w); w.WriteInt (0); w.WriteInt (content.Length); w.WriteBytes (content);
			});
			Assert.Equal ("App.cs", runtime.Contents.Item1.Path);
			Assert.Equal (content, runtime.Contents.Item3);

			var run = debugger.Request (CommandSet.SOLUTION, (int)CmdSolution.RUN, w => { w.WriteId (1); w.WriteInt (1); w.WriteString ("App"); });
			Assert.Equal (new [] { "App" }, runtime.Targets);
			Assert.Equal (1, run.ReadInt ());
			Assert.Equal ((byte)SolutionBuildMessageKind.Error, run.ReadByte ());
			Assert.Equal ("CS1002: ; expected", run.ReadString ());
			Assert.Equal ("App.cs", run.ReadString ());
			Assert.Equal ((3, 9), (run.ReadInt (), run.ReadInt ()));
		}

		[Fact]
		public void LocalsScopesAndNamedArgumentsGoOutAsTheProtocolSays ()
		{
			var (debugger, _) = TestDebugger.Connect (new KnownRuntime ());
			debugger.Request (CommandSet.VM, (int)CmdVM.SET_PROTOCOL_VERSION, w => { w.WriteInt (2); w.WriteInt (45); });

			var locals = debugger.Request (CommandSet.METHOD, (int)CmdMethod.GET_LOCALS_INFO, w => w.WriteId (1));
			Assert.Equal (4, locals.ReadInt ());
			// Each start is the difference from the previous scope's start; each end a length.
			Assert.Equal ((0, 40), (locals.ReadInt (), locals.ReadInt ()));
			Assert.Equal ((10, 10), (locals.ReadInt (), locals.ReadInt ()));
			Assert.Equal ((15, 5), (locals.ReadInt (), locals.ReadInt ()));
			Assert.Equal ((2, 2), (locals.ReadInt (), locals.ReadInt ()));

			var cattrs = debugger.Request (CommandSet.METHOD, (int)CmdMethod.GET_CATTRS, w => { w.WriteId (1); w.WriteId (0); });
			Assert.Equal (1, cattrs.ReadInt ());
			Assert.Equal (3, cattrs.ReadId ());
			Assert.Equal (1, cattrs.ReadInt ());
			Assert.Equal (42, cattrs.ReadValue ().Value);
			Assert.Equal (2, cattrs.ReadInt ());
			Assert.Equal ((byte)0x53, cattrs.ReadByte ());
			Assert.Equal (11, cattrs.ReadId ());
			Assert.Equal (true, cattrs.ReadValue ().Value);
			Assert.Equal ((byte)0x54, cattrs.ReadByte ());
			Assert.Equal (12, cattrs.ReadId ());
			Assert.Null (cattrs.ReadValue ().Value);
		}

		[Fact]
		public void ClosedConnectionRaisesErrorHandler ()
		{
			var (debugger, agent) = TestDebugger.Connect (new KnownRuntime ());
			var error = new TaskCompletionSource<ErrorHandlerEventArgs> ();
			agent.ErrorHandler += (s, e) => error.TrySetResult (e);

			debugger.ForceDisconnect ();

			Assert.True (error.Task.Wait (10000));
			Assert.NotNull (error.Task.Result.Exception);
		}

		internal static int StartRendezvous ()
		{
			var listener = new TcpListener (IPAddress.Loopback, 0);
			listener.Start ();
			_ = Rendezvous.Program.Serve (listener);
			return ((IPEndPoint)listener.LocalEndpoint).Port;
		}

		[Fact]
		public void HolePunchPairsTwoPeersThroughTheRendezvous ()
		{
			var port = StartRendezvous ();
			TcpHolePunch Peer (string id) => new TcpHolePunch { Id = id, SecretCode = "AB12CD", RendezvousHost = "127.0.0.1", RendezvousPort = port };
			var ide = Peer ("IDE");
			ide.HolePunchEnabled = false;
			ide.ShouldListenForConnection = false;

			var device = Peer ("Device").ConnectAsync (CancellationToken.None);
			var ideSocket = ide.ConnectAsync (CancellationToken.None).Result;
			Assert.True (device.Wait (20000));
			var deviceSocket = device.Result;

			ideSocket.Send (new byte [] { 1, 2, 3 });
			var buffer = new byte [3];
			Assert.Equal (3, deviceSocket.Receive (buffer));
			Assert.Equal (new byte [] { 1, 2, 3 }, buffer);
			deviceSocket.Send (new byte [] { 9 });
			Assert.Equal (1, ideSocket.Receive (buffer));
			Assert.Equal (9, buffer [0]);

			// Both ends may use the same subject id: the rendezvous's line then names our own id.
			var rendezvous = new TcpListener (IPAddress.Loopback, 0);
			var other = new TcpListener (IPAddress.Loopback, 0);
			rendezvous.Start ();
			other.Start ();
			_ = Task.Run (() => {
				using (var client = rendezvous.AcceptTcpClient ()) {
					var stream = client.GetStream ();
					new System.IO.StreamReader (stream).ReadLine ();
					stream.Write (Encoding.UTF8.GetBytes ($"Device {other.LocalEndpoint} {other.LocalEndpoint}\n"));
					stream.ReadByte ();
				}
			});
			var same = Peer ("Device");
			same.RendezvousPort = ((IPEndPoint)rendezvous.LocalEndpoint).Port;
			same.HolePunchEnabled = false;
			same.ShouldListenForConnection = false;
			using (var socket = same.ConnectAsync (CancellationToken.None).Result)
				Assert.Equal (other.LocalEndpoint, socket.RemoteEndPoint);
		}

		[Fact]
		public void CodesAndEndPointsAreChecked ()
		{
			foreach (var code in new [] { "", "ABC12" }) {
				var punch = new TcpHolePunch { Id = "Device", SecretCode = code, RendezvousHost = "127.0.0.1", RendezvousPort = 1 };
				Assert.Throws<InvalidOperationException> (() => punch.ConnectAsync (CancellationToken.None).GetAwaiter ().GetResult ());
			}
			Assert.Throws<InvalidOperationException> (() => new TcpHolePunch { SecretCode = "AB12CD" }.ConnectAsync (CancellationToken.None).GetAwaiter ().GetResult ());

			Assert.Equal (new IPEndPoint (IPAddress.Parse ("10.1.2.3"), 8090), TcpHolePunch.ParseEndPoint ("10.1.2.3:8090"));
			Assert.True (TcpHolePunch.TryParseEndPoint ("127.0.0.1:1", out var ep));
			Assert.Equal (1, ep.Port);
			foreach (var bad in new [] { "127.0.0.1", "host:80", "1.2.3.4:x" }) {
				Assert.False (TcpHolePunch.TryParseEndPoint (bad, out ep));
				Assert.Null (ep);
			}

			var codes = Enumerable.Range (0, 50).Select (_ => SecretCode.New ()).ToList ();
			Assert.All (codes, c => Assert.Matches ("^[A-Z0-9]{6}$", c));
			Assert.True (codes.Distinct ().Count () > 40);
		}
	}
}
