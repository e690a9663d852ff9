/*
 * Picks the phrase placed before the target's name. The variant depends on the status, on whether
 * the current code is already paired, and on two app-wide flags: one for an earlier pairing
 * attempt and one for an earlier connection.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Player.Converters
{
    public class StatusToTextConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var status = (PairingStatus)value;
            switch (status)
            {
                case PairingStatus.Paired:
                    if (Settings.PairedToCurrentCode)
                        return "Connected to";
                    return "Paired with";
                case PairingStatus.Pairing:
                    if (Settings.PairedToCurrentCode)
                        return $"Waiting for";
                    if (App.TriedPairingOnce)
                        return "Retrying pairing with";
                    return "Pairing with";
                case PairingStatus.Error:
                    // With the current code already paired, an error is worded as a connection
                    // problem, split by whether a connection ever succeeded; otherwise it is
                    // worded as a pairing failure.
                    if (Settings.PairedToCurrentCode)
                    {
                        if (App.WasConnected)
                            return $"Lost connection to";
                        return $"Unable to connect to";
                    }

                    return "Couldn't pair with";
                default:
                    return "Pair with";
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
