using ObjCRuntime;
using Foundation;
using UIKit;

namespace HockeyApp.iOS {
}
