/*
 * Binds two Objective-C feedback UI types: a list view controller that serves as its own table
 * data source and delegate and as a QuickLook preview data source, and the delegate protocol a
 * compose view controller calls when it finishes.
 */
using System;
using Foundation;
using ObjCRuntime;
using UIKit;
using CoreLocation;
using QuickLook;

namespace HockeyApp.iOS {
    /// <summary>
    /// Exposes the table and preview callbacks so UIKit and QuickLook can query this controller for
    /// cells, row counts and preview items.
    /// </summary>
    [BaseType (typeof(BITHockeyBaseViewController))]
    interface BITFeedbackListViewController : UITableViewDataSource, UITableViewDelegate, QLPreviewControllerDataSource, UIActionSheetDelegate, UIAlertViewDelegate, UIScrollViewDelegate {
        [Export ("tableView:cellForRowAtIndexPath:")]
        UITableViewCell GetCell (UITableView tableView, NSIndexPath indexPath);

        // @required -(NSInteger)previewControllerNumberOfPreviewItemsInPreviewController:
        [Introduced(PlatformName.iOS, 4,0), Export ("numberOfPreviewItemsInPreviewController:")]
        nint PreviewItemCount (QLPreviewController controller);

        // @required - (id <QLPreviewItem>)previewController:(QLPreviewController *)previewController previewItemAtIndex:(NSInteger)idx;
        [Introduced(PlatformName.iOS, 4,0), Export ("previewController:previewItemAtIndex:")]
        IQLPreviewItem GetPreviewItem (QLPreviewController controller, nint index);

        /// <summary>
        /// Section and row counts use nint to match NSInteger's native width on 32-bit and 64-bit
        /// devices.
        /// </summary>
        [Export ("tableView:numberOfRowsInSection:")]
        nint RowsInSection (UITableView tableView, nint section);
    }

    // @model @protocol BITFeedbackComposeViewControllerDelegate <NSObject>
    [Model, Protocol]
    [BaseType (typeof (NSObject))]
    interface BITFeedbackComposeViewControllerDelegate {
        /// <summary>
        /// Model makes the generator emit an overridable base class; neither member is marked
        /// Abstract, so a subclass may implement either callback alone.
        /// </summary>
        [Export ("feedbackComposeViewControllerDidFinish:")]
        void DidFinish (BITFeedbackComposeViewController viewController);

        [Export ("feedbackComposeViewController:didFinishWithResult:")]
        void DidFinishWithResult (BITFeedbackComposeViewController viewController, BITFeedbackComposeResult result);
    }

    /// <summary>
    /// Same marker-interface pattern, letting parameters typed on the protocol take any adopting
    /// object.
    /// </summary>
    interface IBITFeedbackComposeViewControllerDelegate { }
}
