/*
 * Text message for the peripheral, addressed by a short identifier string.
 */
namespace Fendemex.Mobile.Squad.Bluetooth.Services.Messaging
{
    public class MessageItem
    {
        public string AddressIdentifier { get; set; }

        public string Content { get; set; }

        public override string ToString() => $"<{AddressIdentifier}> {Content}";
    }
}
