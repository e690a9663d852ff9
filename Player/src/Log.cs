/*
 * Keeps an in-memory stack of log entries and persists it in a MonkeyCache barrel under one key,
 * storing at most the 100 newest entries with a 30-day expiry. Report is the entry point. It loads
 * the stored log once, pushes the new entry, raises EntriesChanged, forwards the entry to metrics
 * and saves the whole log again. ClearLog resets the loaded flag, so the next LoadLog or Report
 * reads storage afresh.
 */
using System;
using System.Linq;
using System.Collections.Concurrent;
using System.Collections.Generic;

using MonkeyCache;
using MonkeyCache.FileStore;

using Xamarin.Forms;

using Upsight;


namespace Player
{

    public class Log
    {
        /// <summary>
        /// Comes from DependencyService and may be null, which is why Report calls it with ?.
        /// </summary>
        readonly IMetrics metrics;
        readonly IBarrel barrel;

        public event EventHandler EntriesChanged;

        /// <summary>
        /// Holds the newest entry on top. It is concurrent so that Report can push while LogPage
        /// reads.
        /// </summary>
        public readonly ConcurrentStack<LogEntry> Entries = new ConcurrentStack<LogEntry>();

        public Log ()
        {
            metrics = DependencyService.Get<IMetrics> ();
            // The application id must be set before Barrel.Current is read, because MonkeyCache
            // uses it to choose where it stores data.
            Barrel.ApplicationId = "com.xamarin.live";
            barrel = Barrel.Current;
        }

        const string logKey = "live_logs";

        /// <summary>
        /// Makes LoadLog read storage only once. ClearLog sets it back to false.
        /// </summary>
        bool loaded = false;

        public void LoadLog ()
        {
            if (loaded)
                return;
            try {
                // Clearing first stops a reload from stacking stored entries on top of entries
                // already held.
                Entries.Clear ();
                var entries = barrel.Get<LogEntry[]> (logKey);
                if (entries != null) {
                    // The stored array is newest-first, and PushRange pushes in order, so it is
                    // pushed oldest first and the newest ends on top, as TopEntry expects.
                    Entries.PushRange (entries.Reverse ().ToArray ());
                }
            } catch (Exception) {
            }
            loaded = true;
        }

        public void SaveLog ()
        {
            try {
                // Saves newest-first. With 150 entries, only the 100 latest by Time are written,
                // replacing the earlier value under logKey.
                var entries = Entries.OrderByDescending (x => x.Time).Take (100).ToArray ();
                barrel.Add (logKey, entries, TimeSpan.FromDays (30));
            } catch (Exception) {
            }
        }

        public void ClearLog ()
        {
            try {
                loaded = false;
                barrel.Empty (logKey);
            } catch (Exception) {
            }
        }


        public void Error (string title, string message, LogType type, LogDisplay display)
        {
            Report (LogLevel.Error, title, message, type, display);
        }

        public void Report (
            LogLevel level,
            string title, string message, LogType type, LogDisplay display)
        {
            // Loading first puts entries from earlier sessions under the new one. Without it,
            // SaveLog would overwrite storage with only this session's entries.
            LoadLog ();
            
            var entry = new LogEntry {
                Level = level,
                Type = type,
                Title = title,
                Message = message,
                Display = display
            };
            
            Entries.Push (entry);
            
            // Raised on the thread that called Report, so listeners must move any UI work to the
            // main thread themselves.
            EntriesChanged?.Invoke(this, EventArgs.Empty);
            
            metrics?.Track(level.ToString(), new Dictionary<string, string>{
                { "title", title }, { "message", message }, { "type", type.ToString() }});

            SaveLog();
        }

        public LogEntry TopEntry
        {
            get
            {
                LogEntry r;
                // On an empty stack TryPeek fails and r stays null, so callers get null.
                Entries.TryPeek (out r);
                return r;
            }
        }
    }

    public class LogEntry
    {
        /// <summary>
        /// Set when the entry is created. The newest-first ordering used when saving and displaying
        /// rests on it.
        /// </summary>
        public DateTimeOffset Time { get; set; } = DateTimeOffset.Now; 

        public LogLevel Level { get; set; }

        public LogType Type { get; set; }

        public LogDisplay Display { get; set; } = LogDisplay.PopUp | LogDisplay.HomeScreen;

        public string Title { get; set; } = "";

        public string Message { get; set; } = "";
        
        /// <summary>
        /// Computed from Time (short time pattern) and Title, so it is left out of the JSON the
        /// barrel stores.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public string TimeTitle => $"{Time.ToString("t")} {Title}";

        public override string ToString()
        {
            return $"[LogEntry: Time={Time}, Level={Level}, Title={Title}, Message={Message}]";
		}
    }
}
