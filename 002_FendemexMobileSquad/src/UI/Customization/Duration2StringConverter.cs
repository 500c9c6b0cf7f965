/*
 * Turns a byte count of seconds into display text for a one-way binding.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Fendemex.Mobile.Squad.UI.Customization
{
    internal class Duration2StringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is byte))
            {
                throw new ArgumentException("value must be of type Byte");
            }

            // 0xFF is shown as a localized text instead of a number, and any other value, such as
            // 30, becomes "30 s"; a boxed int throws, because only byte passes the check above.
            var durationInSeconds = (byte)value;
            return (durationInSeconds != 0xFF)
                ? $"{value} s"
                : Locale.Instance.customization_melodydefinition_duration_endless;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
