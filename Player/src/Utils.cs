/*
 * Static helpers for the player. They read device facts from the iOS runtime, raise a WiFi warning
 * at most once per 30 seconds, delete earlier deployments and log any failure, and check that a
 * local IP address can be found.
 */
using ObjCRuntime;
using Plugin.Connectivity;
using System;
using System.Linq;
using System.Threading.Tasks;
using UIKit;
using Xamarin.Forms;

namespace Player
{
    public static class Utils
    {
        public static bool IsSimulator => Runtime.Arch != Arch.DEVICE;

        /// <summary>
        /// Starts a minute in the past, so the first check already passes the 30-second gap.
        /// </summary>
        private static DateTime wifiToast = DateTime.Now.AddMinutes(-1);

        public static string DeviceName => UIDevice.CurrentDevice.Name;

        public static void CheckForWiFi()
        {
            if (IsSimulator)
                return;
            if (Settings.FirstRun)
                return;
            // The time is recorded before the WiFi test, so even a check that finds WiFi holds off
            // the next one for 30 seconds. For example, checks at 0 s and 20 s run the test only
            // once.
            if (DateTime.Now - wifiToast > TimeSpan.FromSeconds(30))
            {
                wifiToast = DateTime.Now;
                if (CrossConnectivity.Current.ConnectionTypes.Contains(Plugin.Connectivity.Abstractions.ConnectionType.WiFi))
                    return;
                Device.BeginInvokeOnMainThread(() =>
                {
                    Visualizer.Shared.AlertError("No WiFi Connection", "No WiFi connection detected, please ensure device is connected to the same network as Visual Studio.", LogType.Information, LogDisplay.PopUp);
                });
            }
        }

        public static async Task<bool> DeleteExternalFilesAsync(Log log)
        {
            try
            {
                // Waits for the deletion; any failure is logged without a popup and reported as
                // false.
                await Upsight.ExternalBuildController.DeleteExternalFilesAsync();
            }
            catch (Exception exc)
            {
                log.Error("Failed to delete old deployments", exc.ToString(), LogType.Information, LogDisplay.None);
                return false;
            }

            return true;
        }

        public static void DeleteExternalFiles(Log log)
        {
            // Fire-and-forget form: it returns at once, and a failed deletion is only logged from
            // the continuation.
            Upsight.ExternalBuildController.DeleteExternalFilesAsync().ContinueWith(t =>
            {
                if (t.IsFaulted)
                    log.Error("Failed to delete old deployments", t.Exception.ToString(), LogType.Information, LogDisplay.None);
            });
        }

        public static async Task CheckIPAddress(bool toast = false)
        {
            try
            {
                var ip = ConnectionController.TryGetLocalIP();
                if (ip != null)
                    return;
            }
            catch
            {

            }

            // With toast true the visualizer raises its popup alert. Otherwise the main page shows
            // a modal alert, and this task waits until the alert is dismissed.
            if (toast)
                Visualizer.Shared.AlertError("No IP Detected", "Unable to detect IP Address. Please check connection and verify IP is valid in settings before attempting to connect.", LogType.Information, LogDisplay.PopUp);
            else
                await Xamarin.Forms.Application.Current.MainPage.DisplayAlert("No IP Detected", "Unable to detect IP Address. Please check connection and verify IP is valid in settings before attempting to connect.", "OK");
        }
    }
}
