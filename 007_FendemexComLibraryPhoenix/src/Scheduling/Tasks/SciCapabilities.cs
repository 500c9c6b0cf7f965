namespace Fendemex.ComLibrary.Phoenix.Scheduling.Tasks
{
    /// <summary>
    /// The SCI capabilities of a device (stored as /Configuration/Capabilities/SCI/...). A new
    /// instance is not valid: every command flag is false, so the legacy command set is used.
    /// </summary>
    public class SciCapabilities
    {
        /// <summary>
        /// True once the values were read from the device.
        /// </summary>
        public bool AreValid { get; internal set; }

        /// <summary>
        /// Largest request payload (bytes) the device accepts.
        /// </summary>
        public int PayloadRequest { get; internal set; }

        /// <summary>
        /// Largest response payload (bytes) the device sends.
        /// </summary>
        public int PayloadResponse { get; internal set; }

        public bool CommandsMmi { get; internal set; }

        public bool CommandsTts { get; internal set; }

        public bool CommandsNvmExtended { get; internal set; }

        public bool CommandsSW09 { get; internal set; }

        public bool CommandsPayload { get; internal set; }

        public bool CommandsFeatureFlag { get; internal set; }

        public bool CommandsAdpcmAudio { get; internal set; }

        public bool CommandsLockkey { get; internal set; }

        public bool CommandsLockkeyCra { get; internal set; }

        public bool CommandsLOGExtended { get; internal set; }
    }
}
