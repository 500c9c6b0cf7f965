/*
 * Default telemetry backend that discards every call, so Telemetry works before a real provider is
 * set.
 */
using System;
using System.Collections.Generic;

namespace Fendemex.Mobile.Squad.Core.Logs
{
    public class NullTelemetryProvider : ITelemetryProvider
    {
        public void Identify(string userId, Dictionary<string, string> data = null)
        {
            // do nothing
        }

        /// <summary>
        /// No default for data here; calls through the interface still get the interface's default.
        /// </summary>
        public void Report(Exception exception, SeverityLevel severityLevel, Dictionary<string, string> data)
        {
            // do nothing
        }

        public void Track(string eventName, Dictionary<string, string> data)
        {
            // do nothing
        }
    }
}
