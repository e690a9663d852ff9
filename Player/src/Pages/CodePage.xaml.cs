/*
 * Modal page that shows the pairing code from Settings.SecretCode and closes itself once the
 * settings report pairing with that code. It listens to Settings.Current.PropertyChanged only
 * between OnAppearing and OnDisappearing. The same code is also passed to App.ConnectionController
 * when one exists.
 */
using System;
using System.ComponentModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Player.ViewModel;

namespace Player.Pages
{
    public partial class CodePage : ContentPage
    {
        CodeViewModel vm;
        public CodePage()
        {
            InitializeComponent();
            BindingContext = vm = new CodeViewModel(this);
            LabelCode.Text = Settings.SecretCode;
            LabelInfo.Text = "Enter the code below\ninto Visual Studio.";
            // ConnectionController can be null here; when present, it receives the same code that
            // is shown on screen.
            if (App.ConnectionController != null)
                App.ConnectionController.SecretCode = Settings.SecretCode;
        }

        /// <summary>
        /// Runs on any settings property change, not only the pairing one, and checks the flag each
        /// time. The pop is marshalled to the main thread.
        /// </summary>
        void Current_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (Settings.PairedToCurrentCode)
                Device.BeginInvokeOnMainThread(async () => await Navigation.PopModalAsync());
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Paired with the removal in OnDisappearing, so the static settings object stops
            // holding this page once it is off screen.
            Settings.Current.PropertyChanged += Current_PropertyChanged;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            Settings.Current.PropertyChanged -= Current_PropertyChanged;
        }

        async void HandleButtonClose_Clicked(object sender, EventArgs e)
        {
            await Navigation.PopModalAsync();
        }
    }
}
