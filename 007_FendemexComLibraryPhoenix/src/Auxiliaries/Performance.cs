/*
 * Keeps one Performance per key object in a static map: GetInstance finds or creates it,
 * StartMeasurement opens a timed block, and EndMeasurement closes it once and writes the elapsed
 * seconds to the debug log.
 */
using System;
using System.Collections.Generic;

using Fendemex.Log.Slf4Net;

namespace Fendemex.ComLibrary.Phoenix.Auxiliaries
{
    /// <summary>
    /// Optimized log output when used to measure single logic blocks of the program
    /// </summary>
    internal class Performance
    {
        /// <summary>
        /// Keyed by the object passed to GetInstance, so every caller using the same key shares one
        /// instance and its latest measurement.
        /// </summary>
        private static readonly IDictionary<object, Performance> Instances = new Dictionary<object, Performance>();

        private static readonly ILog log = LogManager.GetLogger("Fendemex.ComLibrary.Phoenix.Auxiliaries.Performance");

        private DateTime startTime;

        private DateTime endTime;

        private string action;

        /// <summary>
        /// Before EndMeasurement runs, endTime is DateTime.MinValue, so this span comes out
        /// negative.
        /// </summary>
        public TimeSpan Measurement => TimeSpan.FromTicks(this.endTime.Ticks - this.startTime.Ticks);

        public static Performance GetInstance(object sut)
        {
            Performance result;

            if (!Instances.TryGetValue(sut, out result))
            {
                result = new Performance();
                Instances.Add(sut, result);
            }

            return result;
        }

        public void StartMeasurement(string actionName)
        {
            this.action = actionName;
            this.startTime = DateTime.UtcNow;
            // MinValue marks the measurement as still open; EndMeasurement checks for it.
            this.endTime = DateTime.MinValue;
        }

        public bool EndMeasurement()
        {
            // A repeated call without a new StartMeasurement returns false and logs nothing.
            if (this.endTime > DateTime.MinValue)
            {
                return false;
            }

            this.endTime = DateTime.UtcNow;

            log.DebugFormat(
                            "{0} took {1} seconds",
                            this.action,
                            this.Measurement.TotalSeconds);

            return true;
        }
    }
}
