/*
 * JSON body of the Voip/GetToken POST, whose reply is read back as a plain JSON string.
 */
namespace Fendemex.Mobile.Squad.Server.Gateway.Data.Voip
{
  public class VoipGetTokenDto
  {
    public string SerialNumber { get; set; }

    public bool SupportIncomingCalls { get; set; }

    public bool SupportOutgoingCalls { get; set; }
  }
}
