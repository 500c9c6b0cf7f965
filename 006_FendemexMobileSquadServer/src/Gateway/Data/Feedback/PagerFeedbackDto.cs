/*
 * JSON body of the pager/feedback POST; ToString formats all four fields for the debug log written
 * before sending.
 */
namespace Fendemex.Mobile.Squad.Server.Gateway.Data.Feedback
{
  public class PagerFeedbackDto
  {
    public string Payload { get; set; }

    public int Port { get; set; }

    public string Hostname { get; set; }

    public string PagerSerialNumber { get; set; }

    public override string ToString()
    {
      return string.Format("PagerSerialNumber='{0}', Hostname='{1}', Port='{2}', Payload='{3}'", this.PagerSerialNumber, this.Hostname, this.Port, this.Payload);
    }
  }
}
