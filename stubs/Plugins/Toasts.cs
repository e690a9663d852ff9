// Stand-in for the Toasts plugin: a notification is written to standard output.
using System;
using System.Threading.Tasks;

namespace Plugin.Toasts
{
	public interface INotificationOptions
	{
		string Title { get; }
		string Description { get; }
	}

	public class NotificationOptions : INotificationOptions
	{
		public string Title { get; set; }
		public string Description { get; set; }
		public bool ClearFromHistory { get; set; }
	}

	public enum NotificationAction
	{
		Timeout,
		Clicked,
		Dismissed,
	}

	public interface INotificationResult
	{
		NotificationAction Action { get; }
	}

	public interface IToastNotificator
	{
		Task<INotificationResult> Notify (INotificationOptions options);
	}

	public class ToastNotification : IToastNotificator
	{
		public static void Init ()
		{
		}

		public Task<INotificationResult> Notify (INotificationOptions options)
		{
			// Only prints; the plugin shows a notification. The result is always Timeout here, not
			// the user's action.
			Console.WriteLine ("[screen] toast: {0} | {1}", options.Title, options.Description);
			return Task.FromResult<INotificationResult> (new Result ());
		}

		class Result : INotificationResult
		{
			public NotificationAction Action => NotificationAction.Timeout;
		}
	}
}
