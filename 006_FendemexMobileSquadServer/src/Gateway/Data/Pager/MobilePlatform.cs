/*
 * Platform bit flags; powers of two allow combinations such as Touch|Droid = 3.
 */
using System;

namespace Fendemex.Mobile.Squad.Server.Gateway.Data.Pager
{
  [Flags]
  public enum MobilePlatform
  {
    None = 0,
    Touch = 1,
    Droid = 2,
    WindowsPhone = 4,
  }
}
