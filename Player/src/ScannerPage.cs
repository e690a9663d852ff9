/*
 * Shows the camera scanner that reads a pairing code, with an overlay that shows the code to type
 * instead and a menu for logs, settings, feedback and stopping. On iOS the scanner is built in the
 * constructor; on Android a spinner shows first, and the scanner is built one second after the
 * page first appears. A valid scan goes to ScanFinished and leaves analysis off. An invalid one
 * shows an alert and resumes analysis. Appearing and disappearing turn the camera on and off once
 * the scanner exists.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using ZXing.Net.Mobile.Forms;
using Player.Controls;
using Device = Xamarin.Forms.Device;
using TapGestureRecognizer = Xamarin.Forms.TapGestureRecognizer;

namespace Player
{
    public class ScannerPage : ContentPage
    {
        ZXingScannerView zxing;
        ScannerOverly overlay;

        public Command OverflowCommand { get; }

        public Action<string> ScanFinished { get; set; }

        public ScannerPage()
        {
            Title = "Pair with Visual Studio";
            this.On<Xamarin.Forms.PlatformConfiguration.iOS>().SetUseSafeArea(true);
            // The close command captures this local flag, so repeated taps during the modal pop
            // start only one pop.
            bool navigating = false;
            var closeButton = new ToolbarItem
            {
                Text = "Close",
                Command = new Command(async () =>
                {
                    if (navigating)
                        return;

                    navigating = true;
                    await Navigation.PopModalAsync();
                    navigating = false;
                })
            };

            if (Device.RuntimePlatform == Device.Android)
                closeButton.Icon = "toolbar_close.png";

            ToolbarItems.Add(closeButton);

            // Public so it can be bound; the overlay's image button also runs it.
            OverflowCommand = new Command(async () => await OpenOverflow());

            if(Device.RuntimePlatform == Device.iOS)
            {
                SetupScanner();
            }
            else
            {
                // A placeholder spinner until OnAppearing builds the scanner, which replaces this
                // content.
                var grid = new Grid();
                var ai = new ActivityIndicator
                {
                    IsEnabled = true,
                    IsRunning = true,
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Center
                };
                grid.Children.Add(ai);
                Content = grid;
            }
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
        }

        /// <summary>
        /// Makes sure the delayed Android setup runs only once, even though OnAppearing fires every
        /// time the page comes back into view; a scanner already built scans again.
        /// </summary>
        bool setup = false;
        protected override void OnAppearing()
        {
            base.OnAppearing();
            if (setup)
            {
                if (zxing != null)
                    zxing.IsScanning = true;
                return;
            }
            setup = true;

            if (Device.RuntimePlatform == Device.Android)
            {
                // The one-second delay runs off the UI thread. The scanner is then built on the
                // main thread because building it replaces the page's content.
                System.Threading.Tasks.Task.Run(async () =>
                {
                    var span = TimeSpan.FromSeconds(1);
                    await System.Threading.Tasks.Task.Delay(span);
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        SetupScanner();
                    });
                });
            }
        }

        protected override void OnDisappearing()
        {
            // Stops the camera whenever the page is hidden, once the scanner is built. Scanning is
            // switched back on when the page appears again.
            if (zxing != null)
                zxing.IsScanning = false;
            base.OnDisappearing();
        }

        async Task OpenLogs()
        {
            await Navigation.PushAsync(new Player.LogPage { Log = App.Log });
        }

        async Task OpenSettings()
        {
            await Navigation.PushAsync(new Player.SettingsPage());
        }

        async Task OpenOverflow()
        {
            // Returns the chosen button's text; cancelling matches no case below, so it does
            // nothing.
            var action = await DisplayActionSheet("Xamarin Live Player", "Cancel", null, "Leave Feedback", "Logs", "Settings", "Stop Pairing");
            switch(action)
            {
                case "Leave Feedback":
                    SettingsPage.ExecuteGoToSiteExtCommand("https://forums.platform.example/categories/live-player");
                    break;
                case "Logs":
                    await OpenLogs();
                    break;
                case "Settings":
                    await OpenSettings();
                    break;
                case "Stop Pairing":
                    await Navigation.PopModalAsync();
                    break;
            }

        }

        void SetupScanner()
        {
            // Each call builds a new scanner view and overlay. The iOS constructor call, and the
            // setup flag on Android, limit this to one call per page.
            zxing = new ZXingScannerView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                AutomationId = "zxingScannerView",
            };

            zxing.OnScanResult += result =>
            {
                // The handler moves to the main thread before it touches the view or shows alerts.
                Device.BeginInvokeOnMainThread(async () =>
                {
                    // Results that were queued before analysis was turned off are dropped here, so
                    // one scan leads to one handling.
                    if (!zxing.IsAnalyzing)
                        return;

                    //Stop analysis until we navigate away so we don't keep reading barcodes
                    zxing.IsAnalyzing = false;

                    var text = result.Text;
                    // A code is accepted only if it is not blank and is exactly the secret-code
                    // length; anything else shows an alert and turns analysis back on.
                    if (string.IsNullOrWhiteSpace(text) || text.Length != Mono.Debuggee.Soft.SecretCode.ValidLength)
                    {
                        await DisplayAlert("Invalid Code", "Seems like the code is not valid, please try scanning again.", "OK");
                        zxing.IsAnalyzing = true;
                        return;
                    }

                    // Analysis stays off after a valid scan; the receiver of ScanFinished decides
                    // what happens next.
                    ScanFinished?.Invoke(text);
                });
            };

            overlay = new ScannerOverly
            {
                TopText = "Xamarin Live",
                TopInstructions = "Please scan the QR code displayed on your computer screen",
                BottomText = "Or enter this code in Visual Studio:",
                BottomCode = Settings.SecretCode,
                ShowFlashButton = false,
                AutomationId = "zxingDefaultOverlay",
            };
            overlay.ImageButtonTapped += (sender, e) =>
            {
                OverflowCommand.Execute(null);
            };
            overlay.FlashButtonClicked += (sender, e) =>
            {
                zxing.IsTorchOn = !zxing.IsTorchOn;
            };


            var grid = new Grid
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };

            // The overlay is added after the scanner so the grid draws it on top of the camera
            // view.
            grid.Children.Add(zxing);
            grid.Children.Add(overlay);

            Content = grid;
            // Scanning runs the camera and analysis decodes its frames; both must be on for
            // OnScanResult to fire.
            zxing.IsScanning = true;
            zxing.IsAnalyzing = true;
            overlay.ShowFlashButton = false;
        }
    }
}
