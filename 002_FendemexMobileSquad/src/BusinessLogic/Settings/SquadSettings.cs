/*
 * Persists the app's settings as individual Xamarin.Essentials Preferences entries with no
 * caching: every getter reads the store and every setter writes it immediately. A missing entry
 * falls back to the default passed to Preferences.Get. Only BaseUrl adds logic: it substitutes a
 * built-in address for an empty value and broadcasts changes through MessagingCenter.
 */
using Fendemex.Mobile.Squad.Core;
using Xamarin.Forms;
using Xamarin.Essentials;

namespace Fendemex.Mobile.Squad.BusinessLogic.Settings
{
    public class SquadSettings : ISquadSettings
    {
        #region Constants

        /// <summary>
        /// Keys are the stored names of saved values, so changing one makes earlier saved data
        /// unreadable. Keys built with nameof change whenever the matching property is renamed.
        /// </summary>
        private const string pushDeviceIdKey = nameof(PushDeviceId);
        private const string baseUrlKey = nameof(BaseUrl);
        /// <summary>
        /// These keys are literal strings, so the properties that use them can be renamed without
        /// touching stored data.
        /// </summary>
        private const string pagerSerialKey = "ConnectedPagerSerial";
        private const string connectedPagerId = "ConnectedPagerId";
        private const string selectedPeripheralUuidKey = "SelectedBluetoothPeripheralName";
        private const string selectedPeripheralKey = "SelectedBluetoothPeripheralKey";
        private const string notifyPagerErrorSoundKey = "PagerNotificationSound";
        private const string notifyPagerErrorvibrateKey = "PagerNotificationVibration";
        private const string notifyGatewayErrorSoundKey = "ServerNotificationSound";
        private const string notifyGatewayErrorvibrateKey = "ServerNotificationVibration";
        private const string hybridForwardTimeoutInSecondsKey = nameof(HybridForwardTimeoutInSeconds);
        private const string hybridRetryDelayInSeconds = nameof(HybridRetryDelayInSeconds);
        private const string hybridRepositoryKeepForDaysKey = nameof(HybridRepositoryKeepForDays);
        private const string feedbackForwardTimeoutInSecondsKey = nameof(FeedbackForwardTimeoutInSeconds);
        private const string feedbackRetryDelayInSeconds = nameof(FeedbackRetryDelayInSeconds);
        private const string feedbackRepositoryKeepForDaysKey = nameof(FeedbackRepositoryKeepForDays);
        private const string disableAutostartKey = nameof(DisableAutostart);

        #endregion

        #region Methods

        #region Push

        /// <summary>
        /// Reads back as empty until a value is first stored.
        /// </summary>
        public string PushDeviceId
        {
            get => Preferences.Get(pushDeviceIdKey, string.Empty);
            set => Preferences.Set(pushDeviceIdKey, value);
        }

        #endregion

        #region Gateway

        public string BaseUrl
        {
            get {
                // Missing and empty stored values both fall back to the built-in address, so
                // setting an empty string restores the default.
                var overridenUrl = Preferences.Get(baseUrlKey, string.Empty);
                if (string.IsNullOrEmpty(overridenUrl))
                {
                    return "https://service.example/gateway";
                }
                else
                {
                    return overridenUrl;
                }
            }

            set
            {
                // Listeners receive the raw value written. When the default is restored this value
                // is empty, while the getter returns the built-in address.
                Preferences.Set(baseUrlKey, value);
                MessagingCenter.Send<object, string>(this, MessageNames.BaseUrlChanged, value);
            }
        }

        #endregion Gateway

        #region Pager

        public string PagerSerial
        {
            // String settings read back as empty, not null, when never set.
            get => Preferences.Get(pagerSerialKey, string.Empty);
            set => Preferences.Set(pagerSerialKey, value);
        }

        public string PagerId
        {
            get => Preferences.Get(connectedPagerId, string.Empty);
            set => Preferences.Set(connectedPagerId, value);
        }

        public string PagerUUID
        {
            get => Preferences.Get(selectedPeripheralUuidKey, string.Empty);
            set => Preferences.Set(selectedPeripheralUuidKey, value);
        }

        public string PagerName
        {
            get => Preferences.Get(selectedPeripheralKey, string.Empty);
            set => Preferences.Set(selectedPeripheralKey, value);
        }

        public bool NotifyPagerErrorSound
        {
            // Sound and vibration for both pager and gateway errors read as false until set.
            get => Preferences.Get(notifyPagerErrorSoundKey, false);
            set => Preferences.Set(notifyPagerErrorSoundKey, value);
        }

        public bool NotifyPagerErrorVibrate
        {
            get => Preferences.Get(notifyPagerErrorvibrateKey, false);
            set => Preferences.Set(notifyPagerErrorvibrateKey, value);
        }

        public bool NotifyGatewayErrorSound
        {
            get => Preferences.Get(notifyGatewayErrorSoundKey, false);
            set => Preferences.Set(notifyGatewayErrorSoundKey, value);
        }

        public bool NotifyGatewayErrorVibrate
        {
            get => Preferences.Get(notifyGatewayErrorvibrateKey, false);
            set => Preferences.Set(notifyGatewayErrorvibrateKey, value);
        }

        public int HybridForwardTimeoutInSeconds
        {
            // Default 600 seconds, that is 10 minutes.
            get => Preferences.Get(hybridForwardTimeoutInSecondsKey, 600);
            set => Preferences.Set(hybridForwardTimeoutInSecondsKey, value);
        }

        public int HybridRetryDelayInSeconds
        {
            // Defaults to 10 seconds when unset.
            get => Preferences.Get(hybridRetryDelayInSeconds, 10);
            set => Preferences.Set(hybridRetryDelayInSeconds, value);
        }

        public int HybridRepositoryKeepForDays
        {
            // Defaults to 30 days when unset. The int value is stored and returned without range
            // checks, so zero or negative values pass through.
            get => Preferences.Get(hybridRepositoryKeepForDaysKey, 30);
            set => Preferences.Set(hybridRepositoryKeepForDaysKey, value);
        }

        public int FeedbackForwardTimeoutInSeconds
        {
            // Defaults to 110 seconds, shorter than the 600-second hybrid default.
            get => Preferences.Get(feedbackForwardTimeoutInSecondsKey, 110);
            set => Preferences.Set(feedbackForwardTimeoutInSecondsKey, value);
        }

        public int FeedbackRetryDelayInSeconds
        {
            get => Preferences.Get(feedbackRetryDelayInSeconds, 10);
            set => Preferences.Set(feedbackRetryDelayInSeconds, value);
        }

        public int FeedbackRepositoryKeepForDays
        {
            get => Preferences.Get(feedbackRepositoryKeepForDaysKey, 30);
            set => Preferences.Set(feedbackRepositoryKeepForDaysKey, value);
        }

        #endregion Pager

        #region General

        public bool DisableAutostart
        {
            // Reads false until explicitly set.
            get => Preferences.Get(disableAutostartKey, false);
            set => Preferences.Set(disableAutostartKey, value);
        }

        #endregion General

        #endregion Methods
    }
}
