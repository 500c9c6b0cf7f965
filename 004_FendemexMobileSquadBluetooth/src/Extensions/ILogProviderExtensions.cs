using System;
using Arendi.BleLibrary.Utility;
using Fendemex.Log.Slf4Net;

namespace Fendemex.Mobile.Squad.Bluetooth.Extensions
{
    public static class ILogProviderExtensions
    {
        #region - Public Methods -

        /// <summary>
        /// Sends the BLE library's log lines to this provider's loggers, named after the library
        /// type that wrote them. Loggers come from the provider itself, never from LogManager, so
        /// this may run before LogManager.SetLogProvider.
        /// </summary>
        public static void RegisterWithArendiLibrary(this ILogProvider provider)
        {
            if (provider == null)
            {
                throw new ArgumentNullException(nameof(provider));
            }

            LibraryLog.Handler = (level, source, message) =>
            {
                var log = provider.GetLogger(source);
                switch (level)
                {
                    case LibraryLogLevel.Error:
                        log.Error(message);
                        break;
                    case LibraryLogLevel.Warning:
                        log.Warn(message);
                        break;
                    case LibraryLogLevel.Info:
                        log.Info(message);
                        break;
                    default:
                        log.Debug(message);
                        break;
                }
            };
        }

        #endregion
    }
}
