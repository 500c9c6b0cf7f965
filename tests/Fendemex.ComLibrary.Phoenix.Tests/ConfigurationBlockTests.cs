/*
 * Tests Configuration against storage blocks. Values set by path are encoded into blocks and
 * decoded back. Configured bits are tracked as a selection within a block, and a partly selected
 * byte is merged with device data. Plausibility adds an issue for an out-of-range value. Default
 * values are checked for two power block versions, and BlockManager filters a block directory by
 * access flags.
 */
using System.Collections.Generic;
using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Plausibility;
using Fendemex.ComLibrary.Phoenix.Settings;
using Fendemex.ComLibrary.Phoenix.Transformation;
using Xunit;

namespace Fendemex.ComLibrary.Phoenix.Tests
{
    public class ConfigurationBlockTests
    {
        // MMI block 0x3800 V19 (bitfields and numbers) and startup text block 0x3210 V0 (string);
        // flags 0x03 = readable and writeable.
        private static readonly StorageBlockDefinition Mmi = new StorageBlockDefinition(0x3800, 19, 11, 0x03);
        private static readonly StorageBlockDefinition StartupText = new StorageBlockDefinition(0x3210, 0, 0x40, 0x03);

        /// <summary>
        /// Contrast, Interval and Repetition lie in the MMI block, and Text lies in the startup
        /// text block, so setting all four touches both definitions.
        /// </summary>
        private const string Contrast = "/Configuration/Settings/MMI/Contrast";
        private const string Interval = "/Configuration/Settings/MMI/Message/Reminder/Custom/Interval";
        private const string Repetition = "/Configuration/Settings/MMI/Message/Reminder/Custom/Repetition";
        private const string Text = "/Configuration/Settings/MMI/Startup/Text";

        [Fact]
        public void EncodeThenDecodeGivesTheSameValues()
        {
            var configuration = new Configuration();
            configuration.SetByte(Contrast, 5);
            configuration.SetByte("/Configuration/Settings/MMI/Backlight/Mode", 0);
            configuration.SetUInt16(Interval, 600);
            configuration.SetString(Text, "Hello");

            // Two definitions give two blocks, one holding the MMI values and one the startup
            // text.
            Assert.True(configuration.Encode(new List<StorageBlockDefinition> { Mmi, StartupText }, out List<StorageBlock> blocks));
            Assert.Equal(2, blocks.Count);

            var decoded = new Configuration();
            // A fresh Configuration is filled only from the encoded blocks, so each assert below
            // proves a value made the round trip; the zero Backlight/Mode value is checked as
            // well.
            Assert.True(decoded.Decode(blocks));
            Assert.Equal(5, decoded.GetByte(Contrast));
            Assert.Equal(0, decoded.GetByte("/Configuration/Settings/MMI/Backlight/Mode"));
            Assert.Equal(600, decoded.GetUInt16(Interval));
            Assert.Equal("Hello", decoded.GetString(Text));
            // Elements without a configured value decode to their defaults.
            Assert.Equal(1, decoded.GetByte(Repetition));
        }

        [Fact]
        public void OnlyConfiguredBitsAreSelectedAndPartialBytesMergeWithTheDevice()
        {
            var configuration = new Configuration();
            configuration.SetByte(Contrast, 5);      // byte 0, bits 0-2
            configuration.SetByte(Repetition, 3);    // byte 4
            configuration.Encode(new List<StorageBlockDefinition> { Mmi }, out List<StorageBlock> blocks);
            StorageBlock block = blocks[0];

            // Across all Mmi.Size bytes the selection is incomplete, and byte 0 is reported as
            // partial because Contrast covers only its bits 0-2. Byte 4 holds all of Repetition,
            // so it is fully selected with no partial bytes.
            Assert.False(block.IsDataSelected(0, Mmi.Size, out IList<int> partial));
            Assert.Equal(new[] { 0 }, partial);
            Assert.True(block.IsDataSelected(4, 1, out partial));
            Assert.Empty(partial);

            // The merge TaskStorageWrite does for a partly selected byte: selected bits from the
            // new data, the others from the device.
            const byte device = 0xAA;
            // The mask is 0x07, the Contrast bits. Worked through: the new data & 0x07 gives 0x05
            // (contrast 5), and 0xAA & ~0x07 gives 0xA8, so the merged byte is 0xA8 | 0x05 = 0xAD.
            byte mask = block.GetSelectionForData(0);
            Assert.Equal(0x07, mask);
            block.Data[0] = (byte)((block.Data[0] & mask) | (device & ~mask));
            // Once merged, byte 0 holds a complete value and is marked fully selected, so it is
            // written as a whole byte.
            block.SetSelectedData(0, 1, true);
            Assert.Equal(0xAD, block.Data[0]);

            // Only the selected runs are written.
            Assert.True(block.GetSelectedRange(0, out int offset, out int length));
            Assert.Equal((0, 1), (offset, length));
            Assert.True(block.GetSelectedRange(1, out offset, out length));
            Assert.Equal((4, 1), (offset, length));
            Assert.False(block.GetSelectedRange(5, out offset, out length));
        }

        [Fact]
        public void ValueOutOfRangeAddsAnIssue()
        {
            var configuration = new Configuration();
            configuration.SetByte(Contrast, 5);
            configuration.SetUInt16(Interval, 600);
            configuration.SetString(Text, "Hello");
            var report = new Report();
            // The issue count with valid values is taken as a baseline, so the test depends only
            // on the one extra issue and not on whatever else the block reports.
            BlockManager.Instance.Get(Mmi).Plausibility(configuration, Mmi, CheckThoroughness.Block, report);
            int inRange = report.Count();

            configuration.SetUInt16(Interval, 5000);   // range 1-3600
            report = new Report();
            BlockManager.Instance.Get(Mmi).Plausibility(configuration, Mmi, CheckThoroughness.Block, report);
            Assert.Equal(inRange + 1, report.Count());
        }

        [Fact]
        public void PowerBlockDefaultsWarnBeforePowerSaveInEachVersion()
        {
            // Both versions of the power block 0x2C00 are defaulted on their own, so each
            // version's defaults must keep the power-save threshold below the lithium polymer
            // warning threshold.
            foreach (var power in new[] { new StorageBlockDefinition(0x2C00, 0, 32, 0x03), new StorageBlockDefinition(0x2C00, 1, 28, 0x03) })
            {
                var configuration = new Configuration();
                configuration.Default(new List<StorageBlockDefinition> { power }, true);
                Assert.True(configuration.GetUInt16(Configuration.PathPowerVpowersave) < configuration.GetUInt16(Configuration.PathPowerVwarnLithiumPolymer), "version " + power.Version);
            }
        }

        [Fact]
        public void DirectoryFilterKeepsBlocksByAccessFlags()
        {
            // Filter changes the list in place and keeps its order. With these arguments the 0x01
            // block is dropped, while the 0x02 block and Mmi with 0x03 stay, so a block needs the
            // 0x02 flag to pass.
            var readOnly = new StorageBlockDefinition(0x3800, 19, 11, 0x01);
            var writeOnly = new StorageBlockDefinition(0x3210, 0, 0x40, 0x02);
            var directory = new List<StorageBlockDefinition> { readOnly, writeOnly, Mmi };
            BlockManager.Instance.Filter(directory, false, true);
            Assert.Equal(new[] { writeOnly, Mmi }, directory);
        }
    }
}
