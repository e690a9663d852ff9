using System;
using System.Collections.Generic;
using System.Linq;

using Upsight;

using MvvmHelpers;

using Plugin.Settings.Abstractions;

namespace Player
{
    public class Settings : BaseViewModel, IKeyValueStorage
    {
        #region Static Singleton instance

        static Settings settings;
        /// <summary>
        /// Lazily created shared instance, used so static setters can raise property changed.
        /// </summary>
        public static Settings Current => settings ?? (settings = new Settings()); 

        static ISettings AppSettings => Plugin.Settings.CrossSettings.Current;

        #endregion

        #region Static Getters/Setters

        public static string AppUuid
        {
            get
            {
                // The first read generates and stores a new UUID, so later reads return the same
                // value.
                if (AppSettings.Contains ("UUID"))
                    return AppSettings.GetValueOrDefault ("UUID", "");
                var v = Guid.NewGuid ().ToString ();
                AppSettings.AddOrUpdateValue ("UUID", v);
                return v;
            }
        }

        public static bool GeneratedOrScannedCode
        {
            get
            {
                // True once SecretCode has been stored, including by the SecretCode getter
                // generating one.
                return AppSettings.Contains("SecretCode");
            }
        }

        public static bool PairedToCurrentCode
        {
            get
            {
                // Reading SecretCode here can itself store a new code when none exists.
                return GeneratedOrScannedCode && (LastConnectedCode == SecretCode);
            }
        }

        /// <summary>
        /// Gets or sets the last connected code.
        /// </summary>
        /// <value>The last connected code.</value>
        public static string LastConnectedCode
        {
            get
            {
                return AppSettings.GetValueOrDefault("LastConnectedCode", string.Empty);
            }
            set
            {
                // if value has changed, raise property changed event
                if (AppSettings.AddOrUpdateValue("LastConnectedCode", value))
                {
                    // PairedToCurrentCode depends on this value, so listeners are notified only
                    // when the stored value actually changed.
                    Current.OnPropertyChanged("PairedToCurrentCode");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is first run.
        /// </summary>
        /// <value><c>true</c> if this instance is first run; otherwise, <c>false</c>.</value>
        public static bool FirstRun
        {
            get
            {
                // The key is "FirstRun2", not "FirstRun"; an older "FirstRun" value is never read.
                return AppSettings.GetValueOrDefault<bool>("FirstRun2", true);
            }
            set
            {
                AppSettings.AddOrUpdateValue("FirstRun2", value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is in the first-run wizard.
        /// </summary>
        /// <value><c>true</c> if this instance is in the first-run wizard; otherwise, <c>false</c>.</value>
        public static bool InFirstRunWizard
        {
            get
            {
                return AppSettings.GetValueOrDefault<bool>("InFirstRunWizard", false);
            }
            set
            {
                AppSettings.AddOrUpdateValue("InFirstRunWizard", value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance should pop up to the player screen on compile errors.
        /// </summary>
        /// <value><c>true</c> if pop up compile errors; otherwise, <c>false</c>.</value>
        public static bool PopUpCompileErrors
        {
            get
            {
                return AppSettings.GetValueOrDefault<bool>("PopUpCompileErrors", false);
            }
            set
            {
                AppSettings.AddOrUpdateValue("PopUpCompileErrors", value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance should use dark theme.
        /// </summary>
        /// <value><c>true</c> if dark theme is used; otherwise, <c>false</c>.</value>
        public static bool UseDarkTheme
        {
            get
            {
                return AppSettings.GetValueOrDefault<bool>("UseDarkTheme", false);
            }
            set
            {
                AppSettings.AddOrUpdateValue("UseDarkTheme", value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance should pop up to the player screen on runtime errors.
        /// </summary>
        /// <value><c>true</c> if pop up runtime errors; otherwise, <c>false</c>.</value>
        public static bool PopUpRuntimeErrors
        {
            get
            {
                return AppSettings.GetValueOrDefault<bool>("PopUpRuntimeErrors", true);
            }
            set
            {
                AppSettings.AddOrUpdateValue("PopUpRuntimeErrors", value);
            }
        }

        /// <summary>
        /// Gets or sets the secret code.
        /// </summary>
        /// <value>The secret code.</value>
        public static string SecretCode
        {
            get
            {
                // Like AppUuid, the first read creates and persists a code, so it is never empty
                // unless an empty value is set.
                if (AppSettings.Contains ("SecretCode"))
                    return AppSettings.GetValueOrDefault ("SecretCode", "");
                var v = Mono.Debuggee.Soft.SecretCode.New ();
                AppSettings.AddOrUpdateValue ("SecretCode", v);
                return v;
            }
            set
            {
                AppSettings.AddOrUpdateValue("SecretCode", value);
            }
        }

        #endregion

        #region IKeyValueStorage implementation

        public int GetInt (string k, int v)
        {
            return AppSettings.GetValueOrDefault (k, v);
        }

        public void SetInt (string k, int v)
        {
            AppSettings.AddOrUpdateValue (k, v);
        }

        public string GetString (string k, string v)
        {
            return AppSettings.GetValueOrDefault (k, v);
        }

        public void SetString (string k, string v)
        {
            AppSettings.AddOrUpdateValue (k, v);
        }

        /// <summary>
        /// A missing key yields the default v.
        /// </summary>
        public string[] GetStringArray (string k, string[] v)
        {
            if (!AppSettings.Contains (k))
                return v;
            var s = AppSettings.GetValueOrDefault (k, "");
            // Entries are joined by the unit separator character, so a value containing it splits
            // into extra entries.
            return s.Split (new[] { '\u001F' }, StringSplitOptions.None);
        }

        public void SetStringArray (string k, string[] v)
        {
            // An empty array is stored as an empty string and reads back as one empty element.
            var s = String.Join ("\u001F", v);
            AppSettings.AddOrUpdateValue (k, s);
        }

        #endregion
    }
}
