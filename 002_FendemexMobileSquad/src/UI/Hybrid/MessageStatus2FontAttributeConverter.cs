using System;
using System.Globalization;
using Fendemex.Mobile.Squad.BusinessLogic.Hybrid;
using Xamarin.Forms;

namespace Fendemex.Mobile.Squad.UI.Hybrid
{
  /// <summary>
  /// Converts a <see cref="MessageStatus"/> to a <see cref="FontAttributes"/> enum.
  /// </summary>
  /// <seealso cref="Xamarin.Forms.IValueConverter" />
  class MessageStatus2FontAttributeConverter : IValueConverter
  {
    /// <summary>
    /// Converts the specified value.
    /// </summary>
    /// <param name="value">The value produced by the binding source.</param>
    /// <param name="targetType">The type to which to convert the value.</param>
    /// <param name="parameter">A parameter to use in the converter logic.</param>
    /// <param name="culture">The culture to use in the converter.</param>
    /// <returns>
    /// A converted value. If the method returns null, the valid null value is used.
    /// </returns>
    /// <inheritdoc />
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      // Both null and any value that is not a MessageStatus end up null here, so either case
      // throws.
      var status = value as MessageStatus?;
      if (status == null)
      {
        throw new ArgumentException("value must be of type FeedbackStatus");
      }

      // Only Delivered and Timeout are shown bold; every other status gets normal weight.
      if (status.Value == MessageStatus.Delivered || status.Value == MessageStatus.Timeout)
      {
        return FontAttributes.Bold;
      }

      return FontAttributes.None;
    }

    /// <summary>
    /// Converts the specified value.
    /// </summary>
    /// <param name="value">The value that is produced by the binding target.</param>
    /// <param name="targetType">The type to convert to.</param>
    /// <param name="parameter">A parameter to use in the converter logic.</param>
    /// <param name="culture">The culture to use in the converter.</param>
    /// <returns>
    /// A converted value. If the method returns null, the valid null value is used.
    /// </returns>
    /// <exception cref="NotImplementedException"></exception>
    /// <inheritdoc />
    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      // The status label is display-only, so converting back is never expected and throws if
      // attempted.
      throw new NotImplementedException();
    }
  }
}
