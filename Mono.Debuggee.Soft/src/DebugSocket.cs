/*
 * Creates IPv4 TCP stream sockets, each tagged with a name, a debug flag and an id taken from a
 * counter shared by all instances.
 */
using System.Net.Sockets;

using System.IO;
using System.Net.NetworkInformation;

namespace Mono.Debuggee.Soft
{
	public class DebugSocket : Socket
	{
		int id;
		string name;
		bool debug;

		static int nid = 1;

		public DebugSocket (string name, bool debug = true)
			: base (AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp)
		{
			// The first instance gets id 1, and each later construction gets the next higher id.
			id = nid++;
			this.name = name;
			this.debug = debug;
		}

		protected override void Dispose (bool disposing)
		{
			base.Dispose (disposing);
		}
	}

}
