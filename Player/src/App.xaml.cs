/*
 * Builds the main page and its view model, then, when a shared platform exists, creates a
 * workspace from empty data and settings, starts a connection controller over it and warms up a
 * build. On a device, the controller's events drive the view model's connection and pairing state.
 * In the simulator, the model is marked paired at once. A stored secret code reaches the
 * controller only when settings say a code was generated or scanned, and the event handlers ignore
 * events otherwise. OnStart attaches the connectivity handler once per instance.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Plugin.Connectivity.Abstractions;
using Plugin.Connectivity;
using Upsight;

namespace Player
{
	public partial class App : Application
	{
        PlayerViewModel mainViewModel;
		Page root;
        bool registered;
		public static Color Primary => Color.FromHex("#171717");
		public static Color PrimaryDark => Color.FromHex("#000000");
		public static Color Accent => Color.FromHex("#FFFFFF");
        public static Color LogGood => Color.FromHex("#8DFF89");
        public static Color LogBad => Color.FromHex("#FB8577");

		public static ConnectionController ConnectionController { get; private set; }

		public static Log Log { get; private set; }

		public App()
		{
			InitializeComponent();

			root = new PlayerPage();
			mainViewModel = new PlayerViewModel(root);
			// ConnectionController is static and is assigned only later in this constructor, so a
			// code is copied here only when an earlier App instance already created a controller.
			if (ConnectionController?.SecretCode != null)
			{
				mainViewModel.Code = ConnectionController?.SecretCode;
			}
			root.BindingContext = mainViewModel;

            // Log must exist before DeleteExternalFiles and the visualizer use it below.
            Log = new Log();

			if (Player.Platform.Shared != null)
			{
                var platform = Player.Platform.Shared;

                // Lazy defers loading assemblies until the workspace first asks for them.
                var loadedAssemblies = new Lazy<LoadedAssemblies> (() => new LoadedAssemblies (platform));

                var workspaceData = WorkspaceData.EmptyWithoutAutoRun;

                var workspace = new Workspace (
                    workspaceData,
                    new AppSettings (new Settings ()),
                    platform,
                    loadedAssemblies);

                Utils.DeleteExternalFiles (Log);

                ConnectionController = new ConnectionController(workspace);
                ConnectionController.Start();

                // In the simulator no handlers are attached, so the pairing status set below never
                // changes from Paired.
                if (!Utils.IsSimulator)
				{
                    ConnectionController.Connected += ConnectionController_Connected;
                    ConnectionController.Connecting += ConnectionController_Connecting;
                    ConnectionController.ConnectionFailed += ConnectionController_ConnectionFailed;
                    ConnectionController.AutomatiallyShutdownApp += ConnectionController_AutomatiallyShutdownApp;
                }
				else
				{
					mainViewModel.IsConnected = true;
					mainViewModel.PairingStatus = PairingStatus.Paired;
				}

				if (Settings.GeneratedOrScannedCode)
				{
					ConnectionController.SecretCode = Settings.SecretCode;
				}

                WarmupBuild.Run (workspace);
			}

			if (Visualizer.Shared != null)
				Visualizer.Shared.Log = Log;

			MainPage = new PlayerNavigationPage(root);

        }

        protected override void OnStart()
		{
			// Covers a visualizer that was still null when the constructor ran, without replacing
			// a log it already has.
			if (Visualizer.Shared != null && Visualizer.Shared.Log == null)
				Visualizer.Shared.Log = Log;

            // OnStart may run more than once, and without this flag each call would add another
            // connectivity handler.
            if (!registered)
            {
                registered = true;
                CrossConnectivity.Current.ConnectivityTypeChanged += (sender, e) => Utils.CheckForWiFi();
            }
        }

		protected override void OnSleep()
		{
		}

		protected override void OnResume()
		{
		}

		public static bool TriedPairingOnce { get; set; }
        public static bool WasConnected { get; set; }

        void ConnectionController_Connected(object sender, EventArgs e)
		{
            if (mainViewModel == null || !Settings.GeneratedOrScannedCode)
				return;
            TriedPairingOnce = false;
            Settings.LastConnectedCode = Settings.SecretCode;
            mainViewModel.IsConnected = true;
            mainViewModel.PairingStatus = PairingStatus.Paired;
        }

        void ConnectionController_Connecting(object sender, EventArgs e)
		{
			// Skipping the event while connected keeps a Paired status from dropping back to
			// Pairing.
			if (mainViewModel == null || mainViewModel.IsConnected || !Settings.GeneratedOrScannedCode)
				return;

            mainViewModel.PairingStatus = PairingStatus.Pairing;
        }

        void ConnectionController_ConnectionFailed(object sender, Exception e)
		{
			if (mainViewModel == null || !Settings.GeneratedOrScannedCode)
				return;
            
            TriedPairingOnce = true;
            // Records the state before it is cleared, so WasConnected tells whether a live
            // connection was lost or a first attempt failed.
            WasConnected = mainViewModel.IsConnected;
            mainViewModel.IsConnected = false;
            mainViewModel.PairingStatus = PairingStatus.Error;
        }

        void ConnectionController_AutomatiallyShutdownApp (object sender, EventArgs e)
		{
			// The event may be raised off the UI thread, so the alert is marshalled to the main
			// thread.
			Device.BeginInvokeOnMainThread( () => 
			{
				MainPage.DisplayAlert("Timeout", "Visual Studio connection timed out", "OK");
			});
		}
    }
}
