/*
 * Query for LoadPendingHybridAlerts, sent as GET parameters. Each ExcludeRequests id becomes its
 * own repeated ExcludeRequests pair, and a null Total is left out of the query entirely.
 */
using Fendemex.Mobile.Squad.Core.Extensions;
using System;

namespace Fendemex.Mobile.Squad.Server.Gateway.Data.Hybrid
{
  public class PendingHybridAlertFilter
  {
    public string UserKey { get; set; }

    public DateTime FromDate { get; set; }

    public long[] ExcludeRequests { get; set; }

    public int? Total { get; set; }

    public override string ToString()
    {
      return string.Format("UserKey='{0}', FromDate='{1}', ExcludeRequests='{2}', Total='{3}'", this.UserKey, this.FromDate, this.ExcludeRequests.ToCustomString(x => x, ", "), this.Total);
    }
  }
}
