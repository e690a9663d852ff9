using System;
using System.Threading.Tasks;
using Plugin.Share;
using Plugin.VersionTracking;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Player.Pages
{
    public partial class AboutPage : ContentPage
    {
        public Command SettingsCommand { get; }
        public Command LogsCommand { get; }
        public Command DocumentationCommand { get; }
        public Command ConnectionTestCommand { get; }
        public Command TermsOfUseCommand { get; }
        public Command FeedbackCommand { get; }
        public Command DeleteExternalFilesCommand { get; }

        /// <summary>
        /// Built once per page instance from the version-tracking plugin, giving text such as
        /// "Version: 1.2 (34)" for version 1.2, build 34.
        /// </summary>
        public string Version { get; }
            = $"Version: {CrossVersionTracking.Current.CurrentVersion} ({CrossVersionTracking.Current.CurrentBuild})";

        /// <summary>
        /// The year comes from the local clock when the page is created and is not refreshed
        /// afterwards.
        /// </summary>
        public string Copyright { get; }
            = $"Copyright {DateTime.Now.Year} Microsoft";

        public AboutPage()
        {
            // Must run first because it assigns the XAML-named elements, LabelClearCache and
            // ProgressBarCache, that the cache command uses.
            InitializeComponent();

            FeedbackCommand = new Command(
                () => SettingsPage.ExecuteGoToSiteExtCommand(
                    "https://forums.liveplayer.example/categories/live-player"));
            SettingsCommand = new Command(
                async () => await Navigation.PushAsync(new SettingsPage()));
            // The log page is handed the shared App.Log instance, not a copy.
            LogsCommand = new Command(
                async () => await Navigation.PushAsync(new LogPage { Log = App.Log }));
            TermsOfUseCommand = new Command(
                async () => await Navigation.PushAsync(new TermsOfUsePage()));
            ConnectionTestCommand = new Command(
                async () => await Navigation.PushAsync(new ConnectionTestPage()));
            // Hides the label and shows the progress bar while the deletion runs. The one-second
            // delay keeps the bar on screen even when deletion finishes at once, and then the
            // original state is restored.
            DeleteExternalFilesCommand = new Command(async obj =>
            {
                LabelClearCache.IsVisible = false;
                ProgressBarCache.IsVisible = true;

                await Utils.DeleteExternalFilesAsync(App.Log);

                await Task.Delay(1000);

                LabelClearCache.IsVisible = true;
                ProgressBarCache.IsVisible = false;
            });
            // DisplayActionSheet returns the text of the tapped button. Dismissing returns the
            // cancel text, which matches no case below, so nothing opens.
            DocumentationCommand = new Command(async () =>
            {
                var docActions = await DisplayActionSheet(
                    "Documentation & Support",
                    "Cancel",
                    null,
                    "Visual Studio Setup",
                    "Using Live Player App",
                    "Live Player Limitations",
                    "Troubleshooting",
                    "Live Player Forums");

                // hack, because iOS 11 on iPads, the ActionSheet dismisses
                // then the link, without this delay to let it dismiss,
                // nothing appears to happen.
                // Noticed however it does not seem to break the app, or look bad
                // as the millisecond delay seems to give the ActionSheet enough 
                // time to close
                if (Xamarin.Forms.Device.Idiom == Xamarin.Forms.TargetIdiom.Tablet
                    && Xamarin.Forms.Device.RuntimePlatform == Xamarin.Forms.Device.iOS)
                    await Task.Delay(1000);

                // Each case label must match its button text above exactly; if one is renamed
                // without the other, that entry silently does nothing.
                switch (docActions)
                {
                    case "Visual Studio Setup":
                        SettingsPage.ExecuteGoToSiteExtCommand(
                            "https://docs.liveplayer.example/guides/cross-platform/live/install/");
                        break;
                    case "Using Live Player App":
                        SettingsPage.ExecuteGoToSiteExtCommand(
                            "https://docs.liveplayer.example/guides/cross-platform/live/player/");
                        break;
                    case "Live Player Limitations":
                        SettingsPage.ExecuteGoToSiteExtCommand(
                            "https://docs.liveplayer.example/guides/cross-platform/live/limitations/");
                        break;
                    case "Troubleshooting":
                        SettingsPage.ExecuteGoToSiteExtCommand(
                            "https://docs.liveplayer.example/guides/cross-platform/live/troubleshooting/");
                        break;
                    case "Live Player Forums":
                        SettingsPage.ExecuteGoToSiteExtCommand(
                            "https://forums.liveplayer.example/categories/live-player");
                        break;
                }
            });
            // Set last so XAML bindings resolve against the fully built commands and strings of
            // this page.
            BindingContext = this;
        }
    }
}
