/*
 * Decides whether a configuration path belongs to a set of path fragments by joining the fragments
 * into one regular expression. Entries are added or removed through the set's methods, and each
 * change discards the cached Regex. Match rebuilds the Regex lazily on its next call, so edits and
 * matching can be interleaved in any order. The mode fixed at construction chooses whether an
 * entry may appear anywhere in the path or must equal it whole. Several subclasses preload fixed
 * path lists for crypto, system, capability and hardware-bound settings.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Fendemex.ComLibrary.Phoenix.Settings
{
    public class ConfigurationFilterSet
    {
        /// <summary>
        /// PartialMatch lets an entry match anywhere inside a path; FullMatch requires the whole
        /// path to equal one entry.
        /// </summary>
        public enum Mode
        {
            PartialMatch,
            FullMatch
        };

        /// <summary>
        /// Cached compiled pattern; null means it must be rebuilt from entryList before the next
        /// match.
        /// </summary>
        private Regex expression;
        private readonly Mode mode;
        private readonly List<string> entryList;

        /// <summary>
        /// All other constructors chain here, so the list exists and the cache is empty before any
        /// entry is added.
        /// </summary>
        public ConfigurationFilterSet(Mode matchMode)
        {
            this.entryList = new List<string>();
            this.expression = null;
            this.mode = matchMode;
        }

        public ConfigurationFilterSet() : this(Mode.PartialMatch)
        {
        }

        public ConfigurationFilterSet(string path, Mode matchMode) : this(matchMode)
        {
            this.Add(path);
        }

        public ConfigurationFilterSet(string path) : this(path, Mode.PartialMatch)
        {
        }

        public ConfigurationFilterSet(ICollection<string> pathList,
            Mode matchMode) : this(matchMode)
        {
            this.AddRange(pathList);
        }

        public ConfigurationFilterSet(ICollection<string> pathList) : this(pathList, Mode.PartialMatch)
        {
        }

        public void Add(string filterEntry)
        {
            // Duplicates are skipped without touching the cache, so the list never holds the same
            // string twice and the pattern stays unchanged.
            if (this.entryList.Contains(filterEntry))
                return;

            this.entryList.Add(filterEntry);
            // Invalidate the cached Regex so the next Match includes the new entry.
            this.expression = null;
        }

        /// <summary>
        /// Copies only the other set's entries, not its mode; each entry still passes through Add,
        /// so duplicates are dropped.
        /// </summary>
        public void AddRange(ConfigurationFilterSet filterSet)
        {
            this.AddRange(filterSet.entryList);
        }

        public void AddRange(ICollection<string> pathList)
        {
            foreach (string path in pathList)
                this.Add(path);
        }

        /// <summary>
        /// Returns true only if the path was present, and only then is the cache dropped, so
        /// removing an unknown path keeps the compiled pattern.
        /// </summary>
        public bool Remove(string path)
        {
            if (this.entryList.Remove(path))
            {
                this.expression = null;
                return true;
            }
            return false;
        }

        public void Clear()
        {
            this.entryList.Clear();
            this.expression = null;
        }

        /// <summary>
        /// Entries are inserted into the pattern as they stand, so any regex characters in them
        /// keep their regex meaning. Example: entries A and B give (A|B) in partial mode and
        /// (^A$|^B$) in full mode. With no entries, partial mode yields (), which matches every
        /// path, and full mode yields (^$), which matches only an empty string.
        /// </summary>
        public bool Match(string path)
        {
            if (this.expression == null)
            {
                string pattern;
                switch (this.mode)
                {
                case Mode.PartialMatch:
                    // Alternation of all entries where a hit anywhere counts, so
                    // /Configuration/System also matches /Configuration/System/Clock.
                    pattern = string.Format("({0})", string.Join("|", this.entryList.ToArray()));
                    break;

                case Mode.FullMatch:
                    // Joining with $|^ and wrapping the result in ^ and $ anchors every entry at
                    // both ends.
                    pattern = string.Format("(^{0}$)", string.Join("$|^", this.entryList.ToArray()));
                    break;

                default:
                    throw new System.ArgumentException("Unknown matching mode");
                }

                // Singleline lets a dot in an entry match a newline too.
                this.expression = new Regex(pattern, RegexOptions.Singleline);
            }

            return this.expression.Match(path).Success;
        }
    }

    /// <summary>
    /// Matches any path that contains the crypto settings path.
    /// </summary>
    public class ConfigurationFilterSetCrypto : ConfigurationFilterSet
    {
        public ConfigurationFilterSetCrypto() : base(ConfigurationFilterSet.Mode.PartialMatch)
        {
            this.Add("/Configuration/Settings/Crypto");
        }
    }

    public class ConfigurationFilterSetSystem : ConfigurationFilterSet
    {
        public ConfigurationFilterSetSystem() : base(ConfigurationFilterSet.Mode.PartialMatch)
        {
            this.Add("/Configuration/System");
        }
    }

    /// <summary>
    /// Preloads the paths of per-unit service, calibration and radio tuning values; in partial mode
    /// each entry also covers any longer path that contains it.
    /// </summary>
    public class ConfigurationFilterSetHardwareBound : ConfigurationFilterSet
    {
        public ConfigurationFilterSetHardwareBound() : base(ConfigurationFilterSet.Mode.PartialMatch)
        {
            // Settings.System
            // Common settings
            this.Add("/Configuration/Settings/System/Userinfo");
            this.Add("/Configuration/Settings/System/Features");

            // Service settings
            this.Add("/Configuration/Settings/Service/RepairNumber");
            this.Add("/Configuration/Settings/Service/OrderProject");
            this.Add("/Configuration/Settings/Service/OrderNumber");
            this.Add("/Configuration/Settings/Service/OrderCount");
            this.Add("/Configuration/Settings/Service/PrintIndex");
            this.Add("/Configuration/Settings/Service/ItemIndex");

            this.Add("/Configuration/Settings/Service/Subprint/PrintIndex");
            this.Add("/Configuration/Settings/Service/Subprint/ItemIndex");

            this.Add("/Configuration/Settings/Service/QuarzType");
            this.Add("/Configuration/Settings/Service/ProductionVersion/Major");
            this.Add("/Configuration/Settings/Service/ProductionVersion/Minor");
            this.Add("/Configuration/Settings/Service/Hardware/Model");

            // Settings.Acceleration
            this.Add("/Configuration/Settings/Acceleration/Calibration/X");
            this.Add("/Configuration/Settings/Acceleration/Calibration/Y");
            this.Add("/Configuration/Settings/Acceleration/Calibration/Z");

            // Settings.Power
            this.Add("/Configuration/Settings/Power/BatteryCompensation");

            // Settings.Radio
            this.Add("/Configuration/Settings/Radio/Banddistance");
            this.Add("/Configuration/Settings/Radio/SwitchRange");
            // The trailing $ reaches the pattern as an end anchor, so this entry matches only
            // paths ending in Radio/Band, not Banddistance or child nodes of Band.
            this.Add("/Configuration/Settings/Radio/Band$");
            this.Add("/Configuration/Settings/Radio/AlternativeMixing");

            this.Add("/Configuration/Settings/Radio/Tuning/PwmCalibration");
            this.Add("/Configuration/Settings/Radio/Tuning/ReferenceTuning");
            this.Add("/Configuration/Settings/Radio/Tuning/FrequencyAdjustmentClkNormal");
            this.Add("/Configuration/Settings/Radio/Tuning/FrequencyAdjustmentClkTuned");
            this.Add("/Configuration/Settings/Radio/Tuning/Lower");
            this.Add("/Configuration/Settings/Radio/Tuning/Middle");
            this.Add("/Configuration/Settings/Radio/Tuning/Upper");

            // Settings.Pocsag
            this.Add("/Configuration/Settings/Pocsag/Decoder/Modulation");
            this.Add("/Configuration/Settings/Pocsag/Decoder/DataPolarity");
            this.Add("/Configuration/Settings/Pocsag/Decoder/RxePolarity");
            this.Add("/Configuration/Settings/Pocsag/Decoder/QuickchargeEnable");
            this.Add("/Configuration/Settings/Pocsag/Decoder/QuickchargePolarity");
            this.Add("/Configuration/Settings/Pocsag/Decoder/RxeOnToPllOnTime");
            this.Add("/Configuration/Settings/Pocsag/Decoder/HfOnToDecodeTime");

            // Settings.Analog
            this.Add("/Configuration/Settings/Analog/Volume/Calibration");

            // Calibration
            this.Add("/Configuration/Settings/Radio/RSSICalibration/EnterMode3");
            this.Add("/Configuration/Settings/Radio/RSSICalibration/LeaveMode3");
            this.Add("/Configuration/Settings/Radio/RSSICalibration/Count");
            this.Add("/Configuration/Settings/Radio/RSSICalibration/Upper/dBm");
            this.Add("/Configuration/Settings/Radio/RSSICalibration/Upper/mV");
            this.Add("/Configuration/Settings/Radio/RSSICalibration/Lower/dBm");
            this.Add("/Configuration/Settings/Radio/RSSICalibration/Lower/mV");

            // Temperature drift compensation
            this.Add("/Configuration/Settings/Radio/TemperaturCompensation/Temperature");
            this.Add("/Configuration/Settings/Radio/TemperaturCompensation/Correction");
        }
    }

    /// <summary>
    /// Matches any path that contains /Configuration/Capabilities.
    /// </summary>
    public class ConfigurationFilterSetCapabilities : ConfigurationFilterSet
    {
        public ConfigurationFilterSetCapabilities() : base(ConfigurationFilterSet.Mode.PartialMatch)
        {
            this.Add("/Configuration/Capabilities");
        }
    }
}
