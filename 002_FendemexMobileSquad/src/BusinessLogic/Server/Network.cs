/*
 * Implements INetwork on Xamarin.Essentials Connectivity. The network counts as available only
 * when access is NetworkAccess.Internet, both for the polled check and for the ConnectivityChanged
 * event it re-raises.
 */
using Fendemex.Log.Slf4Net;
using Fendemex.Mobile.Squad.Core.Logs;
using Fendemex.Mobile.Squad.Server.Network;
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace Fendemex.Mobile.Squad.BusinessLogic.Server
{
    public class Network : INetwork
    {
        #region Constants

        private static readonly ILog log = LogManager.GetLogger(typeof(Network));

        #endregion

        #region Properties

        public event EventHandler<ConnectivityEventArgs> ConnectivityChanged;

        #endregion

        #region Constructors

        public Network()
        {
            // Connectivity
            Connectivity.ConnectivityChanged += (_, args) =>
            {
                log.InfoFormat("ConnectivityChanged; args='{0}'", args);

                var isAvailable = args.NetworkAccess == NetworkAccess.Internet;
                ConnectivityChanged?.Invoke(this, new ConnectivityEventArgs(isAvailable));
            };
        }

        #endregion

        #region Methods

        public Task<bool> IsNetworkAvailableAsync()
        {
            try
            {
                // The value is read synchronously, so the returned task is already completed. Any
                // exception is reported as a warning and answered as not available.
                var networkAccess = Connectivity.NetworkAccess;

                return Task.FromResult(networkAccess == NetworkAccess.Internet);
            }
            catch (Exception e)
            {
                Telemetry.Report(e, SeverityLevel.Warning);
                return Task.FromResult(false);
            }
        }

        public Task RefreshNetworkStatus()
        {
            // This method only logs and runs the same check. The bool result is returned as a
            // non-generic Task.
            log.Debug("RefreshNetworkStatus");
            return IsNetworkAvailableAsync();
        }
        #endregion
    }
}
