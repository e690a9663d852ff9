/*
 * Starts the iOS app: Main names PlayerApp as the application class and AppDelegate as its
 * delegate, matching their Register attributes. AppDelegate initializes the Forms, maps, scanner,
 * toast and HockeyApp libraries and then loads App. Before that it installs a synchronization
 * context that runs callbacks on the main run loop and reports their exceptions through
 * Visualizer.Shared. PlayerApp stops the external runtime on a shake, and CustomSwitchCellRenderer
 * restyles switch cells as bold white text on a clear background.
 */
using System;
using System.Runtime.CompilerServices;
using Foundation;
using UIKit;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;

[assembly: ExportRenderer(typeof(Player.CustomSwitchCell), typeof(Player.iOS.CustomSwitchCellRenderer))]

namespace Player.iOS
{
    public class Application
    {
        static void Main(string[] args)
        {
            // Both strings must equal the names given in the Register attributes below, or UIKit
            // cannot find the classes.
            UIApplication.Main(args, "PlayerApp", "AppDelegate");
        }
    }

    [Register("PlayerApp")]
    public class PlayerApp : UIApplication
    {
        public override void MotionEnded(UIEventSubtype motion, UIEvent evt)
        {
            if (motion == UIEventSubtype.MotionShake)
                Upsight.ExternalRuntime.Stop();
        }
    }
    

    [Register("AppDelegate")]
    public class AppDelegate : FormsApplicationDelegate
    {
        public override bool FinishedLaunching(UIApplication uiApplication, NSDictionary launchOptions)
        {
            Forms.Init();
            Xamarin.FormsMaps.Init();

            ZXing.Net.Mobile.Forms.iOS.Platform.Init();

            DependencyService.Register<Plugin.Toasts.ToastNotification>();
            Plugin.Toasts.ToastNotification.Init();

            Platform.Shared = new Platform();

            // Visualizer.Shared must be set here because the synchronization context installed
            // below is built from it.
            Visualizer.Shared = new UIKitVisualizer();
            
            // Stops iOS from dimming or locking the screen while the app runs.
            UIApplication.SharedApplication.IdleTimerDisabled = true;

            InitializeHockeyApp();

            // Installed before new App() so that continuations awaited during its construction and
            // afterwards post through this context.
            global::System.Threading.SynchronizationContext.SetSynchronizationContext(new SafeUIKitSynchronizationContext(Visualizer.Shared));
            LoadApplication(new App());

            return base.FinishedLaunching(uiApplication, launchOptions);
        }
                   
        void InitializeHockeyApp()
        {
            // Update checks run only when the bundle identifier equals this exact literal; any
            // other build has the update manager disabled and skips installation authentication.
            var enableUpdates = NSBundle.MainBundle.BundleIdentifier == "com.xamarin.player";

            var manager = HockeyApp.iOS.BITHockeyManager.SharedHockeyManager;
            manager.Configure("YOUR_HOCKEYAPP_APP_ID");
            manager.DisableCrashManager = true;
            manager.DisableUpdateManager = !enableUpdates; // disable build updates on other distributions
            manager.StartManager();

            if (enableUpdates)
            {
                manager.Authenticator.AuthenticateInstallation();
            }
        }
    }

    /// <summary>
    /// Post queues the callback asynchronously and Send runs it synchronously, both on the main run
    /// loop. An exception from the callback is caught and shown by the visualizer instead of
    /// propagating.
    /// </summary>
    class SafeUIKitSynchronizationContext : global::System.Threading.SynchronizationContext
    {
        readonly Visualizer visualizer;

        public SafeUIKitSynchronizationContext(Visualizer visualizer)
        {
            this.visualizer = visualizer;
        }

        /// <summary>
        /// The copy shares the same Visualizer instance.
        /// </summary>
        public override global::System.Threading.SynchronizationContext CreateCopy() => new SafeUIKitSynchronizationContext(visualizer);

        public override void Post(global::System.Threading.SendOrPostCallback d, object state)
        {
            NSRunLoop.Main.BeginInvokeOnMainThread(() =>
            {
                try
                {
                    d(state);
                }
                catch (Exception ex)
                {
                    this.HandleError(ex);
                }
            });
        }

        public override void Send(global::System.Threading.SendOrPostCallback d, object state)
        {
            NSRunLoop.Main.InvokeOnMainThread(() =>
            {
                try
                {
                    d(state);
                }
                catch (Exception ex)
                {
                    this.HandleError(ex);
                }
            });
        }

        void HandleError(Exception ex)
        {
            // Reported as a Runtime error on both the pop-up and the home screen (flags value 3).
            visualizer.AlertError("Uncaught Exception", ex, LogType.Runtime, LogDisplay.PopUp | LogDisplay.HomeScreen);
        }
    }

    public class CustomSwitchCellRenderer : SwitchCellRenderer
    {
        public override UIKit.UITableViewCell GetCell(Xamarin.Forms.Cell item, UIKit.UITableViewCell reusableCell, UIKit.UITableView tv)
        {
            var cell = item as SwitchCell;

            var nativeCell = base.GetCell(item, reusableCell, tv);

            nativeCell.TextLabel.Text = cell.Text;
            nativeCell.TextLabel.Font = UIKit.UIFont.BoldSystemFontOfSize(16f);
            nativeCell.TextLabel.TextColor = UIKit.UIColor.White;
            nativeCell.BackgroundColor = UIKit.UIColor.Clear;

            return nativeCell;
        }
    }
}
