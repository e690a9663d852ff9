// Stand-in for the IDE's side of the debugger protocol: connects to a Player (host:port, or a
// pairing code through the rendezvous service), sends a folder's files, RUN, prints the build
// messages and the events, and sends STOP when its standard input ends. A type named with --type
// is RUN's one target: the Player shows that type alone.
// Start: dotnet run --project stubs/ide -- [--type <Namespace.Type>] <host:port | --code CODE> <folder>
using System;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;
using Mono.Debuggee.Soft;

namespace Ide
{
	class Program
	{
		class IdeConnection : Connection
		{
			public IdeConnection (Socket socket)
				: base (false, new SocketTransport (socket), Console.Error)
			{
			}

			public PacketReader Request (CommandSet set, int command, Action<PacketWriter> write = null)
			{
				var packet = new PacketWriter ();
				write?.Invoke (packet);
				var reply = new TaskCompletionSource<PacketReader> ();
				Send (set, command, packet, reply.SetResult, 1);
				var r = reply.Task.Result;
				if (r.ErrorCode != ErrorCode.NONE)
					throw new InvalidOperationException ($"{set} {command} answered {r.ErrorCode}");
				return r;
			}

			protected override void ProcessCommand (PacketReader r)
			{
				if (r.CommandSet != CommandSet.EVENT) {
					base.ProcessCommand (r);
					return;
				}
				var policy = (SuspendPolicy)r.ReadByte ();
				var count = r.ReadInt ();
				for (int i = 0; i < count; i++) {
					var kind = (EventType)r.ReadByte ();
					r.ReadInt ();
					r.ReadId ();
					var detail = "";
					switch (kind) {
					case EventType.VMDeath:
						detail = "exit code " + r.ReadInt ();
						break;
					case EventType.UserLog:
						detail = $"{r.ReadInt ()} {r.ReadString ()}: {r.ReadString ()}";
						break;
					case EventType.Breakpoint:
					case EventType.Step:
						detail = $"{r.ReadId ()} at {r.ReadLong ()}";
						break;
					default:
						detail = r.ReadId ().ToString ();
						break;
					}
					Console.WriteLine ("event: {0} {1} (suspend {2})", kind, detail, policy);
				}
			}
		}

		static int Main (string[] args)
		{
			var type = args.Length > 1 && args [0] == "--type" ? args [1] : null;
			if (type != null)
				args = args.Skip (2).ToArray ();
			if (args.Length < 2 || (args [0] == "--code" && args.Length < 3)) {
				Console.Error.WriteLine ("usage: ide [--type <Namespace.Type>] <host:port | --code CODE> <folder>");
				return 1;
			}
			var folder = Path.GetFullPath (args [args.Length - 1]);
			Socket socket;
			if (args [0] == "--code") {
				var punch = new TcpHolePunch { Id = "IDE", SecretCode = args [1], HolePunchEnabled = false, ShouldListenForConnection = false, PairTimeout = TimeSpan.FromSeconds (60) };
				socket = punch.ConnectAsync (CancellationToken.None).Result ?? throw new IOException ("Could not connect to the paired Player.");
			} else {
				var colon = args [0].LastIndexOf (':');
				socket = new Socket (SocketType.Stream, ProtocolType.Tcp);
				socket.Connect (args [0].Substring (0, colon), int.Parse (args [0].Substring (colon + 1)));
			}
			Console.WriteLine ("connected to {0}", socket.RemoteEndPoint);

			var ide = new IdeConnection (socket);
			var closed = new ManualResetEventSlim ();
			ide.ErrorHandler += (s, e) => { Console.WriteLine ("connection closed"); closed.Set (); };
			ide.Connect ();

			var version = ide.Request (CommandSet.VM, (int)CmdVM.VERSION);
			Console.WriteLine ("player: {0} (protocol {1}.{2})", version.ReadString (), version.ReadInt (), version.ReadInt ());
			ide.Request (CommandSet.VM, (int)CmdVM.SET_PROTOCOL_VERSION, w => { w.WriteInt (2); w.WriteInt (45); });
			var info = ide.Request (CommandSet.SOLUTION, (int)CmdSolution.GET_DEVICE_INFO);
			for (int i = info.ReadInt (); i > 0; i--)
				Console.WriteLine ("device {0}: {1}", info.ReadString (), info.ReadString ());

			var files = Directory.GetFiles (folder, "*", SearchOption.AllDirectories)
				.Select (p => new SolutionFileRef {
					Path = Path.GetRelativePath (folder, p).Replace ('\\', '/'),
					Hash = Convert.ToHexString (SHA1.HashData (File.ReadAllBytes (p))),
				}).ToArray ();
			var asked = ide.Request (CommandSet.SOLUTION, (int)CmdSolution.SET_FILES, w => {
				w.WriteId (1);
				w.WriteInt (files.Length);
				foreach (var f in files)
					f.Write (w);
			});
			for (int i = asked.ReadInt (); i > 0; i--) {
				var file = new SolutionFileRef ();
				file.Read (asked);
				var data = File.ReadAllBytes (Path.Combine (folder, file.Path));
				ide.Request (CommandSet.SOLUTION, (int)CmdSolution.SET_FILE_CONTENTS, w => {
					w.WriteId (1);
					file.Write (w);
					w.WriteInt ((int)file.Flags);
					w.WriteInt (data.Length);
					w.WriteBytes (data);
				});
				Console.WriteLine ("sent {0}", file.Path);
			}

			var run = ide.Request (CommandSet.SOLUTION, (int)CmdSolution.RUN, w => {
				w.WriteId (1);
				w.WriteInt (type == null ? 0 : 1);
				if (type != null)
					w.WriteString (type);
			});
			var messages = run.ReadInt ();
			for (int i = 0; i < messages; i++) {
				var kind = (SolutionBuildMessageKind)run.ReadByte ();
				var message = run.ReadString ();
				var path = run.ReadString ();
				Console.WriteLine ("{0}({1},{2}): {3} {4}", path, run.ReadInt (), run.ReadInt (), kind.ToString ().ToLowerInvariant (), message);
			}
			Console.WriteLine ("run: {0} message(s)", messages);

			Task.Run (() => Console.In.ReadToEnd ()).Wait ();
			if (!closed.IsSet) {
				ide.Request (CommandSet.SOLUTION, (int)CmdSolution.STOP);
				Console.WriteLine ("stopped");
				ide.ForceDisconnect ();
			}
			return 0;
		}
	}
}
