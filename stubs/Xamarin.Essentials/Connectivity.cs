// Stand-in for Xamarin.Essentials.Connectivity: the access follows the machine's network
// interfaces, and DeviceNetwork lets the host or a test switch the phone's network off and on
// (as airplane mode does on a device).
using System;
using System.Net.NetworkInformation;

namespace Xamarin.Essentials
{
    public enum NetworkAccess
    {
        Unknown = 0,
        None = 1,
        Local = 2,
        ConstrainedInternet = 3,
        Internet = 4
    }

    public class ConnectivityChangedEventArgs : EventArgs
    {
        public ConnectivityChangedEventArgs(NetworkAccess access)
        {
            NetworkAccess = access;
        }

        public NetworkAccess NetworkAccess { get; }

        public override string ToString() => $"{nameof(NetworkAccess)}: {NetworkAccess}";
    }

    public static class Connectivity
    {
        static Connectivity()
        {
            NetworkChange.NetworkAvailabilityChanged += (_, __) => OnChanged();
        }

        public static event EventHandler<ConnectivityChangedEventArgs> ConnectivityChanged;

        public static NetworkAccess NetworkAccess =>
            DeviceNetwork.Access ?? (NetworkInterface.GetIsNetworkAvailable() ? NetworkAccess.Internet : NetworkAccess.None);

        internal static void OnChanged() =>
            ConnectivityChanged?.Invoke(null, new ConnectivityChangedEventArgs(NetworkAccess));
    }

    /// <summary>
    /// Not part of Essentials: the phone's own network switch. Null follows the machine's
    /// interfaces; a value fixes what Connectivity reports and raises ConnectivityChanged.
    /// </summary>
    public static class DeviceNetwork
    {
        static NetworkAccess? access;

        public static NetworkAccess? Access
        {
            get => access;
            set
            {
                access = value;
                Connectivity.OnChanged();
            }
        }
    }
}
