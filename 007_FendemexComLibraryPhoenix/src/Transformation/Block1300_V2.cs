/*
 * Maps the 37-byte charger block at offset 0x1300, version 2, onto configuration setting paths and
 * relates its flags to the POCSAG RIC settings. The constructor registers a 21-byte string for the
 * charger name, then 128 one-bit flags, four per RIC for 32 RICs, packed into bytes 0x0015 to
 * 0x0024, and finally a capability for the name length. Relation overrides the base method and,
 * for each of those 128 flags, calls BlockRelation.DirectReference against the address setting of
 * the matching POCSAG RIC set. Both places build the flag paths from ChargerRicFormat, so the
 * constructor and Relation must keep producing identical strings.
 */
using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Plausibility;
using Fendemex.ComLibrary.Phoenix.Settings;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    /// <summary>
    /// Block 1300:2 (charger) of the device configuration.
    /// </summary>
    /// <remarks>
    /// <para> Offset: 0x1300 </para>
    /// <para> Size: 37 Bytes </para>
    /// </remarks>
    internal class Block1300_V2 : Block
    {
        /// <summary>
        /// Composite format for every charger RIC flag path: argument 0 is the 1-based RIC number
        /// and argument 1 the subaddress letter A to D, so string.Format(ChargerRicFormat, 3, "B")
        /// gives /Configuration/Settings/Profile/Charger/RIC3B. Because both the constructor and
        /// Relation format paths from this one constant, a change here moves the registered
        /// settings and the related settings together.
        /// </summary>
        private const string ChargerRicFormat = "/Configuration/Settings/Profile/Charger/RIC{0}{1}";

        /// <summary>
        /// Initializes a new instance of the <see cref="Block1300_V2"/> class.
        /// </summary>
        public Block1300_V2() : base(0x1300, 2, 37)
        {
            // The name covers bytes 0x0000 to 0x0014 (21 bytes), and "Charger" is passed as the
            // last argument; the RIC flags start immediately after it at 0x0015. The 21 here and
            // the capability length registered at the end of the constructor describe the same
            // field and must change together, and 21 name bytes plus 16 flag bytes make up the 37
            // passed to the base constructor.
            AddSetting(new BlockElementString(this, 0x0000, 21, "/Configuration/Settings/Profile/Charger/Name", "Charger"));
            // Flag layout: each byte carries two RICs, the odd-numbered RIC in bits 7 to 4 and the
            // next even-numbered RIC in bits 3 to 0, with subaddress A in the highest bit of each
            // nibble. The byte for RIC n is 0x0015 + (n - 1) / 2 with integer division; for RIC 5
            // C that is 0x0015 + 2 = 0x0017, and the odd RIC with letter C gives bit 5, matching
            // the entry further down. Every flag is one bit wide and passes 0 as its final
            // argument.
            AddSetting(new BlockElementBitfield(this, 0x0015, 7, 1, string.Format(ChargerRicFormat, 1, "A"), 0));
            AddSetting(new BlockElementBitfield(this, 0x0015, 6, 1, string.Format(ChargerRicFormat, 1, "B"), 0));
            AddSetting(new BlockElementBitfield(this, 0x0015, 5, 1, string.Format(ChargerRicFormat, 1, "C"), 0));
            AddSetting(new BlockElementBitfield(this, 0x0015, 4, 1, string.Format(ChargerRicFormat, 1, "D"), 0));
            // The low nibble of byte 0x0015 starts RIC 2, with A at bit 3 down to D at bit 0.
            AddSetting(new BlockElementBitfield(this, 0x0015, 3, 1, string.Format(ChargerRicFormat, 2, "A"), 0));
            AddSetting(new BlockElementBitfield(this, 0x0015, 2, 1, string.Format(ChargerRicFormat, 2, "B"), 0));
            AddSetting(new BlockElementBitfield(this, 0x0015, 1, 1, string.Format(ChargerRicFormat, 2, "C"), 0));
            // Bit 0 closes RIC 2, so the first flag byte holds RICs 1 and 2 completely.
            AddSetting(new BlockElementBitfield(this, 0x0015, 0, 1, string.Format(ChargerRicFormat, 2, "D"), 0));
            // Every later byte repeats the same two-RIC pattern: 16 bytes from 0x0015 to 0x0024
            // give 128 bits, exactly 32 RICs times four subaddresses.
            AddSetting(new BlockElementBitfield(this, 0x0016, 7, 1, string.Format(ChargerRicFormat, 3, "A"), 0));
            AddSetting(new BlockElementBitfield(this, 0x0016, 6, 1, string.Format(ChargerRicFormat, 3, "B"), 0));
            AddSetting(new BlockElementBitfield(this, 0x0016, 5, 1, string.Format(ChargerRicFormat, 3, "C"), 0));
            AddSetting(new BlockElementBitfield(this, 0x0016, 4, 1, string.Format(ChargerRicFormat, 3, "D"), 0));
            AddSetting(new BlockElementBitfield(this, 0x0016, 3, 1, string.Format(ChargerRicFormat, 4, "A"), 0));
            AddSetting(new BlockElementBitfield(this, 0x0016, 2, 1, string.Format(ChargerRicFormat, 4, "B"), 0));
            AddSetting(new BlockElementBitfield(this, 0x0016, 1, 1, string.Format(ChargerRicFormat, 4, "C"), 0));
            AddSetting(new BlockElementBitfield(this, 0x0016, 0, 1, string.Format(ChargerRicFormat, 4, "D"), 0));
            // Byte 0x0017 holds RICs 5 and 6; for RIC 6 D the formula gives 0x0015 + (6 - 1) / 2 =
            // 0x0017, the even RIC takes the low nibble, and D is bit 0.
            AddSetting(new BlockElementBitfield(this, 0x0017, 7, 1, string.Format(ChargerRicFormat, 5, "A"), 0));
            AddSetting(new BlockElementBitfield(this, 0x0017, 6, 1, string.Format(ChargerRicFormat, 5, "B"), 0));
            AddSetting(new BlockElementBitfield(this, 0x0017, 5, 1, string.Format(ChargerRicFormat, 5, "C"), 0));
            AddSetting(new BlockElementBitfield(this, 0x0017, 4, 1, string.Format(ChargerRicFormat, 5, "D"), 0));
            AddSetting(new BlockElementBitfield(this, 0x0017, 3, 1, string.Format(ChargerRicFormat, 6, "A"), 0));
            AddSetting(new BlockElementBitfield(this, 0x0017, 2, 1, string.Format(ChargerRicFormat, 6, "B"), 0));
            AddSetting(new BlockElementBitfield(this, 0x0017, 1, 1, string.Format(ChargerRicFormat, 6, "C"), 0));
            AddSetting(new BlockElementBitfield(this, 0x0017, 0, 1, string.Format(ChargerRicFormat, 6, "D"), 0));
            AddSetting(new BlockElementBitfield(this, 0x0018, 7, 1, string.Format(ChargerRicFormat, 7, "A"), 0));
            AddSetting(new BlockElementBitfield(this, 0x0018, 6, 1, string.Format(ChargerRicFormat, 7, "B"), 0));
            AddSetting(new BlockElementBitfield(this, 0x0018, 5, 1, string.Format(ChargerRicFormat, 7, "C"), 0));
            AddSetting(new BlockElementBitfield(this, 0x0018, 4, 1, string.Format(ChargerRicFormat, 7, "D"), 0));
            AddSetting(new BlockElementBitfield(this, 0x0018, 3, 1, string.Format(ChargerRicFormat, 8, "A"), 0));
            AddSetting(new BlockElementBitfield(this, 0x0018, 2, 1, string.Format(ChargerRicFormat, 8, "B"), 0));
            AddSetting(new BlockElementBitfield(this, 0x0018, 1, 1, string.Format(ChargerRicFormat, 8, "C"), 0));
            AddSetting(new BlockElementBitfield(this, 0x0018, 0, 1, string.Format(ChargerRicFormat, 8, "D"), 0));
            AddSetting(new BlockElementBitfield(this, 0x0019, 7, 1, string.Format(ChargerRicFormat, 9, "A"), 0));
            AddSetting(new BlockElementBitfield(this, 0x0019, 6, 1, string.Format(ChargerRicFormat, 9, "B"), 0));
            AddSetting(new BlockElementBitfield(this, 0x0019, 5, 1, string.Format(ChargerRicFormat, 9, "C"), 0));
            AddSetting(new BlockElementBitfield(this, 0x0019, 4, 1, string.Format(ChargerRicFormat, 9, "D"), 0));
            AddSetting(new BlockElementBitfield(this, 0x0019, 3, 1, string.Format(ChargerRicFormat, 10, "A"), 0));
            AddSetting(new BlockElementBitfield(this, 0x0019, 2, 1, string.Format(ChargerRicFormat, 10, "B"), 0));
            AddSetting(new BlockElementBitfield(this, 0x0019, 1, 1, string.Format(ChargerRicFormat, 10, "C"), 0));
            AddSetting(new BlockElementBitfield(this, 0x0019, 0, 1, string.Format(ChargerRicFormat, 10, "D"), 0));
            AddSetting(new BlockElementBitfield(this, 0x001A, 7, 1, string.Format(ChargerRicFormat, 11, "A"), 0));
            AddSetting(new BlockElementBitfield(this, 0x001A, 6, 1, string.Format(ChargerRicFormat, 11, "B"), 0));
            AddSetting(new BlockElementBitfield(this, 0x001A, 5, 1, string.Format(ChargerRicFormat, 11, "C"), 0));
            AddSetting(new BlockElementBitfield(this, 0x001A, 4, 1, string.Format(ChargerRicFormat, 11, "D"), 0));
            AddSetting(new BlockElementBitfield(this, 0x001A, 3, 1, string.Format(ChargerRicFormat, 12, "A"), 0));
            AddSetting(new BlockElementBitfield(this, 0x001A, 2, 1, string.Format(ChargerRicFormat, 12, "B"), 0));
            AddSetting(new BlockElementBitfield(this, 0x001A, 1, 1, string.Format(ChargerRicFormat, 12, "C"), 0));
            AddSetting(new BlockElementBitfield(this, 0x001A, 0, 1, string.Format(ChargerRicFormat, 12, "D"), 0));
            AddSetting(new BlockElementBitfield(this, 0x001B, 7, 1, string.Format(ChargerRicFormat, 13, "A"), 0));
            AddSetting(new BlockElementBitfield(this, 0x001B, 6, 1, string.Format(ChargerRicFormat, 13, "B"), 0));
            AddSetting(new BlockElementBitfield(this, 0x001B, 5, 1, string.Format(ChargerRicFormat, 13, "C"), 0));
            AddSetting(new BlockElementBitfield(this, 0x001B, 4, 1, string.Format(ChargerRicFormat, 13, "D"), 0));
            AddSetting(new BlockElementBitfield(this, 0x001B, 3, 1, string.Format(ChargerRicFormat, 14, "A"), 0));
            AddSetting(new BlockElementBitfield(this, 0x001B, 2, 1, string.Format(ChargerRicFormat, 14, "B"), 0));
            AddSetting(new BlockElementBitfield(this, 0x001B, 1, 1, string.Format(ChargerRicFormat, 14, "C"), 0));
            AddSetting(new BlockElementBitfield(this, 0x001B, 0, 1, string.Format(ChargerRicFormat, 14, "D"), 0));
            AddSetting(new BlockElementBitfield(this, 0x001C, 7, 1, string.Format(ChargerRicFormat, 15, "A"), 0));
            AddSetting(new BlockElementBitfield(this, 0x001C, 6, 1, string.Format(ChargerRicFormat, 15, "B"), 0));
            AddSetting(new BlockElementBitfield(this, 0x001C, 5, 1, string.Format(ChargerRicFormat, 15, "C"), 0));
            AddSetting(new BlockElementBitfield(this, 0x001C, 4, 1, string.Format(ChargerRicFormat, 15, "D"), 0));
            AddSetting(new BlockElementBitfield(this, 0x001C, 3, 1, string.Format(ChargerRicFormat, 16, "A"), 0));
            AddSetting(new BlockElementBitfield(this, 0x001C, 2, 1, string.Format(ChargerRicFormat, 16, "B"), 0));
            AddSetting(new BlockElementBitfield(this, 0x001C, 1, 1, string.Format(ChargerRicFormat, 16, "C"), 0));
            AddSetting(new BlockElementBitfield(this, 0x001C, 0, 1, string.Format(ChargerRicFormat, 16, "D"), 0));
            // Byte 0x001D: (17 - 1) / 2 = 8 and 0x0015 + 8 = 0x001D, so this byte carries RICs 17
            // and 18.
            AddSetting(new BlockElementBitfield(this, 0x001D, 7, 1, string.Format(ChargerRicFormat, 17, "A"), 0));
            AddSetting(new BlockElementBitfield(this, 0x001D, 6, 1, string.Format(ChargerRicFormat, 17, "B"), 0));
            AddSetting(new BlockElementBitfield(this, 0x001D, 5, 1, string.Format(ChargerRicFormat, 17, "C"), 0));
            AddSetting(new BlockElementBitfield(this, 0x001D, 4, 1, string.Format(ChargerRicFormat, 17, "D"), 0));
            AddSetting(new BlockElementBitfield(this, 0x001D, 3, 1, string.Format(ChargerRicFormat, 18, "A"), 0));
            AddSetting(new BlockElementBitfield(this, 0x001D, 2, 1, string.Format(ChargerRicFormat, 18, "B"), 0));
            AddSetting(new BlockElementBitfield(this, 0x001D, 1, 1, string.Format(ChargerRicFormat, 18, "C"), 0));
            AddSetting(new BlockElementBitfield(this, 0x001D, 0, 1, string.Format(ChargerRicFormat, 18, "D"), 0));
            AddSetting(new BlockElementBitfield(this, 0x001E, 7, 1, string.Format(ChargerRicFormat, 19, "A"), 0));
            AddSetting(new BlockElementBitfield(this, 0x001E, 6, 1, string.Format(ChargerRicFormat, 19, "B"), 0));
            AddSetting(new BlockElementBitfield(this, 0x001E, 5, 1, string.Format(ChargerRicFormat, 19, "C"), 0));
            AddSetting(new BlockElementBitfield(this, 0x001E, 4, 1, string.Format(ChargerRicFormat, 19, "D"), 0));
            AddSetting(new BlockElementBitfield(this, 0x001E, 3, 1, string.Format(ChargerRicFormat, 20, "A"), 0));
            AddSetting(new BlockElementBitfield(this, 0x001E, 2, 1, string.Format(ChargerRicFormat, 20, "B"), 0));
            AddSetting(new BlockElementBitfield(this, 0x001E, 1, 1, string.Format(ChargerRicFormat, 20, "C"), 0));
            AddSetting(new BlockElementBitfield(this, 0x001E, 0, 1, string.Format(ChargerRicFormat, 20, "D"), 0));
            // Each line states its byte, bit and RIC number separately, so an edited entry must
            // keep all three consistent with the formula given at the first flag.
            AddSetting(new BlockElementBitfield(this, 0x001F, 7, 1, string.Format(ChargerRicFormat, 21, "A"), 0));
            AddSetting(new BlockElementBitfield(this, 0x001F, 6, 1, string.Format(ChargerRicFormat, 21, "B"), 0));
            AddSetting(new BlockElementBitfield(this, 0x001F, 5, 1, string.Format(ChargerRicFormat, 21, "C"), 0));
            AddSetting(new BlockElementBitfield(this, 0x001F, 4, 1, string.Format(ChargerRicFormat, 21, "D"), 0));
            AddSetting(new BlockElementBitfield(this, 0x001F, 3, 1, string.Format(ChargerRicFormat, 22, "A"), 0));
            AddSetting(new BlockElementBitfield(this, 0x001F, 2, 1, string.Format(ChargerRicFormat, 22, "B"), 0));
            AddSetting(new BlockElementBitfield(this, 0x001F, 1, 1, string.Format(ChargerRicFormat, 22, "C"), 0));
            AddSetting(new BlockElementBitfield(this, 0x001F, 0, 1, string.Format(ChargerRicFormat, 22, "D"), 0));
            AddSetting(new BlockElementBitfield(this, 0x0020, 7, 1, string.Format(ChargerRicFormat, 23, "A"), 0));
            AddSetting(new BlockElementBitfield(this, 0x0020, 6, 1, string.Format(ChargerRicFormat, 23, "B"), 0));
            AddSetting(new BlockElementBitfield(this, 0x0020, 5, 1, string.Format(ChargerRicFormat, 23, "C"), 0));
            AddSetting(new BlockElementBitfield(this, 0x0020, 4, 1, string.Format(ChargerRicFormat, 23, "D"), 0));
            AddSetting(new BlockElementBitfield(this, 0x0020, 3, 1, string.Format(ChargerRicFormat, 24, "A"), 0));
            AddSetting(new BlockElementBitfield(this, 0x0020, 2, 1, string.Format(ChargerRicFormat, 24, "B"), 0));
            AddSetting(new BlockElementBitfield(this, 0x0020, 1, 1, string.Format(ChargerRicFormat, 24, "C"), 0));
            AddSetting(new BlockElementBitfield(this, 0x0020, 0, 1, string.Format(ChargerRicFormat, 24, "D"), 0));
            AddSetting(new BlockElementBitfield(this, 0x0021, 7, 1, string.Format(ChargerRicFormat, 25, "A"), 0));
            AddSetting(new BlockElementBitfield(this, 0x0021, 6, 1, string.Format(ChargerRicFormat, 25, "B"), 0));
            AddSetting(new BlockElementBitfield(this, 0x0021, 5, 1, string.Format(ChargerRicFormat, 25, "C"), 0));
            AddSetting(new BlockElementBitfield(this, 0x0021, 4, 1, string.Format(ChargerRicFormat, 25, "D"), 0));
            AddSetting(new BlockElementBitfield(this, 0x0021, 3, 1, string.Format(ChargerRicFormat, 26, "A"), 0));
            AddSetting(new BlockElementBitfield(this, 0x0021, 2, 1, string.Format(ChargerRicFormat, 26, "B"), 0));
            AddSetting(new BlockElementBitfield(this, 0x0021, 1, 1, string.Format(ChargerRicFormat, 26, "C"), 0));
            AddSetting(new BlockElementBitfield(this, 0x0021, 0, 1, string.Format(ChargerRicFormat, 26, "D"), 0));
            AddSetting(new BlockElementBitfield(this, 0x0022, 7, 1, string.Format(ChargerRicFormat, 27, "A"), 0));
            AddSetting(new BlockElementBitfield(this, 0x0022, 6, 1, string.Format(ChargerRicFormat, 27, "B"), 0));
            AddSetting(new BlockElementBitfield(this, 0x0022, 5, 1, string.Format(ChargerRicFormat, 27, "C"), 0));
            AddSetting(new BlockElementBitfield(this, 0x0022, 4, 1, string.Format(ChargerRicFormat, 27, "D"), 0));
            AddSetting(new BlockElementBitfield(this, 0x0022, 3, 1, string.Format(ChargerRicFormat, 28, "A"), 0));
            AddSetting(new BlockElementBitfield(this, 0x0022, 2, 1, string.Format(ChargerRicFormat, 28, "B"), 0));
            AddSetting(new BlockElementBitfield(this, 0x0022, 1, 1, string.Format(ChargerRicFormat, 28, "C"), 0));
            AddSetting(new BlockElementBitfield(this, 0x0022, 0, 1, string.Format(ChargerRicFormat, 28, "D"), 0));
            AddSetting(new BlockElementBitfield(this, 0x0023, 7, 1, string.Format(ChargerRicFormat, 29, "A"), 0));
            AddSetting(new BlockElementBitfield(this, 0x0023, 6, 1, string.Format(ChargerRicFormat, 29, "B"), 0));
            AddSetting(new BlockElementBitfield(this, 0x0023, 5, 1, string.Format(ChargerRicFormat, 29, "C"), 0));
            AddSetting(new BlockElementBitfield(this, 0x0023, 4, 1, string.Format(ChargerRicFormat, 29, "D"), 0));
            AddSetting(new BlockElementBitfield(this, 0x0023, 3, 1, string.Format(ChargerRicFormat, 30, "A"), 0));
            AddSetting(new BlockElementBitfield(this, 0x0023, 2, 1, string.Format(ChargerRicFormat, 30, "B"), 0));
            AddSetting(new BlockElementBitfield(this, 0x0023, 1, 1, string.Format(ChargerRicFormat, 30, "C"), 0));
            AddSetting(new BlockElementBitfield(this, 0x0023, 0, 1, string.Format(ChargerRicFormat, 30, "D"), 0));
            AddSetting(new BlockElementBitfield(this, 0x0024, 7, 1, string.Format(ChargerRicFormat, 31, "A"), 0));
            AddSetting(new BlockElementBitfield(this, 0x0024, 6, 1, string.Format(ChargerRicFormat, 31, "B"), 0));
            AddSetting(new BlockElementBitfield(this, 0x0024, 5, 1, string.Format(ChargerRicFormat, 31, "C"), 0));
            AddSetting(new BlockElementBitfield(this, 0x0024, 4, 1, string.Format(ChargerRicFormat, 31, "D"), 0));
            // RIC 32 takes the low nibble of 0x0024, the last byte of the block; a RIC 33 would
            // need a byte beyond the declared size of 37.
            AddSetting(new BlockElementBitfield(this, 0x0024, 3, 1, string.Format(ChargerRicFormat, 32, "A"), 0));
            AddSetting(new BlockElementBitfield(this, 0x0024, 2, 1, string.Format(ChargerRicFormat, 32, "B"), 0));
            AddSetting(new BlockElementBitfield(this, 0x0024, 1, 1, string.Format(ChargerRicFormat, 32, "C"), 0));
            AddSetting(new BlockElementBitfield(this, 0x0024, 0, 1, string.Format(ChargerRicFormat, 32, "D"), 0));
            // Publishes the 21-byte limit of the name string registered first, under a
            // capabilities path rather than a settings path.
            AddCapability("/Configuration/Capabilities/Profile/Charger/Name/Length", 21);
        }

        /// <inheritdoc/>
        protected override void Relation(Configuration configuration, StorageBlockDefinition storageDefinition, Report report)
        {
            // Walks RIC numbers 1 through 32, the same range the constructor registers, since 33
            // is an exclusive bound. The charger paths count from 1 while the POCSAG set index
            // counts from 0, so i - 1 pairs RIC1 with Set0 and RIC32 with Set31.
            for (int i = 1; i < 33; i++)
            {
                // Each of the four subaddress flags of RIC i goes to BlockRelation.DirectReference
                // together with the address path of POCSAG set i - 1, the configuration and report
                // that Relation received, and Classification.Warning; the two trailing zeros are
                // the same for every call. For i = 7 this first call pairs
                // /Configuration/Settings/Profile/Charger/RIC7A with the Set6 address path that
                // Path builds from its format string and index.
                BlockRelation.DirectReference(configuration, report, Classification.Warning, string.Format(ChargerRicFormat, i, "A"), Path("/Configuration/Settings/Pocsag/RIC/Set{0}/Address", i - 1), 0, 0);
                BlockRelation.DirectReference(configuration, report, Classification.Warning, string.Format(ChargerRicFormat, i, "B"), Path("/Configuration/Settings/Pocsag/RIC/Set{0}/Address", i - 1), 0, 0);
                BlockRelation.DirectReference(configuration, report, Classification.Warning, string.Format(ChargerRicFormat, i, "C"), Path("/Configuration/Settings/Pocsag/RIC/Set{0}/Address", i - 1), 0, 0);
                // The letters A to D here must match those used in the constructor so that both
                // sides name the same path strings.
                BlockRelation.DirectReference(configuration, report, Classification.Warning, string.Format(ChargerRicFormat, i, "D"), Path("/Configuration/Settings/Pocsag/RIC/Set{0}/Address", i - 1), 0, 0);
            }
        }
    }
}
