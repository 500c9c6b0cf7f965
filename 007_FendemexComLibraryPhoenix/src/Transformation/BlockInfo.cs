namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    /// <summary>
    /// Ids of blocks by the part of the device they configure.
    /// </summary>
    internal static class BlockInfo
    {
        /// <summary>
        /// Block of the man-machine interface settings.
        /// </summary>
        public const int MMI = 0x3800;
    }
}
