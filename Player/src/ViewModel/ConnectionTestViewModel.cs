/*
 * Runs a three-step connection check and reports each result through bindable text properties. The
 * steps are: WiFi turned on, a local IP found, and a TCP connect to a relay server on port 8090.
 * Each step first shows a placeholder and is filled in after a one-second pause. Any failed step
 * clears a validity flag, which decides the final message and whether Status ends as NeverPaired
 * or Error. IsBusy stops a second run from starting while one is in progress.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Net.Sockets;
using Xamarin.Forms;
using Plugin.Connectivity;

namespace Player.ViewModel
{
    public class ConnectionTestViewModel : ViewModelBase
    {
        string error = " ";
        string wifiTest = " ";
        string ipTest = " ";
        string accessTest = " ";
        PairingStatus pairingStatus = PairingStatus.NeverPaired;

        public ConnectionTestViewModel(Page page) : base(page)
        {
            // The command starts the test without awaiting it; failures are handled inside
            // ConnectionTest.
            StartTestCommand = new Command(async () =>
            {
                ConnectionTest();
            });
        }

        public Command StartTestCommand { get; }

        public string Error
        {
            get => error;
            set => SetProperty(ref error, value);
        }


        public string WiFiTest
        {
            get => wifiTest;
            set => SetProperty(ref wifiTest, value);
        }

        public string IPTest
        {
            get => ipTest;
            set => SetProperty(ref ipTest, value);
        }

        public string AccessTest
        {
            get => accessTest;
            set => SetProperty(ref accessTest, value);
        }

        async Task ConnectionTest()
        {
            // A tap while a test is running is ignored.
            if (IsBusy)
                return;
            var wifi = "...";
            var checkip = "...";
            var server = "...";
            var valid = true;
            try
            {
                IsBusy = true;
                Error = string.Empty;
                // Status stays Pairing until the last step sets the outcome.
                Status = PairingStatus.Pairing;

                WiFiTest = $"WiFi: {wifi}";
                IPTest = $"IP: {checkip}";
                AccessTest = $"Server Access: {server}";

                // Each step waits one second first, so a run takes at least three seconds.
                await Task.Delay(TimeSpan.FromSeconds(1));

                if (CrossConnectivity.Current.ConnectionTypes.Contains(Plugin.Connectivity.Abstractions.ConnectionType.WiFi))
                    wifi = "turned on";
                else
                {
                    wifi = "turned off";
                    valid = false;
                }

                WiFiTest = $"WiFi: {wifi}";


                await Task.Delay(TimeSpan.FromSeconds(1));
                // A null address fails this step; an exception here would jump to the outer catch.
                var localIP = ConnectionController.TryGetLocalIP();
                if (localIP == null)
                {
                    checkip = "not found";
                    valid = false;
                }
                else
                    checkip = $"valid - {localIP}";
                IPTest = $"IP: {checkip}";


                await Task.Delay(TimeSpan.FromSeconds(1));
                var canSee = false;
                try
                {

                    var host = "relay.liveplayer.example";
                    using (Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp))
                    {
                        // The step passes only if the relay accepts a TCP connection on port 8090;
                        // the socket is then shut down and disposed.
                        socket.SendTimeout = 3000;
                        socket.ReceiveTimeout = 3000;
                        await socket.ConnectAsync(host, 8090);
                        canSee = true;
                        socket.Shutdown(SocketShutdown.Both);
                    }
                }
                catch (Exception)
                {
                    // This message stays, because a failed connect also clears valid, so the
                    // success message below is not written.
                    Error = "Unable to access remote server, please ensure port 8090 is open to outbound traffic.";
                }

                if (canSee)
                    server = "reachable";
                else
                {
                    server = "not reachable";
                    valid = false;
                }
                if (valid)
                    Error = "Everything looks good, you should be able to pair this device with Visual Studio.";

                AccessTest = $"Server Access: {server}";
                // A passing test resets Status to NeverPaired, not Paired. For example, WiFi on
                // and an IP found but the relay refused gives Error with the port message.
                Status = valid ? PairingStatus.NeverPaired : PairingStatus.Error;
            }
            catch (Exception exc)
            {
                // Unexpected exceptions set Error status and show the full exception text.
                Status = PairingStatus.Error;
                Error = $"Error running connection test: \n\n Exception:\n {exc}";
            }
            finally
            {
                // Cleared in finally, so a failed run still allows another.
                IsBusy = false;
            }
        }

        public PairingStatus Status
        {
            get => pairingStatus;
            set => SetProperty(ref pairingStatus, value);
        }
    }
}
