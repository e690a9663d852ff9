using System;
using System.Net;
using System.Net.Sockets;

using System.IO;
using System.Threading.Tasks;
using System.Net.NetworkInformation;
using System.Linq;

namespace Mono.Debuggee.Soft
{
	/// <summary>
	/// TCP hole punching manager
	/// </summary>
	public class TcpHolePunch
	{
		/// <summary>
		/// Gets or sets whether hole punching is enabled. If false, then the connection will be made with just regular dialing. Default = true.
		/// Depending on the network architecture this instance is being used in, it may be desirable to sometimes turn this off.
		/// </summary>
		public bool HolePunchEnabled { get; set; } = true;

		/// <summary>
		/// Gets or sets the subject id of this server.
		/// This has to match the id that the remote user is connecting to.
		/// </summary>
		public string Id { get; set; } = "";

		/// <summary>
		/// Gets or sets the timeout for pairing endpoints with the Rendezvous service. Default = 3 seconds.
		/// Once a pair is found, the process either results in a connection or a timeout. As such, PairTimeout has only relevance to
		/// just the pairing process and nothing to do with the actual connection process. This is the time allotted
		/// to give the Rendezvous time to match up client id's and find the exchange the endpoint information. 
		/// Should be a more than a second at worst just in case slow connections.
		/// </summary>
		public TimeSpan PairTimeout { get; set; } = TimeSpan.FromSeconds (3);

		/// <summary>
		/// Gets or sets SecretCode.
		/// <remarks>
		/// In addition to the subject id, a security code is required to validate the subject. This code MUST be randomly generated and 
		/// used by only one client-server pair. If the same client-server pair will be used to establish multiple connections, then a different secret code
		/// MUST be used for every pair and each must be invalidated upon use. 
		/// </remarks>
		/// </summary>
		public string SecretCode { get; set; } = "";

		/// <summary>
		/// Gets or sets the host of the rendezvous service.
		/// </summary>
		public string RendezvousHost { get; set; } = "rendezvous.example";

		/// <summary>
		/// Gets or sets the port of the rendezvous service.
		/// </summary>
		public int RendezvousPort { get; set; } = 8090;

		/// <summary>
		/// Gets or sets whether to listen for a connection on an OS port. Requires a firewall exception.
		/// Ok to use even if a firewall exception cannot be made.
		/// Only applies to client side.
		/// </summary>
		public bool ShouldListenForConnection { get; set; } = true;

		/// <summary>
		/// Gets or sets a value indicating whether should connect to public end point.
		/// On NAT networks, the public endpoint is rarely reachable by neither end and only works
		/// when both are on the same NAT. Included in case such a situation arises.
		/// </summary>
		public bool ShouldConnectToPublic { get; set; } = true;

		/// <summary>
		/// Gets or sets a value indicating whether should connect to private end point.
		/// For this to work, both must be on the same private network.
		/// Instances like that would be the developer's browser that is connecting to a simulator in its own device Wifi network
		/// or in a hotspot from a mobile phone device.
		/// This is highly encouraged because this mode doesn't require port forwarding nor a public IP to work.
		/// </summary>
		public bool ShouldConnectToPrivate { get; set; } = true;

		/// <summary>
		/// Check to see if TCP hole punching is supported.
		/// </summary>
		/// <returns><c>true</c>, if supported, <c>false</c> otherwise.</returns>
		public static bool IsSupported {
			get {
				// The probe result is cached for the process, so the probe socket is only created
				// on the first read.
				if (isSupported.HasValue)
					return isSupported.Value;
				var result = false;
				try {
					// A throwaway socket checks that ReuseAddress can be set, since hole punching
					// binds several sockets to the same local endpoint.
					using (var ts = new Socket (AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp)) {
						ts.SetSocketOption (SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
					}
					result = true;
				} catch (SocketException) {
					result = false;
				}
				isSupported = result;
				return result;
			}
		}

		/// <summary>
		/// Connects to the peer for this id. A pairing session is opened through the rendezvous service to find the peer.
		/// Once paired, the socket can be retained for normal socket operations, while maintaining the socket for other purposes is up to the client.
		/// Use HolePunchEnabled to turn off hole punching.
		/// </summary>
		/// <returns>The async.</returns>
		/// <param name="token">Token.</param>
		public async Task<Socket> ConnectAsync (System.Threading.CancellationToken token)
		{
			// Without reuse support the listen, public and private sockets cannot share the
			// rendezvous socket's local port, so the plain path is taken.
			bool useHolePunch = IsSupported && HolePunchEnabled;
			var connectTasks = new System.Collections.Generic.List<Task<Socket>> ();
			Peer peer = null;

			try {
				if (useHolePunch) {
					var peerStatus = await PairAsync (null, null, token).ConfigureAwait (false);
					peer = peerStatus.Item1;

					token.ThrowIfCancellationRequested ();
					if (peerStatus.Item2 != null)
						throw new AggregateException (new [] { peerStatus.Item2 });

					// Every punch attempt binds to the local endpoint the rendezvous saw, so the
					// NAT mapping the peer was told about is the one being used.
					var bindEP = peer.RendezvousSocket.LocalEndPoint;

					// Try connecting to the peers. This will help punch holes in firewall and router.
					// In the end, any connection made would satisfy the goal.
					if (ShouldListenForConnection)
						connectTasks.Add (ListenForConnectionAsync (bindEP, token));
					if (ShouldConnectToPublic)
						connectTasks.Add (ConnectToPublicAsync (bindEP, peer.PublicEndPoint, token));
					if (ShouldConnectToPrivate)
						connectTasks.Add (ConnectToPrivateAsync (bindEP, peer.PrivateEndPoint, token));
						
				} else {
					// If only going for a private connection, don't bind on the request,
					// but do it for listening. Also, send the port so that the rendezvous
					// sends back the address point including the port.
					int? listenPort = null;
					if (ShouldListenForConnection) {
						// The listener must bind before pairing, because its port is read from
						// listenSocket and sent to the rendezvous in place of the rendezvous
						// socket's port.
						connectTasks.Add (ListenForConnectionAsync (new IPEndPoint (IPAddress.Any, 0), token));
						listenPort = ((IPEndPoint)listenSocket.LocalEndPoint).Port;
					}

					var peerStatus = await PairAsync (null, listenPort, token).ConfigureAwait (false);
					peer = peerStatus.Item1;
					token.ThrowIfCancellationRequested ();
					if (peerStatus.Item2 != null)
						throw new AggregateException (new [] { peerStatus.Item2 });

					if (ShouldConnectToPrivate) {
						connectTasks.Add (ConnectToPrivateAsync (null, peer.PrivateEndPoint, token));
					}
				}

				if (connectTasks.Count == 0)
					throw new InvalidOperationException ("No way to connect. Set one of the Should properties.");

				// The first task to finish wins even if it returned null, for example after a
				// failed accept, so the result can be null.
				var socketResult = (await Task.WhenAny (connectTasks).ConfigureAwait (false)).Result;

				// Every socket except the winner is disposed, which makes the losing tasks fail
				// out of Accept or Connect and end.
				if (socketResult != listenSocket)
					QuietlyDisposeSocket (listenSocket);
				if (socketResult != publicSocket)
					QuietlyDisposeSocket (publicSocket);
				if (socketResult != privateSocket)
					QuietlyDisposeSocket (privateSocket);

				listenSocket = null;
				publicSocket = null;
				privateSocket = null;

				return socketResult;
			} finally {
				try {
					if (peer != null && peer.RendezvousSocket != null) {
						// inform that the connection is made and close the rendezvous
						peer.RendezvousSocket.Send (new [] { (byte)10 });
						peer.RendezvousSocket.Close ();
					}
				} catch (Exception) {
					// ignore exception
				}
				// Runs even when Close threw, so the rendezvous socket is disposed either way.
				QuietlyDisposeSocket (peer?.RendezvousSocket);
				// A listener still bound after a failed pairing is released; after a connection
				// the field is already null.
				QuietlyDisposeSocket (listenSocket);
			}
		}

		/// <summary>
		/// Close and dispose of all handlers. Useful to fully disconnect and clean up a socket and allow 
		/// the instance to be reused for reconnecting.
		/// </summary>
		public void Close ()
		{
			// Clearing the flag lets the instance connect again, because a set flag makes every
			// later successful socket get thrown away.
			connected = false;
			QuietlyDisposeSocket (listenSocket);
			QuietlyDisposeSocket (publicSocket);
			QuietlyDisposeSocket (privateSocket);
		}

		Task<Socket> ListenForConnectionAsync (EndPoint bindEP, System.Threading.CancellationToken token)
		{
			var ls = new DebugSocket ("Listener", debug);
			listenSocket = ls;

			if (IsSupported)
				ls.SetSocketOption (SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);

			ls.Bind (bindEP);
			return Task.Run (() => {
				Socket acceptedSocket = null;
				try {
					// The backlog is 1, since only one peer connection is expected.
					ls.Listen (1);
					acceptedSocket = ls.Accept ();
				} catch (SocketException) {
					return null;
				} catch (ObjectDisposedException) {
					return null;
				} finally {
					// The listener is always disposed once Accept returns or fails; the accepted
					// socket stays open.
					QuietlyDisposeSocket (ls);
				}

				if (acceptedSocket == null)
					return null;
				// The check and the set of connected are one atomic step, so only one attempt wins.
				if (!System.Threading.Interlocked.Exchange (ref connected, true)) {
					return acceptedSocket;
				} else {
					acceptedSocket.Dispose ();
					return null;
				}

			}, token);
		}

		Task<Socket> ConnectToPublicAsync (EndPoint bindEP, IPEndPoint endPoint, System.Threading.CancellationToken token)
		{
			publicSocket = new DebugSocket ("Public", debug);
			return ConnectToEndPointAsync (publicSocket, bindEP, endPoint, token);
		}

		Task<Socket> ConnectToPrivateAsync (EndPoint bindEP, IPEndPoint endPoint, System.Threading.CancellationToken token)
		{
			privateSocket = new DebugSocket ("Private", debug);
			return ConnectToEndPointAsync (privateSocket, bindEP, endPoint, token);
		}

		Task<Socket> ConnectToEndPointAsync (Socket socket, EndPoint bindEP, IPEndPoint endPoint, System.Threading.CancellationToken token)
		{
			return Task.Run (() => {
				var bound = false;
				var backoff = 1;
				// Retry delays double in milliseconds, 1, 2, 4 and on up to 1000, then stay at
				// 1000 until connected or cancelled.
				var MAX_BACKOFF = 1000;
				// try and try until connected or cancelled
				while (!token.IsCancellationRequested) {
					try {
						// Bind happens only on the first try, because a socket that is already
						// bound cannot be bound again.
						if (!bound && bindEP != null) {
							bound = true;
							if (IsSupported)
								socket.SetSocketOption (SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
							socket.Bind (bindEP);
						}
						socket.Connect (endPoint);
						if (!System.Threading.Interlocked.Exchange (ref connected, true)) {
							return socket;
						} else {
							socket.Dispose ();
							return null;
						}

					} catch (ObjectDisposedException) {
						return null;
					} catch (SocketException) {
						// probably already bound and connecting while doing listen on the same address
						// probably the other end hasn't done the actual binding themselves, so wait a bit
						System.Threading.Thread.Sleep (backoff);
						backoff *= 2;
						if (backoff > MAX_BACKOFF)
							backoff = MAX_BACKOFF;
					} 
				}
				return null;
			}, token);
		}

		/// <summary>
		/// Pairs this endpoint.
		/// A pairing session is started, during which the method is blocked until either the timeout
		/// expires, the connection is refused, or the pair has been made.
		/// All that pairing means is that this (client or server) endpoint, has crossed paths with the other end, so hole punching
		/// can happen.
		/// Once we have a pairing then connection can be made.
		/// </summary>
		/// <returns>The async.</returns>
		/// <param name="token">Token.</param>
		Task<Tuple<Peer, Exception>> PairAsync (EndPoint bindEP, int? listenPort, System.Threading.CancellationToken token)
		{
			if (string.IsNullOrWhiteSpace (Id))
				throw new InvalidOperationException ("Id must be specified");
			if (string.IsNullOrWhiteSpace (SecretCode))
				throw new InvalidOperationException ("SecretCode must be specified");
			// Only a minimum length is checked, so longer codes pass.
			if (SecretCode.Length < Mono.Debuggee.Soft.SecretCode.ValidLength)
				throw new InvalidOperationException (string.Format ("SecretCode must be {0} characters", Mono.Debuggee.Soft.SecretCode.ValidLength));

			return Task.Run (() => {
				var rs = new DebugSocket ("Rendezvous", debug);
				// The pair timeout is the receive timeout, so ReadLine throws when the rendezvous
				// sends nothing within PairTimeout, 3000 ms by default.
				rs.ReceiveTimeout = (int)PairTimeout.TotalMilliseconds;

				try {
					rs.NoDelay = true;
					rs.Blocking = true;
					if (IsSupported)
						rs.SetSocketOption (SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
					if (bindEP != null) {
						rs.Bind (bindEP);
					}
					// Connecting is what assigns the local endpoint when bindEP is null, so
					// LocalEndPoint is read after this call.
					rs.Connect (RendezvousHost, RendezvousPort);
					var bindAddress = (IPEndPoint)rs.LocalEndPoint;
					if (listenPort.HasValue)
						bindAddress = new IPEndPoint(bindAddress.Address, listenPort.Value);
					// Request line "<secret> <id> <address:port>\n"; with a listen port the
					// address the socket picked is sent with the listener's port.
					var s = string.Format ("{0} {1} {2}\n", SecretCode, Id, bindAddress);
					rs.Send (System.Text.Encoding.UTF8.GetBytes (s));

					// Both the stream and the reader leave the socket open, because it is handed
					// back in Peer and closed by ConnectAsync.
					using (var rs_stream = new NetworkStream (rs, false))
					using (var rreader = new StreamReader (rs_stream, System.Text.Encoding.UTF8, false, 256, true)) {
						while (!token.IsCancellationRequested) {
							var response = rreader.ReadLine ();
							if (string.IsNullOrEmpty (response))
								throw new Exception ("Rendezvous did not return a response");
							var parts = response.Trim ().Split (WS, StringSplitOptions.RemoveEmptyEntries);

							if (parts.Length != 3)
								throw new Exception ("Rendezvous returned an invalid response");
							var peerId = parts[0];
							// The rendezvous answers with the peer's line, whose id may be the same
							// subject id as ours. Each response is "<peerId> <private> <public>",
							// so the private endpoint is the second field.
							return Tuple.Create (new Peer {
								Id = peerId,
								PrivateEndPoint = ParseEndPoint (parts[1]), PublicEndPoint = ParseEndPoint (parts[2]),
								RendezvousSocket = rs
							}, (Exception)null);
						}
					}
				} catch (Exception ex) {
					QuietlyDisposeSocket (rs);

					return Tuple.Create ((Peer)null, ex);
				}

				// if here, then obviously cancelled.
				QuietlyDisposeSocket (rs);

				return Tuple.Create ((Peer)null, (Exception)new OperationCanceledException ());
			}, token);
		}

		/// <summary>
		/// Parses the end point.
		/// </summary>
		/// <returns>The end point.</returns>
		/// <param name="s">S.</param>
		public static IPEndPoint ParseEndPoint (string s)
		{
			// Expects "address:port", so IPv6 addresses, which contain colons, do not parse here.
			var parts = s.Split (':');
			return new IPEndPoint (System.Net.IPAddress.Parse (parts[0]), int.Parse (parts[1]));
		}

		/// <summary>
		/// Tries the parse end point.
		/// </summary>
		/// <returns><c>true</c>, if parse end point was tryed, <c>false</c> otherwise.</returns>
		/// <param name="s">S.</param>
		/// <param name="ep">Ep.</param>
		public static bool TryParseEndPoint (string s, out IPEndPoint ep)
		{
			try {
				ep = ParseEndPoint (s);
				return true;
			} catch (Exception) {
				ep = null;
				return false;
			}
		}

		/// <summary>
		/// Disposal errors are written to the console and never rethrown, so cleanup in finally
		/// blocks cannot hide the real exception.
		/// </summary>
		void QuietlyDisposeSocket (Socket socket)
		{
			if (socket == null)
				return;
			
			try {
				socket.Dispose ();
			} catch (Exception e) {
				Console.WriteLine (e);
			}
		}

		/// <summary>
		/// Response separators; the RemoveEmptyEntries split lets runs of spaces or tabs act as
		/// one.
		/// </summary>
		static readonly char[] WS = new[] { ' ', '\t', '\r', '\n' };

		Socket listenSocket;
		Socket publicSocket;
		Socket privateSocket;
		bool connected;
		bool debug;

		static bool? isSupported;

		/// <summary>
		/// Peer data returned by the rendezvous, together with the open socket used for pairing.
		/// </summary>
		class Peer
		{
			public string Id;
			public IPEndPoint PrivateEndPoint;
			public IPEndPoint PublicEndPoint;
			public System.Net.Sockets.Socket RendezvousSocket;
		}
	}
}
