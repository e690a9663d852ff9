/*
 * Accepts debugger connections for the player in two ways: a background thread that listens on a
 * fixed TCP port, and a pairing thread that gets a socket from a hole-punch helper and is
 * restarted whenever SecretCode changes to a new value. Both paths hand their socket to
 * OnConnected. OnConnected ends the previous agent, builds a runtime and a debugger agent over the
 * socket, and arms a one-shot timer. When that timer fires, it stops the runtime and the agent,
 * and it raises AutomatiallyShutdownApp if the runtime had started. Start must be called for the
 * listener to run.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using Mono.Debuggee.Soft;
using Upsight;

namespace Player
{
	public class ConnectionController
	{
		/// <summary>
		/// The listener binds to this port, and OnConnected uses it as well when no server endpoint
		/// has been recorded yet.
		/// </summary>
		const int debugServerPort = 37847;

		/// <summary>
		/// Delay in milliseconds before retrying a failed listen or pairing attempt; it is also the
		/// polling interval while a paired session is live.
		/// </summary>
		const int sleepTimeBetweenTries = 5000;

		/// <summary>
		/// Lifetime of each session; the 10 minutes become 600000 ms for the timer's due time.
		/// </summary>
		static readonly TimeSpan MaxRuntime = TimeSpan.FromMinutes (10);

		readonly Workspace workspace;
		/// <summary>
		/// The thread that constructed the controller, passed to every runtime that is created.
		/// </summary>
		readonly Thread mainThread;

		Timer autoShutdownTimer;

		/// <summary>
		/// The current session, replaced on each connection and cleared by the shutdown helpers;
		/// the pairing loop compares against lastAgent to notice that its session has ended.
		/// </summary>
		DebuggerAgent lastAgent;
		ExternalRuntime lastRuntime;

		Thread serverThread;
		/// <summary>
		/// Written by the listener before each Accept and read by OnConnected, so each runtime
		/// receives the address the listener can be reached at.
		/// </summary>
		EndPoint serverEP;

		Tuple<Thread, CancellationTokenSource> lastPunchInfo = null;

		public event EventHandler Connected;
		public event EventHandler Connecting;
		public event EventHandler<Exception> ConnectionFailed;
		public event EventHandler AutomatiallyShutdownApp;

		string secretCode = "";
		public string SecretCode {
			get => secretCode;
			// Only a changed value restarts pairing, so assigning the same code keeps the current
			// attempt running.
			set {
				if (secretCode != value) {
					secretCode = value;
					RestartTcpPunchThread();
				}
			}
		}

		public ConnectionController (Workspace workspace)
		{
			this.workspace = workspace;
			mainThread = Thread.CurrentThread;
		}
		public void Start ()
		{
			serverThread = new Thread (ServerThread) {
				IsBackground = true,
			};
			serverThread.Start ();
		}

		/// <summary>
		/// TryGetLocalIP treats this address as no usable address.
		/// </summary>
		const string IPZero = "0.0.0.0";
		// The server thread, the pairing thread and the shutdown timer share the session's fields.
		[MethodImpl (MethodImplOptions.Synchronized)]
		void OnConnected (Socket socket)
		{
			// Cancel the previous session's timer first, so it cannot fire later and stop the new
			// session.
			autoShutdownTimer?.Dispose ();
			autoShutdownTimer = null;
			ShutdownLastAgent ();

			// The shared field is read once; null means the listener has not recorded an endpoint,
			// so the wildcard address with the debug port is used.
			var serverEP = this.serverEP;
			if (serverEP == null) {
				serverEP = new IPEndPoint (IPAddress.Any, debugServerPort);
			}

			var runtime = new ExternalRuntime (workspace, Settings.AppUuid, "Player", serverEP, Visualizer.Shared, mainThread);
			// Disables Nagle batching, so small debugger messages are sent at once.
			socket.NoDelay = true;
			var t = new SocketTransport (socket);
			var agent = new DebuggerAgent (runtime, t, null);
			lastRuntime = runtime;
			lastAgent = agent;
			// The handler is attached before Connect, so errors raised during connecting already
			// end the session.
			lastAgent.ErrorHandler += Agent_ErrorHandler;
			agent.Connect ();

			// A period of Infinite makes this timer fire only once.
			autoShutdownTimer = new Timer (HandleAutoShutdown, null, (int)MaxRuntime.TotalMilliseconds, Timeout.Infinite);

			Connected?.Invoke (this, EventArgs.Empty);
		}

		[MethodImpl (MethodImplOptions.Synchronized)]
		void HandleAutoShutdown (object state)
		{
			autoShutdownTimer?.Dispose ();
			autoShutdownTimer = null;
			// Read before the shutdown clears lastRuntime, so the event reflects the session that
			// is being ended.
			var started = lastRuntime?.IsStarted ?? false;
			ShutdownLastRuntime ();
			ShutdownLastAgent ();
			if (started) {
				AutomatiallyShutdownApp?.Invoke (this, EventArgs.Empty);
			}
		}

		void ShutdownLastRuntime ()
		{
			lastRuntime?.Solution_Stop ();
			lastRuntime = null;
		}

		void ShutdownLastAgent ()
		{
			if (lastAgent != null) {
				// The handler is detached before the forced disconnect, so an error raised by that
				// disconnect no longer reaches Agent_ErrorHandler.
				lastAgent.ErrorHandler -= Agent_ErrorHandler;
				lastAgent.ForceDisconnect ();
				lastAgent = null;
			}
		}

		[MethodImpl (MethodImplOptions.Synchronized)]
		void Agent_ErrorHandler (object sender, ErrorHandlerEventArgs e)
		{
			ConnectionFailed?.Invoke (this, e.Exception);
			// The session is over, so pairing may start again.
			if (sender == lastAgent)
				ShutdownLastAgent ();
		}

		void ServerThread ()
		{
			while (true) {
				try {
					// When binding, listening or accepting fails, this socket is disposed,
					// ConnectionFailed is raised with null, and a new socket is bound after the
					// delay.
					using (Socket serverSocket = new Socket (AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp)) {

						serverSocket.Bind (new IPEndPoint (IPAddress.Any, debugServerPort));
						serverSocket.Listen (1);

						while (true) {
							// This makes sure that the real ep is set
							var ip = TryGetLocalIP();
							this.serverEP = (ip != null && serverSocket.LocalEndPoint is IPEndPoint) ? new IPEndPoint(ip, debugServerPort) : serverSocket.LocalEndPoint;
							var socket = serverSocket.Accept ();
							try {
								// Failures are handled per connection, so the listening socket
								// stays open for the next Accept.
								OnConnected (socket);
							}
							catch (Exception ex) {
								socket.Dispose ();
								ConnectionFailed?.Invoke (this, ex);
							}
						}
					}
				}
				catch (Exception) {
					ConnectionFailed?.Invoke (this, null);
					Thread.Sleep (sleepTimeBetweenTries);
				}
			}
		}

		void PunchThroughThread (CancellationToken token)
		{
			while (!token.IsCancellationRequested) {
				try {
					Connecting?.Invoke (this, EventArgs.Empty);
					var pc = new TcpHolePunch ();
					pc.PairTimeout = TimeSpan.FromSeconds (30);
					pc.SecretCode = secretCode;
					pc.Id = "Device";
					// Result blocks until pairing finishes. Failures, including cancellation after
					// a code change, arrive wrapped in an AggregateException and go to the outer
					// catch.
					var socket = pc.ConnectAsync (token).Result;
					try {
						OnConnected (socket);
						// Pairing again waits until this session ends or the code changes.
						var agent = lastAgent;
						while (agent != null && agent == lastAgent && !token.IsCancellationRequested)
							Thread.Sleep (sleepTimeBetweenTries);
					}
					catch (Exception ex) {
						socket.Dispose ();
						ConnectionFailed?.Invoke (this, ex);
					}
				}
				catch (ThreadAbortException) {
					Thread.Sleep (sleepTimeBetweenTries);
				}
				catch (Exception ex) {
					// A code change cancels this attempt; that is no failure.
					if (!token.IsCancellationRequested)
						ConnectionFailed?.Invoke (this, ex);
					// Unwrap to the innermost exception, because Result wraps the socket error.
					var inner = ex;
					while (inner.InnerException != null) {
						inner = inner.InnerException;
					}
					if (inner is SocketException sex && sex.SocketErrorCode == SocketError.WouldBlock) {
						Thread.Sleep (sleepTimeBetweenTries);
					}
					else {
						Thread.Sleep (sleepTimeBetweenTries);
					}
				}
			}
		}

		void RestartTcpPunchThread ()
		{
			if (lastPunchInfo != null) {
				// The cancelled thread ends by itself: this runtime cannot abort threads.
				lastPunchInfo.Item2.Cancel ();
				lastPunchInfo = null;
			}
			var cts = new CancellationTokenSource ();
			// Each thread captures its own token, so cancelling an older source leaves the new
			// thread running.
			var t = new Thread (() => PunchThroughThread (cts.Token));
			t.IsBackground = true;
			lastPunchInfo = Tuple.Create (t, cts);
			t.Start ();
		}

		public static IPAddress TryGetLocalIP ()
		{
			// Keeps interfaces that are up, are not loopback, do not have a name starting with
			// pdp_ip, and have at least one gateway.
			var up = NetworkInterface.GetAllNetworkInterfaces ().Where (
				iff => iff.OperationalStatus == OperationalStatus.Up
				&& iff.NetworkInterfaceType != NetworkInterfaceType.Loopback
				&& !iff.Name.StartsWith ("pdp_ip", StringComparison.InvariantCultureIgnoreCase)
				&& iff.GetIPProperties ().GatewayAddresses.Count > 0).ToList ();

			var ips = up.SelectMany (iff => iff.GetIPProperties ().UnicastAddresses).Where (
				a => a.Address.AddressFamily == AddressFamily.InterNetwork)
				.Select (a => a.Address);
			// The first IPv4 address of the first matching interface wins, in the order the
			// interfaces are enumerated.
			var ip = ips.FirstOrDefault ();
			var ipStr = ip?.ToString ();
			if (ipStr == IPZero || string.IsNullOrWhiteSpace(ipStr)) {
				return null;
			}
			return ip;
		}
	}
}
