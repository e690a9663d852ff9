/*
 * Turns a pairing status into the help text shown under it. The text depends on the device name,
 * on whether the app runs in a simulator, and on whether the stored code is the one already
 * paired.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Player.Converters
{
    public class StatusToInfoConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var status = (PairingStatus)value;
            switch (status)
            {
                case PairingStatus.Paired:
                    // The simulator text leaves out both the device target and the shake hint.
                    if (Utils.IsSimulator)
                        return $"Start your app from Visual Studio using Live Run.";
                    return $"Start your app from Visual Studio\non target '{Utils.DeviceName} Player'.\n\nShake device at any time to leave visualized app.";
                case PairingStatus.Pairing:
                    // When the settings report the current code as already paired, the text tells
                    // the user to start the app rather than to wait.
                    if (Settings.PairedToCurrentCode)
                        return $"You can now open Visual Studio and start your app\non target '{Utils.DeviceName} Player'.";
                    return "Hang tight, pairing wont take long.";
                case PairingStatus.Error:
                    return "Is this device connected to the internet? Check the about section for troubleshooting tips.";
                default:
                    return string.Empty;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
