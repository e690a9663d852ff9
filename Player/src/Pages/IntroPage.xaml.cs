/*
 * First-run wizard built as a carousel. It starts on the first child and sets
 * Settings.InFirstRunWizard. Next and Back move by position in Children. Finish clears both
 * first-run flags and then closes the modal. InfoCommand maps a topic key from the XAML to a
 * documentation site, and the listed pages copy the first page's padding whenever they appear.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Player.Pages
{
    public partial class IntroPage : CarouselPage
    {
        public IntroPage()
        {
            InitializeComponent();
            SelectedItem = Children[0];
            // "modes" and "welcome" share one target, and "install" and "scan" share another. Any
            // other key opens nothing.
            InfoCommand = new Command<string>((string item) =>
            {
                switch (item)
                {
                    case "modes":
                    case "welcome":
                        SettingsPage.ExecuteGoToSiteExtCommand("https://docs.liveplayer.example/guides/cross-platform/live/");
                        break;
                    case "install":
                        SettingsPage.ExecuteGoToSiteExtCommand("https://docs.liveplayer.example/guides/cross-platform/live/install/");
                        break;
                    case "wifi":
                        SettingsPage.ExecuteGoToSiteExtCommand("https://docs.liveplayer.example/guides/cross-platform/live/troubleshooting/");
                        break;
                    case "scan":
                        SettingsPage.ExecuteGoToSiteExtCommand("https://docs.liveplayer.example/guides/cross-platform/live/install/");
                        break;
                }
            });
            BindingContext = this;

            // Stays true until HandleFinish_Clicked clears it; nothing else here resets it.
            Settings.InFirstRunWizard = true;

            PageLiveRun.Appearing += Page_Appearing;
            PageDebug.Appearing += Page_Appearing;
            PageWiFi.Appearing += Page_Appearing;
            PageScan.Appearing += Page_Appearing;
            PageEnable.Appearing += Page_Appearing;
        }

        /// <summary>
        /// Copies Children[0].Padding onto the appearing page each time, so all the listed pages
        /// match the first page's layout.
        /// </summary>
        void Page_Appearing(object sender, EventArgs e)
        {
            var page = (Page)sender;
            page.Padding = Children[0].Padding;
        }

        public Command<string> InfoCommand { get; }

        /// <summary>
        /// Selects the page after the current one by index, for example moving from position 1 to
        /// position 2.
        /// </summary>
        void HandleNext_Clicked(object sender, EventArgs e)
        {
            SelectedItem = Children[Children.IndexOf((ContentPage)SelectedItem) + 1];
        }

        void HandleBack_Clicked(object sender, EventArgs e)
        {
            SelectedItem = Children[Children.IndexOf((ContentPage)SelectedItem) - 1];
        }

        /// <summary>
        /// Both flags are written before the pop, so they are already cleared when the wizard
        /// closes.
        /// </summary>
        async void HandleFinish_Clicked(object sender, EventArgs e)
        {
            Settings.InFirstRunWizard = false;
            Settings.FirstRun = false;
            await Navigation.PopModalAsync();
        }
    }
}
