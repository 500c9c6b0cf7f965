/*
 * POST body that sets the state of one pager request by id; the constructor's first parameter,
 * named response, is stored as State, and the id comes second.
 */
namespace Fendemex.Mobile.Squad.Server.Gateway.Data.Hybrid
{
  public class UpdatePagerRequestStateArgs
  {
    public PagerRequestStates State { get; set; }

    public long RequestId { get; set; }

    public UpdatePagerRequestStateArgs(PagerRequestStates response, long requestId)
    {
      this.State = response;
      this.RequestId = requestId;
    }

    public override string ToString()
    {
      return string.Format("RequestId='{0}', State='{1}'", this.RequestId, this.State);
    }
  }
}
