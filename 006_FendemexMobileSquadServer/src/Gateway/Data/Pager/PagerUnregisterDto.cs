/*
 * JSON body of the Mobile/Unregister POST, holding a serial number and device id; ToString joins
 * both for logging.
 */
namespace Fendemex.Mobile.Squad.Server.Gateway.Data.Pager
{
  public class PagerUnregisterDto
  {
    public string SerialNumber { get; set; }

    public string DeviceId { get; set; }

    public override string ToString()
    {
      return "SerialNumber='" + this.SerialNumber + "', DeviceId='" + this.DeviceId + "'";
    }
  }
}
