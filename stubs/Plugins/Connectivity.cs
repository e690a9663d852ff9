// Stand-in for the Connectivity plugin: the connection types come from this machine's network
// interfaces (WiFi only for a wireless one), and address changes raise the change event.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using Plugin.Connectivity.Abstractions;

namespace Plugin.Connectivity.Abstractions
{
	public enum ConnectionType
	{
		Cellular,
		WiFi,
		Desktop,
		Wimax,
		Other,
		Bluetooth,
	}

	public class ConnectivityTypeChangedEventArgs : EventArgs
	{
		public bool IsConnected { get; set; }
		public IEnumerable<ConnectionType> ConnectionTypes { get; set; }
	}

	public interface IConnectivity
	{
		IEnumerable<ConnectionType> ConnectionTypes { get; }
		event EventHandler<ConnectivityTypeChangedEventArgs> ConnectivityTypeChanged;
	}
}

namespace Plugin.Connectivity
{
	public static class CrossConnectivity
	{
		static readonly Lazy<IConnectivity> current = new Lazy<IConnectivity> (() => new MachineConnectivity ());

		public static IConnectivity Current => current.Value;

		class MachineConnectivity : IConnectivity
		{
			public MachineConnectivity ()
			{
				NetworkChange.NetworkAddressChanged += (s, e) => {
					var types = ConnectionTypes.ToList ();
					ConnectivityTypeChanged?.Invoke (this, new ConnectivityTypeChangedEventArgs { IsConnected = types.Count > 0, ConnectionTypes = types });
				};
			}

			public event EventHandler<ConnectivityTypeChangedEventArgs> ConnectivityTypeChanged;

			/// <summary>
			/// Cellular, Wimax and Bluetooth never come out here, though the plugin reports
			/// Cellular on phones.
			/// </summary>
			public IEnumerable<ConnectionType> ConnectionTypes =>
				NetworkInterface.GetAllNetworkInterfaces ()
					.Where (i => i.OperationalStatus == OperationalStatus.Up && i.NetworkInterfaceType != NetworkInterfaceType.Loopback)
					.Select (i => i.NetworkInterfaceType switch {
						NetworkInterfaceType.Wireless80211 => ConnectionType.WiFi,
						NetworkInterfaceType.Ethernet => ConnectionType.Desktop,
						_ => ConnectionType.Other,
					})
					.Distinct ()
					.ToList ();
		}
	}
}
