/*
 * Supplies the Upsight runtime with what it needs on iOS. That covers facade DLLs from the app
 * bundle, real and interpreted assemblies grouped as platform assemblies and named packages,
 * main-thread dispatch, and read access to assembly files. The assemblies are captured in fields
 * when an instance is created and returned by the properties. A small NavigationPage subclass
 * applies the app's bar colors.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;

using UIKit;
using Foundation;

using Upsight;

using Player.Pages;

namespace Player
{
    public class Platform : IUpsightPlatform
    {
        readonly FacadeRef[] facades;

        public static Platform Shared { get; set; }

        /// <summary>
        /// Uses non-short-circuit | so both the front and rear cameras are queried. The result is
        /// true if either exists.
        /// </summary>
        public static bool IsCameraAvailable => 
            UIImagePickerController.IsCameraDeviceAvailable(UIImagePickerControllerCameraDevice.Front) | 
            UIImagePickerController.IsCameraDeviceAvailable(UIImagePickerControllerCameraDevice.Rear);

        public Platform ()
        {
            // Tries the capitalized folder name first, then lower case. If neither exists,
            // Directory.GetFiles throws and construction fails.
            var facadesPath = Path.Combine (NSBundle.MainBundle.ResourcePath, "Facades");
            if (!Directory.Exists (facadesPath)) {
                facadesPath = Path.Combine (NSBundle.MainBundle.ResourcePath, "facades");
            }
            // Turns each *.dll in that folder into a FacadeRef. The array is built once here and
            // returned as is by FacadeAssemblyRefs.
            facades = Directory.GetFiles (facadesPath, "*.dll").Select (FacadeRef.NewFacadeInterpretedPath).ToArray();
        }
        
        #region Upsight.IUpsightPlatform implementation

        public bool IdeFeaturesEnabled => false;
        public string AndroidResourceDesignerTemplate => "";

        /// <summary>
        /// Assembly names of analytics, crash-reporting, distribution and push SDKs, handed to
        /// Upsight through this property.
        /// </summary>
        public string[] DontExecuteAssemblyNames { get; } = new[] { "HockeySDK", "HockeySDK.AndroidBindings",
		    "HockeySDK.iOSBindings", "Microsoft.AppCenter", "Microsoft.AppCenter.Analytics", "Microsoft.AppCenter.Analytics.Android.Bindings",
		    "Microsoft.AppCenter.Analytics.iOS.Bindings", "Microsoft.AppCenter.Crashes", "Microsoft.AppCenter.Crashes.Android.Bindings",
		    "Microsoft.AppCenter.Crashes.iOS.Bindings", "Microsoft.AppCenter.Distribute", "Microsoft.AppCenter.Distribute.Android.Bindings",
		    "Microsoft.AppCenter.Distribute.iOS.Bindings", "Microsoft.AppCenter.Push", "Microsoft.AppCenter.Push.Android.Bindings",
		    "Microsoft.AppCenter.Push.iOS.Bindings", "Microsoft.Azure.Mobile", "Microsoft.Azure.Mobile.Analytics",
		    "Microsoft.Azure.Mobile.Analytics.Android.Bindings", "Microsoft.Azure.Mobile.Analytics.iOS.Bindings",
		    "Microsoft.Azure.Mobile.Crashes", "Microsoft.Azure.Mobile.Crashes.Android.Bindings", "Microsoft.Azure.Mobile.Crashes.iOS.Bindings",
		    "Microsoft.Azure.Mobile.Distribute", "Microsoft.Azure.Mobile.Distribute.Android.Bindings",
		    "Microsoft.Azure.Mobile.Distribute.iOS.Bindings", "Microsoft.Azure.Mobile.Push", "Microsoft.Azure.Mobile.Push.Android.Bindings",
		    "Microsoft.Azure.Mobile.Push.iOS.Bindings", "Mindscape.Raygun4Net", "Mindscape.Raygun4Net4", "Mindscape.Raygun4Net.Xamarin.Android",
		    "Mindscape.Raygun4Net.Xamarin.iOS", "Mindscape.Raygun4Net.Xamarin.iOS.Unified"};

        /// <summary>
        /// Field initializers run before the constructor body. The typeof forms take the assembly
        /// of a known type, while Assembly.Load by name throws if that assembly is not in the app,
        /// which fails construction.
        /// </summary>
        readonly Assembly xformsc = typeof(global::Xamarin.Forms.Application).Assembly;
        readonly Assembly xformsp = Assembly.Load("Xamarin.Forms.Platform");
        readonly Assembly xformsx = typeof(global::Xamarin.Forms.Xaml.Extensions).Assembly;
        readonly Assembly xformsm = typeof(global::Xamarin.Forms.Maps.Map).Assembly;
        readonly Assembly sqliterawBattsGreen = typeof(global::SQLitePCL.Batteries).Assembly;
        readonly Assembly sqliterawBattsV2 = typeof(global::SQLitePCL.Batteries_V2).Assembly;
        readonly Assembly sqliterawCore = typeof (global::SQLitePCL.sqlite3).Assembly;

        readonly Assembly ios = typeof(global::UIKit.UIView).Assembly;
        /// <summary>
        /// The interpreted UIKit assembly is the only one reported in BoundAssemblies.
        /// </summary>
        readonly Assembly iosi = typeof(InterpretedUIKit.UIView).Assembly;
        readonly Assembly xformspi = Assembly.Load("Xamarin.Forms.Platform.iOS");
        readonly Assembly xformsmi = Assembly.Load("Xamarin.Forms.Maps.iOS");
        readonly Assembly sqliterawProviderSql3 = Assembly.Load("SQLitePCLRaw.provider.sqlite3");
        readonly Assembly xamNUnit = typeof (global::MonoTouch.NUnit.UI.TouchRunner).Assembly;
        readonly Assembly mtDialog = typeof (global::MonoTouch.Dialog.RootElement).Assembly;

        public Assembly[] BoundAssemblies {
            get { return new [] { iosi }; }
        }

        public FacadeRef[] FacadeAssemblyRefs {
            get { return facades; }
        }

        public Assembly[] PlatformAssemblies {
            get { return new [] { ios, xamNUnit, mtDialog }; }
        }

        /// <summary>
        /// Pairs each package name with its assemblies, and one assembly can sit under several
        /// packages. For example, the maps assemblies appear under both Xamarin.Forms and
        /// Xamarin.Forms.Maps, and sqliterawCore under both SQLite packages.
        /// </summary>
        public Tuple<string, Assembly[]>[] PlatformPackages {
            get {
                return new[] {
                    Tuple.Create ("Xamarin.Forms", new [] { xformsx, xformsc, xformsp, xformspi, xformsm, xformsmi }),
                    Tuple.Create ("Xamarin.Forms.Maps", new [] { xformsm, xformsmi }),
                    Tuple.Create ("SQLitePCLRaw.core", new [] { sqliterawCore }),
                    Tuple.Create ("SQLitePCLRaw.bundle_green", new [] { sqliterawBattsGreen, sqliterawBattsV2, sqliterawProviderSql3, sqliterawCore }),
                };
            }
        }

        /// <summary>
        /// Hands the action to UIKit's main-thread dispatch.
        /// </summary>
        public void InvokeOnMainThread(Action action)
        {
            UIApplication.SharedApplication.InvokeOnMainThread(action);
        }

        public string GetAssemblyLocation(Assembly value)
        {
            return value.Location;
        }

        /// <summary>
        /// Opens the assembly file read-only while still letting others read it. The caller owns
        /// the returned stream and must dispose it.
        /// </summary>
        public Stream OpenAssemblyStream(Assembly value)
        {
            var path = value.Location;
            return new FileStream (path, FileMode.Open, FileAccess.Read, FileShare.Read);
        }

        public Task<Stream> OpenTemplateAssetAsync(string value)
        {
            // Templates are not offered on this platform, so every call throws.
            throw new NotSupportedException("Templates are not supported.");
        }
        #endregion
    }

    public class PlayerNavigationPage : Xamarin.Forms.NavigationPage
    {

        public PlayerNavigationPage(Xamarin.Forms.Page root) : base (root)
        {
            Init();
        }

        public PlayerNavigationPage() : base()
        {
            Init();
        }

        /// <summary>
        /// Both constructors call this, so the bar colors are set whether or not a root page is
        /// given.
        /// </summary>
        private void Init()
        {
            BarBackgroundColor = App.Primary;
            BarTextColor = Xamarin.Forms.Color.White;
        }
    }
}
