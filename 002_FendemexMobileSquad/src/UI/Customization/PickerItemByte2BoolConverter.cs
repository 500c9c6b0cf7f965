/*
 * Converts a picker selection holding a byte into a bool for a one-way binding.
 */
using Fendemex.Mobile.Squad.UI.Common;
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Fendemex.Mobile.Squad.UI.Customization
{
    internal class PickerItemByte2BoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null && !(value is PickerItem<byte>))
            {
                throw new ArgumentException("Parameter 'value' must be of type PickerItem<byte>");
            }

            // Returns true when nothing is selected or the selected value is 0xFF; a value of 10,
            // for example, gives false, and a value of another type throws before this line.
            return value == null || ((PickerItem<byte>)value).Value == 0xFF;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
