/*
 * Declares a Xamarin binding for an Objective-C feedback-manager delegate protocol, mapping each
 * C# method to its selector through Export. Because the protocol inherits the
 * compose-view-controller delegate, an implementer also receives that protocol's finish callbacks.
 * DefaultValue gives the result generated wrappers return when no handler is supplied: automatic
 * fetching stays on and no new thread is forced.
 */
using System;
using Foundation;
using ObjCRuntime;
using UIKit;
using CoreLocation;

namespace HockeyApp.iOS {
    // @protocol BITFeedbackManagerDelegate <BITFeedbackComposeViewControllerDelegate>
    [Protocol]
    [BaseType (typeof (NSObject), Name="BITFeedbackManagerDelegate")]
    interface BITFeedbackManagerDelegate : BITFeedbackComposeViewControllerDelegate {
        // @optional -(void)feedbackManagerDidReceiveNewFeedback:(BITFeedbackManager *)feedbackManager;
        [Export ("feedbackManagerDidReceiveNewFeedback:"), EventArgs ("BITFeedbackManager")]
        void DidReceiveNewFeedback (BITFeedbackManager feedbackManager);

        // @optional -(BOOL)allowAutomaticFetchingForNewFeedbackForManager:(BITFeedbackManager *)feedbackManager;
        [DefaultValue (true)]
        [Export ("allowAutomaticFetchingForNewFeedbackForManager:")]
        bool AllowAutomaticFetching (BITFeedbackManager feedbackManager);

        // @optional - (NSArray *)preparedItemsForFeedbackManager:(BITFeedbackManager *)feedbackManager;
        [Export ("preparedItemsForFeedbackManager:")]
        NSArray PreparedItemsForFeedbackManager (BITFeedbackManager feedbackManager);

        // @optional - (BOOL)forceNewFeedbackThreadForFeedbackManager:(BITFeedbackManager *)feedbackManager;
        [DefaultValue (false)]
        [Export ("forceNewFeedbackThreadForFeedbackManager:")]
		bool ForceNewFeedbackThreadForFeedbackManager (BITFeedbackManager feedbackManager);
    }

    /// <summary>
    /// Empty marker interface that the binding generator fills with the protocol's members, so APIs
    /// can accept any object adopting the protocol rather than only subclasses.
    /// </summary>
    interface IBITFeedbackManagerDelegate { }
}
