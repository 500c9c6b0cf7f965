/*
 * Static telemetry entry point that forwards each call to one replaceable provider, starting with
 * the discarding one.
 */
using System;
using System.Collections.Generic;

namespace Fendemex.Mobile.Squad.Core.Logs
{
    public static class Telemetry
    {
        /// <summary>
        /// Shared by all callers; replacing it affects every later call, including fault reports
        /// from WithErrorReporting.
        /// </summary>
        private static ITelemetryProvider telemetryProvider = new NullTelemetryProvider();

        public static void SetTelemetryProvider(ITelemetryProvider telemetryProviderImpl)
        {
            // Rejecting null spares the forwarding methods any null checks.
            if (telemetryProviderImpl == null)
                throw new ArgumentNullException(nameof(telemetryProviderImpl));

            telemetryProvider = telemetryProviderImpl;
        }

        public static void Identify(string userId, Dictionary<string, string> data = null)
        {
            telemetryProvider.Identify(userId, data);
        }

        /// <summary>
        /// Error severity applies when the caller names none.
        /// </summary>
        public static void Report(Exception exception, SeverityLevel severityLevel = SeverityLevel.Error, Dictionary<string, string> data = null)
        {
            telemetryProvider.Report(exception, severityLevel, data);
        }

        public static void Track(string eventName, Dictionary<string, string> data = null)
        {
            telemetryProvider.Track(eventName, data);
        }
    }
}
