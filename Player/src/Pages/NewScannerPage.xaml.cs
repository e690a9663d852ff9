/*
 * Modal QR scanner page. Scanning and analysis are switched on in OnAppearing and off in
 * OnDisappearing, and off before either button leaves. On Android they are switched on again after
 * one second on the main thread. IsAnalyzing gates result handling so only one result is processed
 * at a time. A code of the valid length is passed to ScanFinished, and the caller decides what
 * happens next.
 */
using System;
using ZXing;
using ZXing.Net.Mobile.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Player.ViewModel;

namespace Player.Pages
{
	public partial class NewScannerPage : ContentPage
	{
        CodeViewModel vm;
        /// <summary>
        /// Assigned by whoever opens the page. If it is left null, a valid scan is accepted but
        /// goes nowhere.
        /// </summary>
        public Action<string> ScanFinished { get; set;}
		public NewScannerPage()
		{
            InitializeComponent();
            BindingContext = vm = new CodeViewModel(this);

            LabelInfo.Text = "Scan QR code that is\nshown in Visual Studio.";
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            ScannerView.IsScanning = false;
            ScannerView.IsAnalyzing = false;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            if (Device.RuntimePlatform == Device.Android)
            {
                // Runs on a background task; the flags are then set through the main thread
                // because they belong to the view.
                System.Threading.Tasks.Task.Run(async () =>
                {
                    var timeSpan = TimeSpan.FromSeconds(1);

                    await System.Threading.Tasks.Task.Delay(timeSpan);

                    Device.BeginInvokeOnMainThread(() =>
                    {
                        ScannerView.IsScanning = true;
                        ScannerView.IsAnalyzing = true;
                    });
                });
            }

            ScannerView.IsScanning = true;
            ScannerView.IsAnalyzing = true;
        }

        /// <summary>
        /// Stops the camera, closes this modal without animation, then opens CodePage through the
        /// main page's navigation.
        /// </summary>
        async void HandleEnterManually_Clicked(object sender, EventArgs e)
        {
            ScannerView.IsScanning = false;
            ScannerView.IsAnalyzing = false;

            await Navigation.PopModalAsync(false);
            await Application.Current.MainPage.Navigation.PushModalAsync(new CodePage(), false);
        }

        async void HandleButtonClose_Clicked(object sender, EventArgs e)
        {
            ScannerView.IsScanning = false;
            ScannerView.IsAnalyzing = false;

            await Navigation.PopModalAsync();
        }

        /// <summary>
        /// The scanner can report several results. Each one is handled on the main thread, where
        /// IsAnalyzing is checked and then cleared, so results that arrive after the first one
        /// return early.
        /// </summary>
        void Handle_OnScanResult(Result result)
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                if (!ScannerView.IsAnalyzing)
                    return;

                ScannerView.IsAnalyzing = false;

                var code = result.Text;
                // Rejects blank text and text whose length differs from SecretCode.ValidLength.
                // Analysis resumes only after the alert is dismissed.
                if (string.IsNullOrWhiteSpace(code) || code.Length != Mono.Debuggee.Soft.SecretCode.ValidLength)
                {
                    await DisplayAlert("Invalid Code",
                        "Seems like the code is not valid, please try scanning again.", "OK");
                    ScannerView.IsAnalyzing = true;
                    return;
                }

                // Analysis stays off after a valid code. This page does not close itself; that is
                // left to the callback.
                ScanFinished?.Invoke(code);
            });
        }
  	}
}
