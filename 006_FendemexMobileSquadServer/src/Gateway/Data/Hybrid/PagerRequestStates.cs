/*
 * Bit-flag request states sent inside UpdatePagerRequestStateArgs.
 */
using System;

namespace Fendemex.Mobile.Squad.Server.Gateway.Data.Hybrid
{
  [Flags]
  public enum PagerRequestStates
  {
    None = 0,
    Received = 1,
    NotReceived = 2,
  }
}
