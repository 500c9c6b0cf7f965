/*
 * Constant names for messages about the base URL, app sleep and resume, Bluetooth, pagers,
 * customization settings, network connectivity and application status. Each value is its
 * constant's name in upper snake case, so the text of every message key sits in one place.
 */
namespace Fendemex.Mobile.Squad.Core
{
    public static class MessageNames
    {
        public const string BaseUrlChanged = "BASE_URL_CHANGED";

        public const string OnSleep = "ON_SLEEP";
        public const string OnResume = "ON_RESUME";

        public const string BluetoothStateChanged = "BLUETOOTH_STATE_CHANGED";

        public const string SelectedPagerChanged = "SELECTED_PAGER_CHANGED";

        public const string PagerDiscovered = "PAGER_DISCOVERED";

        public const string PagerModeChanged = "PAGER_MODE_CHANGED";

        public const string PagerStateChanged = "PAGER_STATE_CHANGED";

        public const string CustomizationSettingsChanged = "CUSTOMIZATION_SETTINGS_CHANGED";

        public const string NetworkConnectivityChanged = "NETWORK_CONNECTIVITY_CHANGED";

        public const string ApplicationStatusChanged = "APPLICATION_STATUS_CHANGED";
    }
}
