/*
 * Maps a pairing status to a status icon for one-way bindings. Each image is loaded from its file
 * the first time that status is shown, then reused from a field of this converter instance.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Player.Converters
{
    public class StatusToImageConverter : IValueConverter
    {
        ImageSource pairing = null;
        ImageSource error = null;
        ImageSource paired = null;
        ImageSource neverPaired = null;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Unboxing needs the bound value to be a PairingStatus; a value of any other type
            // throws here.
            var status = (PairingStatus)value;
            switch (status)
            {
                case PairingStatus.Paired:
                    return paired ?? (paired = ImageSource.FromFile("status_paired.png"));
                case PairingStatus.Pairing:
                    return pairing ?? (pairing = ImageSource.FromFile("status_pairing.png"));
                case PairingStatus.Error:
                    return error ?? (error = ImageSource.FromFile("status_pairing_error.png"));
                default:
                    // Covers NeverPaired and any other status value.
                    return neverPaired ?? (neverPaired = ImageSource.FromFile("status_never_paired.png"));
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
