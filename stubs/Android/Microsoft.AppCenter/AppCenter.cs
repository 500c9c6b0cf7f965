// Stand-in for the Microsoft App Center SDK (AppCenter, Analytics, Crashes, CustomProperties):
// writes what it would send to the log, as the SDK's own logging shows it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Util;

namespace Microsoft.AppCenter
{
    public static class AppCenter
    {
        internal const string Tag = "AppCenter";

        /// <summary>
        /// The app secret is neither checked nor used; the call only logs the service type names.
        /// </summary>
        public static void Start(string appSecret, params Type[] services)
        {
            Log.WriteLine(LogPriority.Info, Tag, $"Start; services='{string.Join(", ", services.Select(s => s.Name))}'");
        }

        public static void SetCustomProperties(CustomProperties customProperties)
        {
            Log.WriteLine(LogPriority.Info, Tag, "Custom properties " + customProperties);
        }

        internal static string Format(IDictionary<string, string> properties)
        {
            return properties == null ? "{}" : "{" + string.Join(", ", properties.Select(p => $"{p.Key}={p.Value}")) + "}";
        }
    }

    public class CustomProperties
    {
        private readonly Dictionary<string, string> properties = new Dictionary<string, string>();

        public CustomProperties Set(string key, string value)
        {
            properties[key] = value;
            return this;
        }

        public override string ToString() => AppCenter.Format(properties);
    }
}

namespace Microsoft.AppCenter.Analytics
{
    public static class Analytics
    {
        /// <summary>
        /// Tracking here and in Crashes stays off until SetEnabledAsync(true), while the SDK
        /// enables both once started.
        /// </summary>
        private static bool enabled;

        public static Task SetEnabledAsync(bool enabled)
        {
            Analytics.enabled = enabled;
            return Task.CompletedTask;
        }

        public static void TrackEvent(string name, IDictionary<string, string> properties = null)
        {
            if (enabled)
            {
                Log.WriteLine(LogPriority.Info, AppCenter.Tag, $"Event '{name}' {AppCenter.Format(properties)}");
            }
        }
    }
}

namespace Microsoft.AppCenter.Crashes
{
    public static class Crashes
    {
        private static bool enabled;

        public static Task SetEnabledAsync(bool enabled)
        {
            Crashes.enabled = enabled;
            return Task.CompletedTask;
        }

        public static void TrackError(Exception exception, IDictionary<string, string> properties = null)
        {
            if (enabled)
            {
                Log.WriteLine(LogPriority.Warn, AppCenter.Tag, $"Error {AppCenter.Format(properties)}: {exception}");
            }
        }
    }
}
