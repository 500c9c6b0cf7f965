/*
 * Claims failures whose exception chain holds a WebException with status ConnectFailure,
 * SendFailure or NameResolutionFailure, then invokes an optional callback. Once the error is
 * claimed, ApiClient rethrows it without retrying.
 */
using System;
using System.Net;

namespace Fendemex.Mobile.Squad.Server.Gateway.Handler
{
  public class ConnectivityErrorHandler : IErrorHandler
  {
    public const WebExceptionStatus NameResolutionFailure = WebExceptionStatus.NameResolutionFailure;
    private readonly Action connectivityErrorCallback;

    public ConnectivityErrorHandler(Action connectivityErrorCallback = null)
    {
      this.connectivityErrorCallback = connectivityErrorCallback;
    }

    /// <summary>
    /// Recurses through InnerException, so a WebException wrapped by another exception is still
    /// found. Returns the outermost WebException in the chain, or false with a null result when the
    /// chain has none.
    /// </summary>
    private bool GetWebException(Exception exception, out WebException result)
    {
      if (exception is WebException webException)
      {
        result = webException;
      }
      else if (exception?.InnerException != null)
      {
        this.GetWebException(exception.InnerException, out result);
      }
      else
      {
        result = null;
      }

      return result != null;
    }

    private bool IsWebExceptionStatusSupported(WebExceptionStatus status)
    {
      switch (status)
      {
        case WebExceptionStatus.ConnectFailure:
        case WebExceptionStatus.SendFailure:
        case WebExceptionStatus.NameResolutionFailure:
          return true;
        default:
          return false;
      }
    }

    public bool CanHandle(ErrorEventArgs args)
    {
      return this.GetWebException(args.Exception, out WebException exception) && this.IsWebExceptionStatusSupported(exception.Status);
    }

    /// <summary>
    /// With no callback, the error is still claimed, but nothing else happens.
    /// </summary>
    public void Handle(ErrorEventArgs args)
    {
      connectivityErrorCallback?.Invoke();
    }
  }
}
