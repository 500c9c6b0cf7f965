/*
 * JSON body of the Mobile/Register POST: serial number, pager and device ids, platform flags, app
 * version and the VoIP push choice. ToString lists all six fields for the debug log.
 */
namespace Fendemex.Mobile.Squad.Server.Gateway.Data.Pager
{
  public class PagerRegisterDto
  {
    public string SerialNumber { get; set; }

    public string PagerId { get; set; }

    public string DeviceId { get; set; }

    public MobilePlatform Platform { get; set; }

    public string AppVersion { get; set; }

    public bool UseVoipPush { get; set; }

    public override string ToString()
    {
      return string.Format("SerialNumber='{0}', PagerId='{1}', DeviceId='{2}', Platform='{3}', AppVersion='{4}', UseVoipPush='{5}'", this.SerialNumber, this.PagerId, this.DeviceId, this.Platform, this.AppVersion, this.UseVoipPush);
    }
  }
}
