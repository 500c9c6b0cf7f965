/*
 * Converts DateTime values from UTC to local time for display and back to UTC on the way out; any
 * other value, null included, throws.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Fendemex.Mobile.Squad.UI.Converters
{
    internal class Utc2LocalTimeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if(!(value is DateTime))
                throw new ArgumentException("value must be of type DateTime");
            
            // ToLocalTime leaves a value whose Kind is Local unchanged and treats an Unspecified
            // one as UTC.
            return ((DateTime) value).ToLocalTime();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if(!(value is DateTime))
                throw new ArgumentException("value must be of type DateTime");
            
            return ((DateTime) value).ToUniversalTime();
        }
    }
}
