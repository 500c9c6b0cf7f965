/*
 * Contract for the telemetry backend that Telemetry forwards identification, exception reports and
 * events to.
 */
using System;
using System.Collections.Generic;

namespace Fendemex.Mobile.Squad.Core.Logs
{
    public interface ITelemetryProvider
    {
        void Identify(string userId, Dictionary<string, string> data = null);

        void Report(Exception exception, SeverityLevel severityLevel, Dictionary<string, string> data = null);

        void Track(string eventName, Dictionary<string, string> data = null);
    }
}
