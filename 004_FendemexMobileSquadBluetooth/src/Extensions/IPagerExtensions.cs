/*
 * Null-tolerant state checks on a pager; each returns false for a null pager instead of throwing.
 */
using Fendemex.Mobile.Squad.Bluetooth.Pagers;

namespace Fendemex.Mobile.Squad.Bluetooth.Extensions
{
    public static class IPagerExtensions
    {
        #region - Connection States -

        /// <summary>
        /// True while the pager is active but not yet Ready, which includes Idle; for Pager, active
        /// means Auto mode and not disposed.
        /// </summary>
        public static bool IsConnecting(this IPager pager) => pager != null && pager.State != PagerState.Ready && pager.IsActive;

        public static bool IsConnected(this IPager pager)
        {
            // A null pager gives a null State, which matches no case and falls to false; only the
            // service-discovery, initializing and Ready states count as connected.
            switch (pager?.State)
            {
                case PagerState.Initializing:
                case PagerState.DiscoveringServices:
                case PagerState.Ready:
                    return true;

                default:
                    return false;
            }
        }

        public static bool IsReady(this IPager pager)
        {
            if (pager == null)
            {
                return false;
            }

            return pager.State == PagerState.Ready;
        }

        #endregion
    }
}
