namespace Fendemex.Mobile.Squad.BusinessLogic.Customization {
    using System.Collections.Generic;
    using Fendemex.ComLibrary.Phoenix.Settings;
    /// <summary>
    /// Extensions for device configuration to handle custom bundle persistence.
    /// </summary>
    public static class ConfigurationExtensions {
        /// <summary>
        /// {0} is the bundle set index, starting at 0.
        /// </summary>
        const string PathTemporaryBundleSetXConfigured = "/Configuration/Temporary/Bundles/Set{0}/Configured";

        internal static void SetConfiguredBundles(this Configuration configuration, bool[] bundleFlags) {
            // write persistent bundle set data
            for(var i = 0; i < bundleFlags.Length; i++) {
                // Writes one flag per index, so sets 0 to Length-1 are present for the scan in
                // GetConfiguredBundles.
                configuration.SetBool(string.Format(PathTemporaryBundleSetXConfigured, i), bundleFlags[i]);
            }
        }

        internal static ConfigurationFilterSet CreateConfiguredBundlesFilterSet(this Configuration configuration) {
            // \d+ makes the filter match the Configured flag of every bundle set index.
            return new ConfigurationFilterSet(string.Format(PathTemporaryBundleSetXConfigured, @"\d+"), ConfigurationFilterSet.Mode.PartialMatch);
        }

        /// <summary>
        /// Gets the bundle indexes that have at least one configured item.
        /// </summary>
        /// <returns>The indexes of configured bundles</returns>
        /// <param name="configuration">The target configuration</param>
        public static IList<int> GetConfiguredBundles(this Configuration configuration) {
            IList<int> configuredBundles = new List<int>();

            // check configuration state of bundles
            var bundleIndex = 0;

            // A null return means the value was read; scanning stops at the first missing index,
            // so a gap hides every later set.
            while(configuration.GetBool(string.Format(PathTemporaryBundleSetXConfigured, bundleIndex), out var setResult) == null) {
                if(setResult) {
                    configuredBundles.Add(bundleIndex);
                }

                bundleIndex++;
            }

            return configuredBundles;
        }
    }
}
