/*
 * Element type of the array that LoadPendingHybridAlerts deserializes; ToString formats all four
 * fields for logging.
 */
using System;

namespace Fendemex.Mobile.Squad.Server.Gateway.Data.Hybrid
{
  public class PendingHybridAlertDto
  {
    public string AddressId { get; set; }

    public string Message { get; set; }

    public long Id { get; set; }

    public DateTime SentTime { get; set; }

    public override string ToString()
    {
      return string.Format("Id='{0}', AddressId='{1}', SentTime='{2}', Message='{3}'", this.Id, this.AddressId, this.SentTime, this.Message);
    }
  }
}
