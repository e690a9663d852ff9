using System;
using System.Net.Sockets;

namespace Mono.Debuggee.Soft
{
	/// <summary>
	/// Wraps a connected socket for debugger protocol traffic; after Close, Send and Receive return
	/// 0 instead of throwing.
	/// </summary>
	public class SocketTransport : ITransport
	{
		private Socket socket;
		private NetworkStream stream;
		private string endpoint;

		/// <summary>
		/// Create a new SocketTransport.
		/// </summary>
		/// <param name="socket">A connected <see cref="Socket"/> to a debugging target.</param>
		public SocketTransport (Socket socket)
		{
			this.socket = socket;
			stream = new NetworkStream (socket);
			// Fallback kept when reading RemoteEndPoint throws, so ToString always has a value.
			endpoint = "unknown";
			try {
				endpoint = socket.RemoteEndPoint.ToString ();
			} catch {
			}
		}

		/// <summary>
		/// Return a string representation for this transport. 
		/// </summary> 
		/// <returns>A string that contains debugging target endpoint.</returns>
		public override string ToString ()
		{
			return endpoint;
		}

		/// <summary>
		/// Send the specified data over the stream.
		/// </summary>
		/// <param name="buf">The data to be sent.</param>
		/// <param name="buf_offset">The offset in the data.</param>
		/// <param name="len">The length of the data.</param>
		/// <returns>The length of the data sent.</returns>
		public int Send (byte[] buf, int buf_offset, int len)
		{
			if (stream == null) {
				return 0;
			}
			stream.Write (buf, buf_offset, len);
			// Flush after every write so each packet leaves before Send returns.
			stream.Flush ();
			return len;
		}

		/// <summary>
		/// Receive data from the remote endpoint.
		/// </summary>
		/// <param name="buf">The data to be received.</param>
		/// <param name="buf_offset">The offset in the data.</param>
		/// <param name="len">The length of the data</param>
		/// <returns>The length of the received data.</returns>
		public int Receive (byte[] buf, int buf_offset, int len)
		{
			if (stream == null) {
				return 0;
			}
			// May return fewer bytes than len; 0 means the peer closed the connection.
			return stream.Read (buf, buf_offset, len);
		}

		/// <summary>
		/// Set how long send and receive calls may block.
		/// </summary>
		/// <param name="send_timeout">specifies how long send can block in milliseconds ( 0 - no blocking, -1 - infinite )</param>
		/// <param name="receive_timeout">specifies how long receive can block in milliseconds ( 0 - no blocking, -1 - infinite )</param>
		public void SetTimeouts (int send_timeout, int receive_timeout) {
			// Called after Close this throws, since stream is null and not checked here.
			stream.WriteTimeout = send_timeout;
			stream.ReadTimeout = receive_timeout;
		}

		/// <summary>
		/// Close the current connection.
		/// </summary>
		public void Close ()
		{
			// Each step has its own try so a failure disconnecting still lets the socket and
			// stream be disposed.
			try {
				if (socket != null) {
					socket.Disconnect (false);
				}
			} catch (ObjectDisposedException) {
			} catch (Exception) {
			}

			try {
				if (socket != null) {
					socket.Dispose ();
					// Nulling the fields makes a second Close a no-op and makes Send and Receive
					// return 0.
					socket = null;
				}
			} catch (ObjectDisposedException) {
			} catch (Exception) {
			}
			try {
				if (stream != null) {
					stream.Dispose ();
					stream = null;
				}
			} catch (ObjectDisposedException) {
			} catch (Exception) {
			}
		}
	}
}
