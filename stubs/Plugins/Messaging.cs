// Stand-in for the Messaging plugin: an email is written to standard output with its
// attachments.
using System;
using System.Collections.Generic;
using System.Linq;
using Foundation;

namespace Plugin.Messaging
{
	public interface IEmailMessage
	{
		string Subject { get; }
		string Message { get; }
		IReadOnlyList<NSUrl> Attachments { get; }
	}

	public interface IEmailTask
	{
		bool CanSendEmailAttachments { get; }
		void SendEmail (IEmailMessage email);
	}

	public interface IMessaging
	{
		IEmailTask EmailMessenger { get; }
	}

	public static class CrossMessaging
	{
		public static IMessaging Current { get; } = new DeviceMessaging ();

		class DeviceMessaging : IMessaging, IEmailTask
		{
			public IEmailTask EmailMessenger => this;

			/// <summary>
			/// Fixed true here; the plugin asks the device whether it can send mail.
			/// </summary>
			public bool CanSendEmailAttachments => true;

			public void SendEmail (IEmailMessage email)
			{
				// Only prints the email; the plugin opens the device's mail composer.
				Console.WriteLine ("[screen] email: {0} | {1} | {2}", email.Subject, email.Message, string.Join (", ", email.Attachments.Select (a => a.Path)));
			}
		}
	}

	public class EmailMessageBuilder
	{
		readonly Email message = new Email ();

		public EmailMessageBuilder Subject (string subject)
		{
			message.Subject = subject;
			return this;
		}

		public EmailMessageBuilder Body (string body)
		{
			message.Message = body;
			return this;
		}

		public EmailMessageBuilder WithAttachment (NSUrl file)
		{
			message.Files.Add (file);
			return this;
		}

		public IEmailMessage Build () => message;

		class Email : IEmailMessage
		{
			public readonly List<NSUrl> Files = new List<NSUrl> ();
			public string Subject { get; set; }
			public string Message { get; set; }
			public IReadOnlyList<NSUrl> Attachments => Files;
		}
	}
}
