using System;
using ObjCRuntime;
using Foundation;
using UIKit;
using AudioUnit;

namespace HockeyApp.iOS
{
	// @interface BITCrashAttachment : BITHockeyAttachment
	[BaseType (typeof(BITHockeyAttachment))]
	interface BITCrashAttachment
	{
		// -(instancetype)initWithFilename:(NSString *)filename crashAttachmentData:(NSData *)crashAttachmentData contentType:(NSString *)contentType;
		[Export ("initWithFilename:crashAttachmentData:contentType:")]
		unsafe IntPtr Constructor (string filename, NSData crashAttachmentData, string contentType);
	}
}
