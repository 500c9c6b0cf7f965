/*
 * Sets a recording provider on the static Telemetry class and checks that tracking and reporting
 * calls reach it in order, with their arguments.
 */
using System;
using System.Collections.Generic;
using Fendemex.Mobile.Squad.Core.Logs;
using Xunit;

namespace Fendemex.Mobile.Squad.Core.Tests
{
    public class TelemetryTests
    {
        private class RecordingProvider : ITelemetryProvider
        {
            /// <summary>
            /// Each call becomes one string, so the whole sequence can be compared in a single
            /// assertion.
            /// </summary>
            public readonly List<string> Calls = new List<string>();

            public void Identify(string userId, Dictionary<string, string> data = null) => Calls.Add("identify " + userId);

            /// <summary>
            /// A null dictionary prints as a dash; otherwise string.Join prints each pair as [key,
            /// value], separated by commas.
            /// </summary>
            public void Report(Exception exception, SeverityLevel severityLevel, Dictionary<string, string> data = null) =>
                Calls.Add($"report {exception.Message} {severityLevel} {(data == null ? "-" : string.Join(",", data))}");

            public void Track(string eventName, Dictionary<string, string> data = null) => Calls.Add("track " + eventName);
        }

        [Fact]
        public void CallsReachTheProviderThatWasSet()
        {
            var provider = new RecordingProvider();
            Telemetry.SetTelemetryProvider(provider);

            Telemetry.Track("tab");
            Telemetry.Report(new Exception("a"), SeverityLevel.Information, null);
            // The null value prints as nothing after the comma, which gives [request.exception, ].
            Telemetry.Report(new Exception("b"), SeverityLevel.Error, new Dictionary<string, string> { { "request.uri", "u" }, { "request.exception", null } });

            Assert.Equal(new[]
            {
                "track tab",
                "report a Information -",
                "report b Error [request.uri, u],[request.exception, ]",
            }, provider.Calls);
        }
    }
}
