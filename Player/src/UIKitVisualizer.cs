/*
 * Shows an interpreted object on screen, choosing a presentation by its runtime type. App
 * delegates get their main storyboard window inflated and their launch methods called. UIKit
 * controllers are presented over the host window's root controller, views and strings are wrapped
 * in a host controller, and Forms applications, pages and views are turned into UIKit controllers.
 * Before presenting, DismissPresented makes the host window key again and dismisses whatever it
 * presented. The host window is taken lazily as the key window at first use, so windows made later
 * by visualized code do not replace it.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using Foundation;
using Mono.Cecil;
using UIKit;
using Upsight;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Designer;
using MonoTouch.Design;
using System.Reflection;

namespace Player
{
    public class UIKitVisualizer : Visualizer
    {
        readonly Lazy<UIWindow> hostWindow = new Lazy<UIWindow> (() => UIApplication.SharedApplication.KeyWindow);

        /// <summary>
        /// Forms Application subclasses score 2, Forms and UIKit app delegates score 1, and any
        /// other type scores 0.
        /// </summary>
        protected override int RankAppStartType (TypeDefinition td)
        {
            if (HasBaseType (td, "Xamarin.Forms.Application"))
                return 2;
            if (HasBaseType (td, "Xamarin.Forms.Platform.iOS.FormsApplicationDelegate"))
                return 1;
            if (HasBaseType (td, "UIKit.UIApplicationDelegate"))
                return 1;
            return 0;
        }

        protected override void OnMainThread (Action action)
        {
            UIApplication.SharedApplication.InvokeOnMainThread (action);
        }

        protected override void VisualizeType (RunResults rr, Tuple<string, FileRef> [] otherFiles, TypeDefinition td)
        {
            var o = rr.Interpreter.CreateInstanceWithReference (td);
            VisualizeObject (rr, otherFiles, td, o);
        }

        protected override void WithToastPermission (Action k)
        {
            // On iOS 10 and later the continuation runs only if permission is granted, inside the
            // callback. On iOS 8 and 9 it runs right after registering, without waiting for the
            // user's answer.
            if (UIDevice.CurrentDevice.CheckSystemVersion (10, 0)) {
                UserNotifications.UNUserNotificationCenter.Current.RequestAuthorization (UserNotifications.UNAuthorizationOptions.Alert | UserNotifications.UNAuthorizationOptions.Sound | UserNotifications.UNAuthorizationOptions.Badge, (granted, error) => {
                    if (granted)
                        k ();
                });
            } else if (UIDevice.CurrentDevice.CheckSystemVersion (8, 0)) {
                var settings = UIUserNotificationSettings.GetSettingsForTypes (UIUserNotificationType.Alert | UIUserNotificationType.Sound | UIUserNotificationType.Badge, null);
                UIApplication.SharedApplication.RegisterUserNotificationSettings (settings);
                k ();
            } else {
                k ();
            }
        }

        void VisualizeObject (RunResults rr, Tuple<string, FileRef> [] otherFiles, TypeDefinition t, object o)
        {
            // Null shows the text "null", and an object of any unmatched type shows its ToString
            // text.
            if (o == null) {
                VisualizeString (rr, "null");
            }
            else if (o is UIApplicationDelegate) {
                VisualizeAppDelegate (rr, otherFiles, t, (UIApplicationDelegate)o);
            }
            else if (o is UIViewController) {
                VisualizeViewController (rr, (UIViewController)o);
            }
            else if (o is UIView) {
                VisualizeView (rr, (UIView)o);
            }
            else if (o is Application) {
                VisualizeFormsApplication (rr, (Application)o);
            }
            else if (o is Page) {
                VisualizeFormsPage (rr, (Page)o);
            }
            else if (o is View) {
                VisualizeFormsView (rr, (View)o);
            }
            else {
                VisualizeString (rr, o.ToString ());
            }
        }

        void VisualizeAppDelegate (RunResults rr, Tuple<string, FileRef> [] otherFiles, TypeDefinition t, UIApplicationDelegate appDel)
        {
            var app = UIApplication.SharedApplication;
            var launchOptions = new NSDictionary ();

            var win = hostWindow.Value;
            Console.WriteLine ("Host Window: {0}", win);
            // The storyboard window is set on the delegate before the launch methods run, so
            // FinishedLaunching can see it.
            DismissPresented (() => {
                var appWin = InflateMainStoryboardWindow (rr, otherFiles, t, appDel);
                // Each launch method is called only if HasDeclaredMethod reports it for the type.
                if (HasDeclaredMethod (t, "WillFinishLaunching", new[] { typeof(UIApplication), typeof(NSDictionary) })) {
                    appDel.WillFinishLaunching (app, launchOptions);
                }
                if (HasDeclaredMethod (t, "FinishedLaunching", new[] { typeof(UIApplication), typeof(NSDictionary) })) {
                    appDel.FinishedLaunching (app, launchOptions);
                }
                if (HasDeclaredMethod (t, "OnActivated", new[] { typeof(UIApplication) })) {
                    appDel.OnActivated (app);
                }
            });
        }

        UIWindow InflateMainStoryboardWindow (RunResults rr, Tuple<string, FileRef> [] otherFiles, TypeDefinition t, UIApplicationDelegate appDel)
        {
            UIWindow win = null;
            // A Window getter that throws is treated as having no window.
            try {
                win = appDel.Window;
            } catch (Exception) {
                win = null;
            }

            if (win != null)
                return win;

            // Info.plist is found among "None" items by a case-insensitive file name, and any
            // failure on the way to a storyboard returns null with no window.
            var infoPlistRef = otherFiles.FirstOrDefault (x => x.Item1 == "None" && x.Item2.NameAndExtension.ToLowerInvariant () == "info.plist");
            if (infoPlistRef == null)
                return null;
            FileRef isbRef;
            try {
                var storyboards = otherFiles
                    .Where (x => x.Item1 == "InterfaceDefinition" && x.Item2.Extension == ".storyboard")
                    .ToDictionary (x => x.Item2.Name, x => x.Item2);
                // Result blocks until the file text has been read.
                var infoPlistXml = infoPlistRef.Item2.ReadTextAsync ().Result;
                var xdoc = XDocument.Parse (infoPlistXml.Item1);
                // In a plist the value follows its key as the next sibling, e.g.
                // <key>UIMainStoryboardFile</key><string>Main</string> gives "Main", which is then
                // looked up as a storyboard Name.
                var isbfKey = xdoc.Root.Descendants ().FirstOrDefault (x => x.Name.LocalName == "key" && x.Value.Trim () == "UIMainStoryboardFile");
                if (isbfKey == null)
                    return null;
                var isbfValue = isbfKey.NextNode as XElement;
                var name = isbfValue?.Value;
                if (string.IsNullOrWhiteSpace (name))
                    return null;
                if (!storyboards.TryGetValue (name, out isbRef))
                    return null;
            } catch (Exception ex) {
                Console.WriteLine (ex);
                return null;
            }

            win = new UIWindow (UIScreen.MainScreen.Bounds);
            var isbText = isbRef.ReadTextAsync ().Result;
            var infl = new StoryboardInflater(isbRef.NameAndExtension, isbText.Item1, win, rr.Interpreter, t);
            // Only the first error is shown, and inflation still goes on.
            var err = infl.Errors.FirstOrDefault();
            if (err != null) {
                AlertError("Storyboard Error", err, LogType.Runtime, LogDisplay.PopUp | LogDisplay.HomeScreen);
            }
            var rootVC = infl.InflateInitialViewController ();
            if (rootVC != null) {
                win.RootViewController = rootVC;
                appDel.Window = win;
            }
            win.MakeKeyAndVisible ();
            return win;
        }

        protected override void DismissVisualizer ()
        {
            DismissPresented (() => {
            });
        }

        void DismissPresented (Action k)
        {
            var hostWin = hostWindow.Value;
            // Windows are compared by native handle, and any other key window is hidden before the
            // host window takes over.
            var p = UIApplication.SharedApplication.KeyWindow;
            // Visualized code may leave no key window at all.
            if (p?.Handle != hostWin.Handle) {
                if (p != null)
                    p.Hidden = true;
                hostWin.MakeKeyAndVisible ();
            }
            var hostVC = hostWin.RootViewController;
            if (hostVC == null) {
                k ();
                return;
            }
            // Dismissal is not animated, and the continuation runs in its completion so the next
            // controller is presented only after the old one is gone.
            if (hostVC.PresentedViewController != null) {
                hostVC.DismissViewController (false, k);
                return;
            }
            k ();
        }

        void VisualizeViewController (RunResults rr, UIViewController x)
        {
            DismissPresented (() => {
                hostWindow.Value.RootViewController.PresentViewController (x, false, null);
            });
        }

        void VisualizeView (RunResults rr, UIView x)
        {
            var hvc = new HostViewController ();
            // The view fills the host controller's view and resizes with it.
            x.Frame = hvc.View.Bounds;
            x.AutoresizingMask = UIViewAutoresizing.FlexibleDimensions;
            hvc.View.BackgroundColor = UIColor.FromWhiteAlpha (0.1f, 1.0f);
            hvc.View.AddSubview (x);
            VisualizeViewController (rr, hvc);
        }

        void VisualizeString (RunResults rr, string x)
        {
            var t = new UITextView ();
            t.Text = x ?? "";
            VisualizeView (rr, t);
        }

        void VisualizeFormsApplication (RunResults rr, Application app)
        {
            // OnStart is protected, so it is found by reflection with NonPublic; if it is not
            // found, nothing is invoked.
            var m = app.GetType ().GetMethod ("OnStart", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            m?.Invoke (app, null);

            var mp = app.MainPage;
            if (mp == null)
                mp = new BlankPage ();

            VisualizeFormsPage (rr, mp);
        }

        void VisualizeFormsPage (RunResults rr, Page page)
        {
            // The page is turned into a UIKit controller by calling
            // PageExtensions.CreateViewController through reflection.
            var m = typeof(PageExtensions).GetMethod ("CreateViewController");
            var vc = m.Invoke (null, new object[] { page }) as UIViewController;
            VisualizeViewController (rr, vc);
        }

        void VisualizeFormsView (RunResults rr, View view)
        {
            // A bare Forms view is wrapped in a ContentPage, so it goes through the same page
            // path.
            var p = new ContentPage {
                Content = view
            };
            VisualizeFormsPage (rr, p);
        }
    }

    class HostViewController : UIViewController
    {
        /// <summary>
        /// Hides the status bar while a visualized view is shown.
        /// </summary>
        public override bool PrefersStatusBarHidden ()
        {
            return true;
        }

        public override UIStatusBarStyle PreferredStatusBarStyle ()
        {
            return UIStatusBarStyle.Default;
        }
    }

    class BlankViewController : UIViewController
    {
        
    }

    class BlankPage : ContentPage
    {
        
    }
}
