/*
 * Lays out an 18-byte block of analog decoder settings and adds one cross-field check on top of
 * the per-element ranges. The constructor maps each byte offset to a configuration path with a
 * default, a minimum and a maximum, and reads the two-byte values big-endian. Relation is then
 * given a configuration and a report. It adds warnings when a squelch lower bound exceeds its
 * upper bound, checking the 25 kHz pair and then the 12 kHz pair, and changes no values.
 */
using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Plausibility;
using Fendemex.ComLibrary.Phoenix.Settings;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    internal class Block4C00_V3 : Block
    {
        /// <summary>
        /// Offsets 0 through 17 fill all 18 bytes passed to the base with no gap, because the
        /// two-byte values at 3, 5, 10 and 14 each take the following byte as well.
        /// </summary>
        public Block4C00_V3()
            : base(0x4C00, 3, 18)
        {
            this.AddSetting(new BlockElementUInt8(this, 0, "/Configuration/Settings/Analog/Decoder/Modulation", 0x00, 0x00, 0x01));
            this.AddSetting(new BlockElementUInt8(this, 1, "/Configuration/Settings/Analog/Decoder/MultiChannel/Behaviour", 0x00, 0x00, 0x01));
            this.AddSetting(new BlockElementUInt8(this, 2, "/Configuration/Settings/Analog/Decoder/Call/Termination", 0x02, 0x00, 0x02));
            this.AddSetting(new BlockElementUInt16(this, 3, ByteOrder.BigEndian, "/Configuration/Settings/Analog/Decoder/Call/Duration", 30, 1, 300));
            this.AddSetting(new BlockElementUInt16(this, 5, ByteOrder.BigEndian, "/Configuration/Settings/Analog/Decoder/Call/SquelchTimeout", 30, 0, 300));
            this.AddSetting(new BlockElementUInt8(this, 7, "/Configuration/Settings/Analog/Decoder/Call/SquelchDelayed", 0x00, 0x00, 0x01));
            // The default window of 90 to 110 satisfies the lower-not-above-upper rule in
            // Relation, but the element range of 0 to 255 alone does not enforce that order.
            this.AddSetting(new BlockElementUInt8(this, 8, "/Configuration/Settings/Analog/Decoder/ChannelSpacing25kHz/Squelch/Lower", 90, 0, 255));
            this.AddSetting(new BlockElementUInt8(this, 9, "/Configuration/Settings/Analog/Decoder/ChannelSpacing25kHz/Squelch/Upper", 110, 0, 255));
            this.AddSetting(new BlockElementUInt16(this, 10, ByteOrder.BigEndian, "/Configuration/Settings/Analog/Decoder/ChannelSpacing25kHz/FilterPassFrequency", 3000, 1000, 5000));
            this.AddSetting(new BlockElementUInt8(this, 12, "/Configuration/Settings/Analog/Decoder/ChannelSpacing12kHz/Squelch/Lower", 90, 0, 255));
            this.AddSetting(new BlockElementUInt8(this, 13, "/Configuration/Settings/Analog/Decoder/ChannelSpacing12kHz/Squelch/Upper", 110, 0, 255));
            this.AddSetting(new BlockElementUInt16(this, 14, ByteOrder.BigEndian, "/Configuration/Settings/Analog/Decoder/ChannelSpacing12kHz/FilterPassFrequency", 2500, 1000, 5000));
            this.AddSetting(new BlockElementUInt8(this, 16, "/Configuration/Settings/Analog/Decoder/PriorityScanInterval", 0x05, 0x00, 0xFF));
            this.AddSetting(new BlockElementUInt8(this, 17, "/Configuration/Settings/Analog/Decoder/MessageDelay", 0x00, 0x00, 0xFF));
        }

        protected override void Relation(Fendemex.ComLibrary.Phoenix.Settings.Configuration configuration, StorageBlockDefinition storageDefinition, Report report)
        {
            Issue err;

            // "/Configuration/Settings/Analog/Decoder/ChannelSpacing25kHz/Squelch/Lower",
            byte lower25kHz;
            // A null Issue means the read succeeded. The ?? on the next read skips the upper value
            // once the lower read failed. upper25kHz starts at 0 because the skipped out argument
            // would otherwise leave it unassigned.
            err = configuration.GetByte("/Configuration/Settings/Analog/Decoder/ChannelSpacing25kHz/Squelch/Lower", out lower25kHz);
            byte upper25kHz = 0;
            err = err ?? configuration.GetByte("/Configuration/Settings/Analog/Decoder/ChannelSpacing25kHz/Squelch/Upper", out upper25kHz);
            // Equal bounds pass. With lower 120 and upper 110, both paths get a warning: the lower
            // with range [0, 110] and the upper with range [120, 255], so moving either value
            // clears it.
            if (err == null && lower25kHz > upper25kHz)
            {
                report.Add(new OutOfRangeIssue(Classification.Warning, "/Configuration/Settings/Analog/Decoder/ChannelSpacing25kHz/Squelch/Lower", new int[] { 0, upper25kHz }, lower25kHz));
                report.Add(new OutOfRangeIssue(Classification.Warning, "/Configuration/Settings/Analog/Decoder/ChannelSpacing25kHz/Squelch/Upper", new int[] { lower25kHz, 255 }, upper25kHz));
            }

            // "/Configuration/Settings/Analog/Decoder/ChannelSpacing12kHz/Squelch/Lower",
            byte lower12kHz;
            // err is overwritten here rather than chained, so a failed 25 kHz read does not stop
            // the 12 kHz pair from being checked.
            err = configuration.GetByte("/Configuration/Settings/Analog/Decoder/ChannelSpacing12kHz/Squelch/Lower", out lower12kHz);
            byte upper12kHz = 0;
            err = err ?? configuration.GetByte("/Configuration/Settings/Analog/Decoder/ChannelSpacing12kHz/Squelch/Upper", out upper12kHz);
            if (err == null && lower12kHz > upper12kHz)
            {
                report.Add(new OutOfRangeIssue(Classification.Warning, "/Configuration/Settings/Analog/Decoder/ChannelSpacing12kHz/Squelch/Lower", new int[] { 0, upper12kHz }, lower12kHz));
                report.Add(new OutOfRangeIssue(Classification.Warning, "/Configuration/Settings/Analog/Decoder/ChannelSpacing12kHz/Squelch/Upper", new int[] { lower12kHz, 255 }, upper12kHz));
            }
        }
    }
}
