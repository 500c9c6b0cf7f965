/*
 * Base HTTP client for the gateway. GetAsync and PostAsync build an absolute URL from
 * settings.BaseUrl and pass a request factory to SendRequestAsync. SendRequestAsync adds the login
 * header, sends the request, requires a 2xx status and streams the JSON body into TResult. On
 * failure, HandleError checks whether exactly one IErrorHandler claims the error. A claimed error,
 * or a third failure, is logged and rethrown; any other failure rebuilds the request and sends it
 * again.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Fendemex.Log.Slf4Net;
using Fendemex.Mobile.Squad.Core.Extensions;
using Fendemex.Mobile.Squad.Core.Logs;
using Fendemex.Mobile.Squad.Server.Gateway.Handler;
using System.Linq;

namespace Fendemex.Mobile.Squad.Server.Gateway
{
  public class ApiClient
  {
    private static readonly ILog log = LogManager.GetLogger(typeof(ApiClient));

    private const string LoginHeadersKey = "S-Pager-Login";

    private readonly HttpClient httpClient;

    private readonly JsonSerializer serializer;

    private readonly IApiClientSettings settings;

    private readonly IErrorHandler[] errorHandlers;

    protected ApiClient(IApiClientSettings settings, params IErrorHandler[] errorHandlers)
    {
      this.settings = settings;
      this.errorHandlers = errorHandlers;
      // Auto-redirect is off, so a 301/302 stays a non-success response that RedirectErrorHandler
      // can inspect. Timeout is read from settings only here, so later changes to it have no
      // effect on this client.
      this.httpClient = new HttpClient(new HttpClientHandler() {AllowAutoRedirect = false}) {Timeout = settings.Timeout};
      this.serializer = new JsonSerializer();
    }

    /// <summary>
    /// Non-null data is flattened into query parameters by reflection. The URL is fixed before the
    /// first attempt, so retries keep the same base even if BaseUrl changes in the meantime.
    /// </summary>
    protected Task<TResult> GetAsync<TResult>(string relativeUrl, object data = null)
    {
      var url = UrlHelper.CreateAbsoluteUrl(relativeUrl, settings.BaseUrl);
      if (data != null)
      {
        url = UrlHelper.AppendUrlParameters(url, data);
      }

      return this.SendRequestAsync<TResult>(() => new HttpRequestMessage(HttpMethod.Get, url));
    }

    protected Task<TResult> PostAsync<TResult>(string relativeUrl, object data)
    {
      var url = UrlHelper.CreateAbsoluteUrl(relativeUrl, settings.BaseUrl);
      // Serialized once; the factory wraps this same string in a fresh StringContent on each
      // attempt.
      var content = JsonConvert.SerializeObject(data);
      return this.SendRequestAsync<TResult>(() => new HttpRequestMessage(HttpMethod.Post, url) {Content = new StringContent(content, System.Text.Encoding.UTF8, "application/json")});
    }

    /// <summary>
    /// Each attempt asks the factory for a new HttpRequestMessage, because one instance cannot be
    /// sent twice. remainingRetries starts at 2 and drops to 1, 0 and then -1 on successive
    /// failures, so an unclaimed error gets at most three attempts, with no delay between them.
    /// </summary>
    private async Task<TResult> SendRequestAsync<TResult>(Func<HttpRequestMessage> requestFunc)
    {
      int remainingRetries = 2;
      while (true)
      {
        HttpResponseMessage response = null;
        HttpRequestMessage request = requestFunc();
        // A null Apikey still sends the header, with a literal placeholder value.
        request.Headers.Add(ApiClient.LoginHeadersKey, this.settings.Apikey ?? "<Unknown>");
        try
        {
          response = await this.httpClient.SendAsync(request).ConfigureAwait(false);
          // Non-2xx statuses, redirects included, throw here while response stays set for the
          // handlers; if SendAsync itself throws, response is still null.
          response.EnsureSuccessStatusCode();
          using (System.IO.Stream responseStream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
          using (System.IO.StreamReader textReader = new System.IO.StreamReader(responseStream))
          using (JsonTextReader reader = new JsonTextReader(textReader))
          {
            return this.serializer.Deserialize<TResult>(reader);
          }
        }
        catch (Exception e)
        {
          --remainingRetries;
          // A claimed error is rethrown at once, since its handler has already acted.
          if (this.HandleError(e, response, request.RequestUri) || remainingRetries < 0)
          {
            log.WarnFormat("SendRequestAsync failed; url='{0}' exception='{1}'", request.RequestUri, e.GetFullMessage());
            throw;
          }
        }
      }
    }

    /// <summary>
    /// Returns true only if exactly one handler accepts the error and its Handle returns normally.
    /// If two handlers match, SingleOrDefault throws. That exception, or any thrown by CanHandle or
    /// Handle, is reported to Telemetry and the error counts as unhandled, so the request is
    /// retried.
    /// </summary>
    private bool HandleError(Exception exception, HttpResponseMessage response, Uri uri)
    {
      try
      {
        var args = new ErrorEventArgs(exception, response, uri);
        var handler = errorHandlers?.SingleOrDefault(x => x.CanHandle(args));
        handler?.Handle(args);
        return handler != null;
      }
      catch (Exception e)
      {
        Telemetry.Report(e, SeverityLevel.Error,
          new Dictionary<string, string>
          {
            { "request.uri", uri?.ToString() },
            { "request.exception", exception?.ToString() }
          });
      }

      return false;
    }
  }
}
