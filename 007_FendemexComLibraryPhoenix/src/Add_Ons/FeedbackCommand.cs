namespace Fendemex.ComLibrary.Phoenix.Add_Ons
{
    /// <summary>
    /// Subcommands on SAPI.FBK (feedback payload).
    /// </summary>
    public enum FeedbackCommand : byte
    {
        /// <summary>
        /// Lists the payload items the device offers: confirm is the subcommand, a count n and n
        /// payload bytes.
        /// </summary>
        OfferedPayloadList = 0x10,
    }
}
