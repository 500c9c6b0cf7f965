namespace Fendemex.ComLibrary.Phoenix.Add_Ons
{
    /// <summary>
    /// Subcommands on SAPI.OAP.
    /// </summary>
    public enum OapCommand : byte
    {
        /// <summary>
        /// Lists the feature flags the device offers: confirm is the subcommand and 4 flag bytes.
        /// </summary>
        OfferedFeatureFlags = 0x20,
    }
}
