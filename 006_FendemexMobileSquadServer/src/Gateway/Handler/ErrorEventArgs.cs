/*
 * Passed to error handlers. Response is null when SendAsync threw before any reply arrived; it is
 * set when the status check or deserialization failed.
 */
using System;
using System.Net.Http;

namespace Fendemex.Mobile.Squad.Server.Gateway.Handler
{
  public class ErrorEventArgs : EventArgs
  {
    public Exception Exception { get; }

    public HttpResponseMessage Response { get; }

    public Uri RequestUri { get; }

    public ErrorEventArgs(Exception exception, HttpResponseMessage response, Uri requestUri)
    {
      this.Exception = exception;
      this.Response = response;
      this.RequestUri = requestUri;
    }
  }
}
