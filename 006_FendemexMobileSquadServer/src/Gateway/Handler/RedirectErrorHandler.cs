/*
 * Claims 301/302 responses whose S-Caused-By header equals OrganizationUrlChange, ignoring case.
 * It passes the derived gateway base URL to an optional callback. Redirects without that header
 * stay unclaimed, so ApiClient retries them like any other error. Later calls read BaseUrl afresh,
 * so a settings source that reflects the callback takes effect on the next call.
 */
using Fendemex.Log.Slf4Net;
using Fendemex.Mobile.Squad.Server.Gateway.Data;
using System;
using System.Net;
using System.Net.Http.Headers;
using System.Linq;

namespace Fendemex.Mobile.Squad.Server.Gateway.Handler
{
  public class RedirectErrorHandler : IErrorHandler
  {
    private static readonly ILog log = LogManager.GetLogger(typeof(RedirectErrorHandler));

    public const string CausedByHeadersKey = "S-Caused-By";
    public const string CausedByOrganizationKey = "OrganizationUrlChange";

    private readonly Action<string> baseUrlChangedCallback;

    public RedirectErrorHandler(Action<string> baseUrlChangedCallback = null)
    {
      this.baseUrlChangedCallback = baseUrlChangedCallback;
    }

    private bool IsHttpStatusCodeSupported(HttpStatusCode code)
    {
      switch (code)
      {
        case HttpStatusCode.MovedPermanently:
        case HttpStatusCode.Redirect:
          return true;
        default:
          return false;
      }
    }

    /// <summary>
    /// An absent header gives false; if the header has several values, any one of them may match.
    /// </summary>
    private bool HasRedirectHeader(HttpHeaders headers)
    {
      if (headers.TryGetValues(CausedByHeadersKey, out var values))
      {
        return values.Any(x => string.Equals(x, CausedByOrganizationKey, StringComparison.OrdinalIgnoreCase));
      }

      return false;
    }

    public bool CanHandle(ErrorEventArgs args)
    {
      return args.Response != null &&
             this.IsHttpStatusCodeSupported(args.Response.StatusCode) &&
             this.HasRedirectHeader(args.Response.Headers);
    }

    public void Handle(ErrorEventArgs args)
    {
      // Appends "gateway/" to the string form of Location, so a Location ending in ".../org/"
      // yields ".../org/gateway/". No slash is inserted, and a null Location leaves just
      // "gateway/".
      var baseAddress = $"{args.Response.Headers.Location}gateway/";
      log.InfoFormat("Gateway url changed; url='{0}'", baseAddress);
      this.baseUrlChangedCallback?.Invoke(baseAddress);
    }
  }
}
