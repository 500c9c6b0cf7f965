/*
 * Gateway operations as async calls: four return ApiResult, one returns the pending-alert array,
 * PingAsync returns a bool and GetTokenAsync returns a raw string. Gateway implements it over
 * HTTP.
 */
using System.Threading.Tasks;
using Fendemex.Mobile.Squad.Server.Gateway.Data;
using Fendemex.Mobile.Squad.Server.Gateway.Data.Feedback;
using Fendemex.Mobile.Squad.Server.Gateway.Data.Hybrid;
using Fendemex.Mobile.Squad.Server.Gateway.Data.Pager;
using Fendemex.Mobile.Squad.Server.Gateway.Data.Voip;

namespace Fendemex.Mobile.Squad.Server.Gateway
{
  public interface IGateway
  {
    Task<ApiResult> Register(PagerRegisterDto data);

    Task<ApiResult> Unregister(PagerUnregisterDto data);

    Task<ApiResult> UpdatePagerRequestStateAsync(UpdatePagerRequestStateArgs update);

    Task<ApiResult> SendPagerFeedbackAsync(PagerFeedbackDto feedback);

    Task<PendingHybridAlertDto[]> LoadPendingHybridAlerts(PendingHybridAlertFilter filter);

    Task<bool> PingAsync();

    Task<string> GetTokenAsync(VoipGetTokenDto data);
  }
}
