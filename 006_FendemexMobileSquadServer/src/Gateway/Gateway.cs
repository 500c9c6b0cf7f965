/*
 * Typed gateway endpoints on top of ApiClient. Each method logs its argument at debug level and
 * maps to one relative path. Commands are POSTed as JSON bodies, while alert loading and ping use
 * GET with query parameters. Retries, error handlers and rethrowing all come from the base class,
 * so a failed call surfaces as a faulted task.
 */
using System.Threading.Tasks;
using Fendemex.Log.Slf4Net;
using Fendemex.Mobile.Squad.Server.Gateway.Data;
using Fendemex.Mobile.Squad.Server.Gateway.Data.Feedback;
using Fendemex.Mobile.Squad.Server.Gateway.Data.Hybrid;
using Fendemex.Mobile.Squad.Server.Gateway.Data.Pager;
using Fendemex.Mobile.Squad.Server.Gateway.Data.Voip;
using Fendemex.Mobile.Squad.Server.Gateway.Handler;

namespace Fendemex.Mobile.Squad.Server.Gateway
{
  public class Gateway : ApiClient, IGateway
  {
    private static readonly ILog log = LogManager.GetLogger(typeof(Gateway));

    public Gateway(IApiClientSettings settings, params IErrorHandler[] errorHandlers)
      : base(settings, errorHandlers)
    {
    }

    public Task<ApiResult> Register(PagerRegisterDto data)
    {
      log.DebugFormat("Register; data='{0}'", data);
      return this.PostAsync<ApiResult>("Mobile/Register", data);
    }

    public Task<ApiResult> Unregister(PagerUnregisterDto data)
    {
      log.DebugFormat("Unregister; data='{0}'", data);
      return this.PostAsync<ApiResult>("Mobile/Unregister", data);
    }

    public Task<ApiResult> UpdatePagerRequestStateAsync(UpdatePagerRequestStateArgs data)
    {
      log.DebugFormat("UpdatePagerRequestStateAsync; data='{0}'", data);
      return this.PostAsync<ApiResult>("pager/UpdatePagerRequestState", data);
    }

    public Task<ApiResult> SendPagerFeedbackAsync(PagerFeedbackDto data)
    {
      log.DebugFormat("SendPagerFeedbackAsync; data='{0}'", data);
      return this.PostAsync<ApiResult>("pager/feedback", data);
    }

    public Task<PendingHybridAlertDto[]> LoadPendingHybridAlerts(PendingHybridAlertFilter filter)
    {
      log.DebugFormat("LoadPendingHybridAlerts; filter='{0}'", filter);
      return this.GetAsync<PendingHybridAlertDto[]>("pager/LoadPendingHybridAlerts", filter);
    }

    /// <summary>
    /// Returns true only when the body deserializes to the exact, case-sensitive string "ping ok".
    /// Any other reply gives false, but a transport or status failure throws instead of returning
    /// false.
    /// </summary>
    public async Task<bool> PingAsync()
    {
      log.DebugFormat("PingAsync");
      string reply = await this.GetAsync<string>("Log/Ping").ConfigureAwait(false);
      return "ping ok" == reply;
    }

    public Task<string> GetTokenAsync(VoipGetTokenDto data)
    {
      log.DebugFormat("GetTokenAsync; data='{0}'", data);
      return this.PostAsync<string>("Voip/GetToken", data);
    }
  }
}
