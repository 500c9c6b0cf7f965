/*
 * ApiClient calls Handle only after CanHandle accepts, and expects at most one accepting handler.
 */
namespace Fendemex.Mobile.Squad.Server.Gateway.Handler
{
  public interface IErrorHandler
  {
    bool CanHandle(ErrorEventArgs args);

    void Handle(ErrorEventArgs args);
  }
}
