/*
 * Backs the pairing-code screen. InfoCommand opens the install guide in the in-app browser.
 * OpenOverflow shows a menu and sends the chosen item either to a web page or to a log or settings
 * page pushed on the owning page's navigation stack.
 */
using Plugin.Connectivity;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Player.ViewModel
{
    public class CodeViewModel : ViewModelBase
    {
        public CodeViewModel(Page page) : base(page)
        {
            InfoCommand = new Command(() => SettingsPage.ExecuteGoToSiteExtCommand("https://developer.platform.example/guides/cross-platform/live/install/"));
        }

        public Command InfoCommand { get; }

        async Task OpenLogs()
        {
            await Page.Navigation.PushAsync(new Player.LogPage { Log = App.Log });
        }

        async Task OpenSettings()
        {
            await Page.Navigation.PushAsync(new Player.SettingsPage());
        }

        async Task OpenOverflow()
        {
            // The sheet offers one item besides cancel; the returned text selects the case below.
            var action = await Page.DisplayActionSheet("Xamarin Live Player", "Cancel", null, "Help & Troubleshooting");

            // On the iOS desktop idiom, the code waits one second after the sheet closes before
            // acting.
            if (Device.Idiom == TargetIdiom.Desktop && Device.RuntimePlatform == Device.iOS)
                await Task.Delay(1000);

            switch (action)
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
                case "Help & Troubleshooting":
                    SettingsPage.ExecuteGoToSiteExtCommand("https://developer.platform.example/guides/cross-platform/live/troubleshooting/");
                    break;
            }

        }
    }
}
