/*
 * Builds the settings screen: two switches for showing compile and runtime errors, seeded from the
 * stored settings, and a list of third-party libraries whose rows open their project page. Switch
 * changes stay in the cells and are written back to the stored settings only when the page
 * disappears. Pages open through a static method that launches an in-app browser tinted with the
 * app's primary color; the scanner page and the code view model also call it.
 */
using System;
using Plugin.Connectivity;
using Plugin.Permissions;
using Plugin.Settings;
using Plugin.Share;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using ZXing.Net.Mobile.Forms;
using Device = Xamarin.Forms.Device;
using NavigationPage = Xamarin.Forms.NavigationPage;
using TapGestureRecognizer = Xamarin.Forms.TapGestureRecognizer;

namespace Player
{
    public class SettingsPage : ContentPage
    {
        /// <summary>
        /// Created on the first read of GoToSiteCommandExt and shared by every library row.
        /// </summary>
        Command<string> goToSiteCommandExt;
        /// <summary>
        /// Kept so OnDisappearing can read the switch states back.
        /// </summary>
        Xamarin.Forms.SwitchCell popUpCompile, popUpRuntime, theme;

        public SettingsPage()
        {
            // Sets the text of the back button on pages pushed on top of this one.
            NavigationPage.SetBackButtonTitle(this, "Back");
            // Keeps the content inside the iOS safe area.
            On<Xamarin.Forms.PlatformConfiguration.iOS>().SetUseSafeArea(true);

            Title = "Settings";

            // The page, the table and the browser bars all use this one color.
            var primaryColor = App.Primary;
            BackgroundColor = primaryColor;

            // Detail color for every library row except the first, which sets the same gray
            // directly.
            var detailColor = Color.LightGray;

            var tableView = new TableView
            {
                BackgroundColor = primaryColor,
                Intent = TableIntent.Form,
                Root = new TableRoot(Title)
                {
                    new TableSection("Preferences")
                    {
                        (popUpCompile = new CustomSwitchCell
                        {
                            On = Settings.PopUpCompileErrors,
                            Text = "Show Compile Errors",
                        }),
                        (popUpRuntime = new CustomSwitchCell
                        {
                            On = Settings.PopUpRuntimeErrors,
                            Text = "Show Runtime Errors",
                        }),
                    },
                    new TableSection("Technology Used")
                    {
                        new TextCell
                        {
                            // Each row passes its project address as the command parameter;
                            // tapping the row runs ExecuteGoToSiteExtCommand with that string.
                            Text = "Xamarin.Forms",
                            TextColor = Color.White,
                            DetailColor = Color.LightGray,
                            Detail = "By: Xamarin",
                            Command = GoToSiteCommandExt,
                            CommandParameter = "http://platform.example/forms"
                        },
                        new TextCell
                        {
                            Text = "Connectivity Plugin",
                            TextColor = Color.White,
                            DetailColor = detailColor,
                            Detail = "By: James Lanlerio",
                            Command = GoToSiteCommandExt,
                            CommandParameter = "https://github.com/jameslanlerio/connectivityplugin"
                        },
                        new TextCell
                        {
                            Text = "MVVM Helpers",
                            TextColor = Color.White,
                            DetailColor = detailColor,
                            Detail = "By: James Lanlerio",
                            Command = GoToSiteCommandExt,
                            CommandParameter = "https://github.com/jameslanlerio/mvvm-helpers"
                        },
                        new TextCell
                        {
                            Text = "Permissions Plugin",
                            TextColor = Color.White,
                            DetailColor = detailColor,
                            Detail = "By: James Lanlerio",
                            Command = GoToSiteCommandExt,
                            CommandParameter = "https://github.com/jameslanlerio/permissionsplugin"
                        },
                        new TextCell
                        {
                            Text = "Settings Plugin",
                            TextColor = Color.White,
                            DetailColor = detailColor,
                            Detail = "By: James Lanlerio",
                            Command = GoToSiteCommandExt,
                            CommandParameter = "https://github.com/jameslanlerio/settingsplugin"
                        },
                        new TextCell
                        {
                            Text = "Share Plugin",
                            TextColor = Color.White,
                            DetailColor = detailColor,
                            Detail = "By: Lena Hartwig & James Lanlerio",
                            Command = GoToSiteCommandExt,
                            CommandParameter = "https://github.com/lhartwig/SharePlugin"
                        },
                        new TextCell
                        {
                            Text = "Seismic",
                            TextColor = Color.White,
                            DetailColor = detailColor,
                            Detail = "By: Square",
                            Command = GoToSiteCommandExt,
                            CommandParameter = "https://components.platform.example/view/square.seismic"
                        },
                        new TextCell
                        {
                            Text = "Toasts Plugin",
                            TextColor = Color.White,
                            DetailColor = detailColor,
                            Detail = "By: Nils Brandt & Ola Vik",
                            Command = GoToSiteCommandExt,
                            CommandParameter = "https://github.com/nbrandt/Toasts.Forms.Plugin"
                        },
                        new TextCell
                        {
                            Text = "Version Tracking Plugin",
                            TextColor = Color.White,
                            DetailColor = detailColor,
                            Detail = "By: Marek Olsen",
                            Command = GoToSiteCommandExt,
                            CommandParameter = "https://github.com/mkolsen/VersionTrackingPlugin"
                        },
                        new TextCell
                        {
                            Text = "ZXing.Net Mobile",
                            TextColor = Color.White,
                            DetailColor = detailColor,
                            Detail = "By: Pavel Ruiz",
                            Command = GoToSiteCommandExt,
                            CommandParameter = "https://github.com/pruiz/ZXing.Net.Mobile"
                        },
                    }
                }
            };
            Content = tableView;
        }

        /// <summary>
        /// Saving here means a toggle is not stored until the page is hidden.
        /// </summary>
        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            Settings.PopUpRuntimeErrors = popUpRuntime.On;
            Settings.PopUpCompileErrors = popUpCompile.On;
        }

        /// <summary>
        /// Lazy initialization: the ?? keeps the first command, so later reads return the same
        /// object.
        /// </summary>
        public Command<string> GoToSiteCommandExt => goToSiteCommandExt ?? (goToSiteCommandExt = new Command<string>(ExecuteGoToSiteExtCommand));

        /// <summary>
        /// Static, so other pages and view models can open a site with the same browser styling
        /// without a settings page instance.
        /// </summary>
        public static void ExecuteGoToSiteExtCommand(string site)
        {
            // Forms colors hold components from 0 to 1. Each is scaled by 255 and truncated, so a
            // red of 0.5 becomes 127 and 1.0 becomes 255.
            var primaryColor = App.Primary;
            // The Chrome options style the Android browser toolbar and the Safari options style
            // the iOS bar; both take the primary color at full opacity.
            CrossShare.Current.OpenBrowser(site, new Plugin.Share.Abstractions.BrowserOptions
            {
                ChromeShowTitle = true,
                ChromeToolbarColor = new Plugin.Share.Abstractions.ShareColor
                {
                    A = 255,
                    R = (int)(primaryColor.R * 255),
                    G = (int)(primaryColor.G * 255),
                    B = (int)(primaryColor.B * 255)
                },
                SafariBarTintColor = new Plugin.Share.Abstractions.ShareColor
                {
                    A = 255,
                    R = (int)(primaryColor.R * 255),
                    G = (int)(primaryColor.G * 255),
                    B = (int)(primaryColor.B * 255)
                },
                SafariControlTintColor = new Plugin.Share.Abstractions.ShareColor
                {
                    A = 255,
                    R = 255,
                    G = 255,
                    B = 255
                },
                UseSafariReaderMode = false,
                UseSafariWebViewController = true,
            });
        }
    }
}
