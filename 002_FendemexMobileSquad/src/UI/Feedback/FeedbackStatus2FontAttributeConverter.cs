/*
 * Maps a FeedbackStatus to a font weight for display: Delivered and Timeout render bold, and every
 * other status renders normal.
 */
using System;
using System.Globalization;
using Fendemex.Mobile.Squad.BusinessLogic.Feedback;
using Xamarin.Forms;

namespace Fendemex.Mobile.Squad.UI.Feedback
{
    class FeedbackStatus2FontAttributeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Unlike the title converter, null is not passed through. A null or non-FeedbackStatus
            // value yields a null nullable and throws.
            var status = value as FeedbackStatus?;
            if (status == null)
                throw new ArgumentException("value must be of type FeedbackStatus");

            return (status.Value == FeedbackStatus.Delivered || status.Value == FeedbackStatus.Timeout) ? FontAttributes.Bold : FontAttributes.None;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
