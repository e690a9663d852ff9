// Stand-in for the pairing (rendezvous) service that TcpHolePunch talks to. A client sends one line
// "<secret> <id> <address:port>"; when two clients with the same secret and different ids are
// connected, each gets "<otherId> <otherPrivate address:port> <otherPublic address:port>", private
// being what the other sent and public the endpoint this service saw. A client sends byte 10 and
// closes when done. Start: dotnet run --project stubs/rendezvous [-- --port 8090]
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace Rendezvous
{
	public static class Program
	{
		class Client
		{
			public string Secret, Id, Private, Public;
			public StreamWriter Writer;
		}

		static readonly List<Client> waiting = new List<Client> ();

		public static void Main (string[] args)
		{
			var port = 8090;
			var i = Array.IndexOf (args, "--port");
			if (i >= 0 && i + 1 < args.Length)
				port = int.Parse (args [i + 1]);
			var listener = new TcpListener (IPAddress.Any, port);
			listener.Start ();
			Console.WriteLine ("Rendezvous listening on port {0}", port);
			Serve (listener).Wait ();
		}

		public static async Task Serve (TcpListener listener)
		{
			while (true) {
				var tcp = await listener.AcceptTcpClientAsync ();
				_ = Task.Run (() => Handle (tcp));
			}
		}

		static async Task Handle (TcpClient tcp)
		{
			Client me = null;
			try {
				using (tcp) {
					var stream = tcp.GetStream ();
					var line = await ReadLine (stream);
					var parts = line?.Split (' ', StringSplitOptions.RemoveEmptyEntries);
					if (parts == null || parts.Length != 3)
						return;
					me = new Client {
						Secret = parts [0], Id = parts [1], Private = parts [2],
						Public = tcp.Client.RemoteEndPoint.ToString (),
						Writer = new StreamWriter (stream, new UTF8Encoding (false)) { AutoFlush = true, NewLine = "\n" },
					};
					Client other;
					lock (waiting) {
						other = waiting.Find (c => c.Secret == me.Secret && c.Id != me.Id);
						if (other != null)
							waiting.Remove (other);
						else
							waiting.Add (me);
					}
					if (other != null) {
						Console.WriteLine ("Paired {0} and {1}", me.Id, other.Id);
						await other.Writer.WriteLineAsync ($"{me.Id} {me.Private} {me.Public}");
						await me.Writer.WriteLineAsync ($"{other.Id} {other.Private} {other.Public}");
					}
					// Held open until the client says it is done (byte 10) or goes away.
					var buffer = new byte [1];
					while (await stream.ReadAsync (buffer, 0, 1) == 1 && buffer [0] != 10) {
					}
				}
			} catch (IOException) {
			} finally {
				lock (waiting)
					waiting.Remove (me);
			}
		}

		/// <summary>
		/// One line read byte by byte, so nothing after it is taken from the stream.
		/// </summary>
		static async Task<string> ReadLine (NetworkStream stream)
		{
			var bytes = new List<byte> ();
			var buffer = new byte [1];
			while (await stream.ReadAsync (buffer, 0, 1) == 1) {
				if (buffer [0] == (byte)'\n')
					return Encoding.UTF8.GetString (bytes.ToArray ()).TrimEnd ('\r');
				bytes.Add (buffer [0]);
			}
			return null;
		}
	}
}
