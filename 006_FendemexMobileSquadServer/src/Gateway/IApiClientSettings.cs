/*
 * Values ApiClient reads: BaseUrl per call, Apikey per attempt, Timeout once.
 */
using System;

namespace Fendemex.Mobile.Squad.Server.Gateway
{
  public interface IApiClientSettings
  {
    string BaseUrl { get; }

    string Apikey { get; }

    TimeSpan Timeout { get; }
  }
}
