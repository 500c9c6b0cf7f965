using System;
using System.Globalization;
using Fendemex.Mobile.Squad.BusinessLogic.Hybrid;
using Xamarin.Forms;

namespace Fendemex.Mobile.Squad.UI.Hybrid
{
  /// <summary>
  /// Wandelt eine MessageItemDto-Instanz in einen String für die Anzeige im Titel um.
  /// </summary>
  /// <seealso cref="Xamarin.Forms.IValueConverter" />
  class MessageItemDto2TitleConverter : IValueConverter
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
    /// <exception cref="T:System.ArgumentException">value must be of type MessageItemDto</exception>
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      // A null binding value yields null, which lets the title stay empty while the context is not
      // yet set.
      if (value == null)
      {
        return null;
      }

      // Any other non-null type is treated as a binding mistake and raises an ArgumentException
      // instead of showing a wrong title.
      var message = value as MessageItemDto;
      if (message == null)
      {
        throw new ArgumentException("value must be of type MessageItemDto");
      }

      // The title combines the localized protocol name with the message id, separated by a space,
      // so an item with id 42 shows the protocol name followed by " 42".
      return $"{Locale.Instance.protocol_hybrid} {message.Id}";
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
    /// <exception cref="T:System.NotImplementedException"></exception>
    /// <inheritdoc />
    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      // Only one-way bindings are supported; a two-way binding would throw here.
      throw new NotImplementedException();
    }
  }
}
