/*
 * Writes the newest 100 log entries, one ToString line each, to a timestamped text file in the
 * documents folder, then opens an email with that file attached. Any exception along the way is
 * shown in an alert instead.
 */
using System;
using Xamarin.Forms;
using System.Linq;
using System.IO;
using Foundation;
using Plugin.Messaging;

namespace Player
{
    public class LogsViewModel : ViewModelBase
    {

        public LogsViewModel(Page page) : base(page)
        {
            Title = "Logs";
            Metrics?.PageView("Page-Logs");
        }

        public void ExportLog(Log log)
        {
            try
            {
                var docsPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
                // The timestamp is a two-digit year, month and day, then 24-hour time to the
                // second, so exports made in different seconds get different file names.
                var name = string.Format("XLP_Logs_{0}.txt", DateTime.Now.ToString("yy-MM-dd_HH-mm-ss"));
                var localFilePath = Path.Combine(docsPath, name);
                var logEntriesString = new System.Text.StringBuilder();
                var entries = log.Entries.OrderByDescending(x => x.Time).Take(100).ToList();
                foreach (var entry in entries)
                {
                    logEntriesString.AppendLine(entry.ToString());
                }

                File.WriteAllText(localFilePath, logEntriesString.ToString());
                // false marks the path as a file rather than a directory for the attachment URL.
                var url = new NSUrl(localFilePath, false);
                var emailMessage = new EmailMessageBuilder()
                    .Subject("Xamarin Live Player Logs")
                    .Body("See attached logs.")
                    .WithAttachment(url)
                    .Build();

                CrossMessaging.Current.EmailMessenger.SendEmail(emailMessage);
            }
            catch (Exception ex)
            {
                // Covers failures in writing the file and in building or sending the email.
                Xamarin.Forms.Application.Current.MainPage.DisplayAlert(
                    "Unable to attach logs",
                    string.Format("Something has gone wrong when trying to save the logs to disk: {0}", ex.Message),
                    "OK");
            }
        }

    }
}
