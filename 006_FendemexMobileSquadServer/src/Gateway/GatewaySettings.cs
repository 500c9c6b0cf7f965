/*
 * Settings backed by delegates, so BaseUrl, Apikey and Timeout are recomputed on every read.
 * ApiClient reads BaseUrl per call but reads Timeout only once, when it is constructed.
 */
using System;

namespace Fendemex.Mobile.Squad.Server.Gateway
{
  public class GatewaySettings : IApiClientSettings
  {
    private const int DefaultTimeoutSeconds = 30;
    private readonly Func<string> baseUrl;
    private readonly Func<string> apikey;
    private readonly Func<TimeSpan> timeout;

    public string BaseUrl => this.baseUrl();

    public string Apikey => this.apikey();

    public TimeSpan Timeout => this.timeout();

    /// <summary>
    /// Uses a fixed 30-second timeout.
    /// </summary>
    public GatewaySettings(Func<string> baseUrl, Func<string> apikey)
      : this(baseUrl, apikey, () => TimeSpan.FromSeconds(DefaultTimeoutSeconds))
    {
    }

    public GatewaySettings(Func<string> baseUrl, Func<string> apikey, Func<TimeSpan> timeout)
    {
      this.baseUrl = baseUrl;
      this.apikey = apikey;
      this.timeout = timeout;
    }
  }
}
