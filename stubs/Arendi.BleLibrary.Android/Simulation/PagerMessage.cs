// Part of the Arendi BLE library stand-in: a text message as the simulated pager received it.
namespace Arendi.BleLibrary.Simulation
{
    public class PagerMessage
    {
        public string AddressIdentifier { get; }

        public string Content { get; }

        internal PagerMessage(string addressIdentifier, string content)
        {
            this.AddressIdentifier = addressIdentifier;
            this.Content = content;
        }

        public override string ToString() => $"<{this.AddressIdentifier}> {this.Content}";
    }
}
