/*
 * Shows the newest 100 entries of a Log in a list, or a no-logs label when there are none, and
 * refreshes whenever the log raises EntriesChanged. Assigning Log wires up the event and loads
 * stored entries. The export toolbar button hands the log to LogsViewModel.
 */
using System;
using System.Linq;
using Plugin.Messaging;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Player
{
    public partial class LogPage : ContentPage
    {
        Log log;
        LogsViewModel viewModel;

        public Log Log
        {
            get
            {
                return log;
            }
            set
            {
                // Unsubscribing the old log stops a replaced log from still refreshing this page.
                if (log != null)
                {
                    log.EntriesChanged -= Log_EntriesChanged;
                }
                log = value;
                if (log != null)
                {
                    log.EntriesChanged += Log_EntriesChanged;
                }
                log?.LoadLog();
                RefreshEntries();
            }
        }

        public LogPage()
        {
            NavigationPage.SetBackButtonTitle(this, "Back");

            InitializeComponent();

            viewModel = new LogsViewModel(this);
            BindingContext = viewModel;

            // Both stay hidden until a Log is assigned and RefreshEntries shows one of them.
            LabelNoLogs.IsVisible = false;
            EntryList.IsVisible = false;

            // Export sends the log as an email attachment, so the toolbar is emptied where
            // attachments can't be sent.
            if (!CrossMessaging.Current.EmailMessenger.CanSendEmailAttachments)
            {
                this.ToolbarItems.Clear();
            }
        }

        void HandleExport_Clicked (object sender, System.EventArgs e)
        {
            viewModel.ExportLog(log);
        }

        void RefreshEntries()
        {
            // EntriesChanged can fire on whatever thread called Report, so the list and labels are
            // updated on the main thread.
            Device.BeginInvokeOnMainThread(() => {
                if (log == null)
                    return;

                var entries = log.Entries.OrderByDescending (x => x.Time).Take (100).ToList ();
                EntryList.ItemsSource = entries;
                LabelNoLogs.IsVisible = entries.Count == 0;
                EntryList.IsVisible = entries.Count > 0;
            });
        }

        void Log_EntriesChanged (object sender, System.EventArgs e)
        {
            RefreshEntries ();
        }
    }
}
