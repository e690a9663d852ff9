using Foundation;
using UIKit;
using ObjCRuntime;

namespace HockeyApp.iOS
{
	// @protocol BITAuthenticatorDelegate <NSObject>
	[Model]
	[Protocol]
	[BaseType(typeof(NSObject))]
	public partial interface BITAuthenticatorDelegate {
		// @optional -(void)authenticator:(BITAuthenticator *)authenticator willShowAuthenticationController:(UIViewController *)viewController;
		[Export ("authenticator:willShowAuthenticationController:")]
		void WillShowAuthenticationController (BITAuthenticator authenticator, UIViewController viewController);
	}
}
