/*
 * Turns a bound FeedbackItemDto into a display title: the localized protocol_feedback text, a
 * space, then the item's Id. Conversion runs one way only.
 */
using System;
using System.Globalization;
using Fendemex.Mobile.Squad.BusinessLogic.Feedback;
using Xamarin.Forms;

namespace Fendemex.Mobile.Squad.UI.Feedback
{
    class FeedbackItemDto2TitleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null passes through as null, so an unset binding shows nothing; any other non-DTO
            // value throws.
            if (value == null) return null;

            var item = value as FeedbackItemDto;
            if (item == null)
                throw new ArgumentException("value must be of type FeedbackItemDto");

            return $"{Locale.Instance.protocol_feedback} {item.Id}";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
