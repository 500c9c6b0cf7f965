/*
 * Declares an async availability query, an async refresh and a ConnectivityChanged event whose
 * args carry the availability flag.
 */
using System;
using System.Threading.Tasks;

namespace Fendemex.Mobile.Squad.Server.Network
{
  public interface INetwork
  {
    Task<bool> IsNetworkAvailableAsync();

    Task RefreshNetworkStatus();

    event EventHandler<ConnectivityEventArgs> ConnectivityChanged;
  }
}
