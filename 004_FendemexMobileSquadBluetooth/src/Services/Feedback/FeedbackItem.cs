/*
 * Plain data for one feedback item: host name, payload text and port, printed as "<host:port>
 * payload".
 */
namespace Fendemex.Mobile.Squad.Bluetooth.Services.Feedback
{
    public class FeedbackItem
    {
        public string HostName { get; set; }

        public string Payload { get; set; }

        public int Port { get; set; }

        public override string ToString() => $"<{this.HostName}:{this.Port}> {this.Payload}";
    }
}
