/*
 * Sets up the home page's navigation options and hides the scan button on simulators, widening the
 * about button across two columns; each time the page appears, it shows the intro on a first run
 * or otherwise checks Wi-Fi.
 */
using System;

using Plugin.Messaging;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Player
{
	public partial class PlayerPage : ContentPage
	{
		public PlayerPage ()
		{
			InitializeComponent ();

			NavigationPage.SetBackButtonTitle (this, "Back");
			NavigationPage.SetHasNavigationBar (this, false);

			if (Utils.IsSimulator) {
				ButtonScan.IsVisible = false;
				Grid.SetColumnSpan (ButtonAbout, 2);
			}
		}

		protected override async void OnAppearing ()
		{
			base.OnAppearing ();
			if (Settings.InFirstRunWizard) {
				return;
			}
			if (Settings.FirstRun && !Utils.IsSimulator) {
				await Navigation.PushModalAsync (new Pages.IntroPage ());
			}
			else {
				Utils.CheckForWiFi ();
			}
		}
	}
}
