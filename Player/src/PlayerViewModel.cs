using System;
using System.Threading.Tasks;
using Mono.Debuggee.Soft;
using MvvmHelpers;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using Player.Pages;
using Xamarin.Forms;

#pragma warning disable 1998

namespace Player
{
	public class PlayerViewModel : ViewModelBase
	{

		/// <summary>
        /// Gets the overflow command.
        /// </summary>
        public Command OverflowCommand { get; }

	    /// <summary>
        /// Gets the logs command.
        /// </summary>
        public Command LogsCommand { get; }

        /// <summary>
        /// Gets the settings command.
        /// </summary>
        public Command SettingsCommand { get; }

	    /// <summary>
        /// Gets the scan command. checks camera permissions for for scanning. opens codepage if it doesn't have permission to access the camera(camera permission denied or restricted).
		/// opens ScanPage if it has permission to open the camera (Camera permission accepted)
        /// </summary>
        public Command ScanCommand { get; }
		
		PairingStatus pairingStatus = PairingStatus.NeverPaired;
		string code = string.Empty;

        Color goodColor;
        Color badColor;

        bool isConnected;

		public PlayerViewModel (Page page) : base (page)
		{
			Title = "Xamarin Live Player";


            OverflowCommand = new Command(async () => await OpenAbout());
            ScanCommand = new Command(async () => await Scan());
            PairingStatus = Settings.PairedToCurrentCode ? PairingStatus.PreviouslyPaired : PairingStatus.None;

            goodColor = App.LogGood;
            badColor = App.LogBad;

			Metrics?.PageView ("Page-Player");
		}

        public string PairButtonText =>
            Settings.PairedToCurrentCode ? "Pair Again" : "Pair Live Player";

        public PairingStatus PairingStatus
		{
			get
			{
				return this.pairingStatus;
			}
			set
			{
				Device.BeginInvokeOnMainThread (() => SetProperty (ref pairingStatus, value));
			}
		}

		public string Code
		{
			get
			{
				return this.code;
			}
			set
			{
				Device.BeginInvokeOnMainThread (() => SetProperty (ref code, value));
			}
		}

        /// <summary>
        /// Gets or sets a value indicating whether this instance is connected.
        /// </summary>
        /// <value><c>true</c> if this instance is connected; otherwise, <c>false</c>.</value>
        public bool IsConnected
        {
            get { return isConnected; }
            set
            {

                SetProperty(ref isConnected, value);

                // update the connect/disconnect
                Device.BeginInvokeOnMainThread (() => OnPropertyChanged ("PairButtonText"));
            }
        }

	    /// <summary>
        /// Opens  AboutPage.
        /// </summary>
        /// <returns>An awaitable task.</returns>
        private async Task OpenAbout()
        {
            await this.Page.Navigation.PushAsync(new AboutPage());
        }

        private void SetSecretCode(string newCode)
        {
            Code = newCode;
            Settings.SecretCode = newCode;
            if (App.ConnectionController != null)
            {
                App.ConnectionController.SecretCode = newCode;
            }
        }


        /// <summary>
        /// checks for wifi. checks permissions for the camera. opens CodePage if camera unavailable, and if a camera is available and permission granted, opens the ScanPage.
        /// </summary>
        /// <returns>An awaitable task</returns>
        private async Task Scan()
        {
			Utils.CheckForWiFi ();
			await Utils.CheckIPAddress ();

			if (Platform.IsCameraAvailable) {
				// check camera permissions to start the look.

				var status = await CrossPermissions.Current.CheckPermissionStatusAsync (Permission.Camera);

				bool requestPermission = false;
				if (status == PermissionStatus.Denied) {
					requestPermission = true;
					if (Device.RuntimePlatform == Device.iOS) {
						var alert =
							Application.Current?.MainPage?.DisplayAlert ("Camera Permission",
								"To scan QR code the camera permission is required. Please go into Settings and turn on Camera for the app.",
								"Settings", "Maybe Later");
						if (alert == null)
							return;
						var result = await alert;
						if (result) {
							CrossPermissions.Current.OpenAppSettings ();
						} else {
							await OpenCodePage ();
						}
						return;
					} else {
						requestPermission = true;
					}
				}

				if (requestPermission || status != PermissionStatus.Granted) {
					if (status != PermissionStatus.Granted) {
						var request = await CrossPermissions.Current.RequestPermissionsAsync (Permission.Camera);
						if (request.ContainsKey (Permission.Camera)) {
							if (request [Permission.Camera] != PermissionStatus.Granted) {
								var alert =
									Application.Current?.MainPage?.DisplayAlert ("Camera Permission",
										"To scan QR code the camera permission is required.",
										"Settings", "Maybe Later");
								if (alert == null)
									return;
								var result = await alert;
								if (result)
									CrossPermissions.Current.OpenAppSettings ();
								else {
									await OpenCodePage ();
								}
								return;
							}
						}
					}
				}

				await OpenScanPage ();
			} else {
				 await OpenCodePage ();
			}

		}
        /// <summary>
        /// Opens the CodePage.
        /// </summary>
        /// <returns>An awaitable task.</returns>
        private async Task OpenCodePage()
        {
            IsConnected = false;
            var codePage = new CodePage();
            await this.Page.Navigation.PushModalAsync (codePage);
        }

        /// <summary>
        /// Opens the ScanPage.
        /// </summary>
        /// <returns>An awaitable task.</returns>
        private async Task OpenScanPage()
        {
            var page = new NewScannerPage {
				ScanFinished = async r => await ScanPage_OnScanResult(r)
			};
            await Page.Navigation.PushModalAsync (page);
        }

        /// <summary>
        /// On scan result, we need to update the code.
        /// </summary>
        /// <param name="result"></param>
        private async Task ScanPage_OnScanResult(string result)
        {
            IsConnected = false;
            SetSecretCode(result);
            await Page.Navigation.PopModalAsync();
        }
	}
}
