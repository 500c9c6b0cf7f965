/*
 * A binding converter that negates a bool in both directions, since negation undoes itself.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Fendemex.Mobile.Squad.UI.Converters
{
    internal class InvertConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Any other value, null included, throws ArgumentException.
            if (!(value is bool))
                throw new ArgumentException("Parameter 'value' must be of type bool");
            
            return !(bool) value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Convert(value, targetType, parameter, culture);
        }
    }
}
