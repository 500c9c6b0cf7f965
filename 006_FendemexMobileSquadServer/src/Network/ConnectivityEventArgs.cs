/*
 * Event payload carrying one network-availability flag; ToString renders it for logging.
 */
using System;

namespace Fendemex.Mobile.Squad.Server.Network
{
  public class ConnectivityEventArgs : EventArgs
  {
    public bool IsNetworkAvailable { get; }

    public ConnectivityEventArgs(bool isNetworkAvailable)
    {
      this.IsNetworkAvailable = isNetworkAvailable;
    }

    public override string ToString()
    {
      return $"IsNetworkAvailable='{IsNetworkAvailable}'";
    }
  }
}
