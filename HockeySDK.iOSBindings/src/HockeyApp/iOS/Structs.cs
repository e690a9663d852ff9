using CoreLocation;
using UIKit;
using Foundation;
using ObjCRuntime;
using HockeyApp.iOS;
namespace HockeyApp.iOS {
}
