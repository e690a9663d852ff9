using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;

namespace Mono.Debuggee.Soft
{
	/// <summary>
	/// One end of a debugger protocol connection over a transport: the handshake, a reader thread
	/// that hands commands to ProcessCommand and replies to the callback of their request, and
	/// the sending of commands and replies.
	/// </summary>
	public class Connection
	{
		const string Handshake = "DWP-Handshake";

		readonly bool isDebuggee;
		readonly ITransport transport;
		readonly TextWriter logWriter;
		readonly object sendLock = new object ();
		readonly Dictionary<int, Action<PacketReader>> replyCallbacks = new Dictionary<int, Action<PacketReader>> ();
		int nextId;
		volatile bool closed;

		public Connection (bool isDebuggee, ITransport transport, TextWriter logWriter)
		{
			this.isDebuggee = isDebuggee;
			this.transport = transport;
			this.logWriter = logWriter;
		}

		public VersionInfo Version { get; } = new VersionInfo ();

		public event EventHandler<ErrorHandlerEventArgs> ErrorHandler;

		/// <summary>
		/// Does the handshake (the debugger sends first, the debuggee answers with the same bytes),
		/// then reads packets on a background thread until the transport ends.
		/// </summary>
		public void Connect ()
		{
			var handshake = Encoding.ASCII.GetBytes (Handshake);
			if (!isDebuggee)
				SendBytes (handshake);
			var received = ReceiveBytes (handshake.Length);
			if (received == null || Encoding.ASCII.GetString (received) != Handshake)
				throw new IOException ("Debugger protocol handshake failed");
			if (isDebuggee)
				SendBytes (handshake);

			new Thread (ReceiveLoop) { IsBackground = true, Name = "Debugger connection" }.Start ();
		}

		public void ForceDisconnect ()
		{
			closed = true;
			transport.Close ();
		}

		/// <summary>
		/// Sends a command; the callback, if any, gets the reply. Returns the packet's id.
		/// </summary>
		public int Send (CommandSet commandSet, int command, PacketWriter packet, Action<PacketReader> callback, int count)
		{
			var id = Interlocked.Increment (ref nextId);
			if (callback != null) {
				lock (replyCallbacks)
					replyCallbacks [id] = callback;
			}
			SendBytes (packet.GetPacket (id, 0, (byte)commandSet, (byte)command));
			return id;
		}

		public void Reply (int id, ErrorCode error, PacketWriter data)
		{
			SendBytes (data.GetPacket (id, PacketReader.ReplyFlag, (byte)((int)error >> 8), (byte)error));
		}

		protected virtual void ProcessCommand (PacketReader r)
		{
			Reply (r.Id, ErrorCode.NOT_IMPLEMENTED, new PacketWriter ());
		}

		protected void ReportError (string message, Exception ex)
		{
			logWriter?.WriteLine ("Error {0}: {1}", message, ex);
			ErrorHandler?.Invoke (this, new ErrorHandlerEventArgs { Exception = ex });
		}

		void ReceiveLoop ()
		{
			try {
				while (!closed) {
					var header = ReceiveBytes (PacketReader.HeaderLength);
					if (header == null)
						break;
					var length = (header [0] << 24) | (header [1] << 16) | (header [2] << 8) | header [3];
					var rest = ReceiveBytes (length - PacketReader.HeaderLength);
					if (rest == null)
						break;
					var packet = new byte [length];
					header.CopyTo (packet, 0);
					rest.CopyTo (packet, header.Length);
					Dispatch (new PacketReader (packet));
				}
				if (!closed)
					ReportError ("reading from the debugger", new VMDisconnectedException ());
			} catch (Exception ex) {
				if (!closed)
					ReportError ("reading from the debugger", ex);
			}
		}

		void Dispatch (PacketReader packet)
		{
			if (!packet.IsReply) {
				ProcessCommand (packet);
				return;
			}
			Action<PacketReader> callback;
			lock (replyCallbacks) {
				if (replyCallbacks.TryGetValue (packet.Id, out callback))
					replyCallbacks.Remove (packet.Id);
			}
			callback?.Invoke (packet);
		}

		void SendBytes (byte[] bytes)
		{
			lock (sendLock) {
				var sent = 0;
				while (sent < bytes.Length) {
					var n = transport.Send (bytes, sent, bytes.Length - sent);
					if (n <= 0)
						throw new IOException ("The debugger connection is closed");
					sent += n;
				}
			}
		}

		/// <summary>
		/// Exactly count bytes, or null when the transport ends first.
		/// </summary>
		byte[] ReceiveBytes (int count)
		{
			var buffer = new byte [count];
			var received = 0;
			while (received < count) {
				var n = transport.Receive (buffer, received, count - received);
				if (n <= 0)
					return null;
				received += n;
			}
			return buffer;
		}
	}
}
