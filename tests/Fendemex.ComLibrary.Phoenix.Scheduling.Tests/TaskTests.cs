/*
 * Runs each scheduling task against a simulated pager reached through a byte pipe, then checks
 * both the task's result and what the pager saw. The pager records every request as a SAPI byte
 * and a payload, so Requests can count commands by their first payload byte and show whether a
 * task took the extended path or not. The storage tests read the directory first, because the read
 * and write tasks take its block list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Protocol;
using Fendemex.ComLibrary.Phoenix.Scheduling.Tasks;
using Fendemex.ComLibrary.Phoenix.Settings;
using PagerSimulator;
using Xunit;

namespace Fendemex.ComLibrary.Phoenix.Scheduling.Tests
{
    /// <summary>
    /// The tasks against the simulated pager over a byte pipe. Each task gets a new protocol
    /// handler, as the app does.
    /// </summary>
    public class TaskTests
    {
        /// <summary>
        /// The SAPI byte under which the storage commands counted below travel.
        /// </summary>
        private const byte Nvm = 0x14;

        private readonly PhoenixPager pager = new PhoenixPager("PX1234");
        private readonly PipeConnection connection;

        public TaskTests()
        {
            connection = new PipeConnection(pager);
        }

        /// <summary>
        /// Each run opens a new ProtocolHandler over the shared connection and disposes of it once
        /// Execute returns.
        /// </summary>
        private Result Run(ITask task)
        {
            using (var handler = new ProtocolHandler(connection))
            {
                return task.Execute(null, handler, null);
            }
        }

        /// <summary>
        /// Reads the storage directory; the read and write tasks work on the block list it returns.
        /// </summary>
        private List<StorageBlockDefinition> Directory()
        {
            var task = new TaskStorageDirectory();
            Assert.Equal(Result.Success, Run(task));
            return task.BlockList;
        }

        /// <summary>
        /// Counts the requests the pager received under this SAPI whose payload starts with this
        /// command byte.
        /// </summary>
        private int Requests(byte sapi, byte command)
        {
            return pager.Received.Count(f => f.Key == sapi && f.Value[0] == command);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void StorageDirectoryIsThePagersDirectory(bool extended)
        {
            pager.Extended = extended;

            List<StorageBlockDefinition> directory = Directory();

            // Both lists are compared in order, one string per block, so the directory must list
            // every block in the pager's order, with a size equal to its data length.
            Assert.Equal(
                pager.Blocks.Select(b => $"{b.Id:X4} {b.Version} {b.Data.Length} {b.Flags}"),
                directory.Select(d => $"{d.Id:X4} {d.Version} {d.Size} {d.Flags}"));
            // Command 0x44 goes out exactly once for an extended pager, and some other number of
            // times otherwise.
            Assert.Equal(extended, Requests(Nvm, 0x44) == 1);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void StorageReadDecodesTheImagesValues(bool extended)
        {
            pager.Extended = extended;
            List<StorageBlockDefinition> directory = Directory();

            var read = new TaskStorageRead(directory);
            Assert.Equal(Result.Success, Run(read));

            Configuration cfg = read.Configuration;
            Assert.Equal(2, cfg.GetByte("/Configuration/Settings/MMI/Message/Fontsize"));
            Assert.Equal(180, cfg.GetUInt16("/Configuration/Settings/MMI/Message/Reminder/Custom/Interval"));
            Assert.Equal("Fendemex", cfg.GetString("/Configuration/Settings/MMI/Startup/Text"));
            Assert.Equal("Alarm", cfg.GetString("/Configuration/Settings/Bundle/Set0/Name"));
            Assert.Equal(0x2E, cfg.GetByte("/Configuration/Settings/Melody/Mapping/Tone3"));
            Assert.Equal("Audio 1", cfg.GetString("/Configuration/Audio/Set0/Name"));
            Assert.Equal(3, cfg.GetByte("/Configuration/Settings/BLE/Customization/Display"));
            Assert.Equal("PX1234", cfg.GetString("/Configuration/System/Serialnumber"));
            // The capabilities the directory task read stay known for this connection.
            Assert.Equal(extended, Requests(Nvm, 0x40) > 0);
            // An extended pager is read with 0x40 and never with 0x00; any other pager is read
            // with 0x00 at least once and never with 0x40.
            Assert.Equal(extended, Requests(Nvm, 0x00) == 0);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void StorageWriteOfOneSettingChangesOnlyItsBits(bool extended)
        {
            pager.Extended = extended;
            List<StorageBlockDefinition> directory = Directory();
            // Clone copies each block's bytes, so the snapshot keeps the values from before the
            // write, whatever the write does to the pager's arrays.
            Dictionary<int, byte[]> before = pager.Blocks.ToDictionary(b => b.Id, b => (byte[])b.Data.Clone());

            var cfg = new Configuration();
            cfg.SetByte("/Configuration/Settings/MMI/Message/SmoothScrolling", 1);
            Assert.Equal(Result.Success, Run(new TaskStorageWrite(cfg, directory)));

            // Byte 8 of 0x3800 was 0x13 (font size 2, word wrap, preview); only bit 2 is set.
            before[0x3800][8] = 0x17;
            // The version block is left out because its contents change; a block missing from the
            // snapshot would make the lookup throw.
            foreach (PagerBlock block in pager.Blocks.Where(b => b.Id != 0xE101))
            {
                Assert.Equal(before[block.Id], block.Data);
            }
            // The version block is written first, as the task intends.
            Assert.StartsWith(typeof(Task).Assembly.GetName().Version.ToString(), Encoding.ASCII.GetString(pager.Block(0xE101).Data));
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void StorageWriteWritesOnlyTheVersionBlocksThePagerHas(bool extended)
        {
            pager.Extended = extended;
            // The pager now lacks block 0xE101, and the directory handed to the write keeps only
            // block 0x3800.
            pager.Blocks.Remove(pager.Block(0xE101));
            List<StorageBlockDefinition> directory = Directory().Where(d => d.Id == 0x3800).ToList();

            var cfg = new Configuration();
            cfg.SetByte("/Configuration/Settings/MMI/Message/Fontsize", 4);
            Assert.Equal(Result.Success, Run(new TaskStorageWrite(cfg, directory)));

            // From 0x13, only bits 4 and 5 change, so the low bits for word wrap and preview
            // survive the font size write.
            Assert.Equal(0x23, pager.Block(0x3800).Data[8]);
        }

        [Fact]
        public void SerialnumberReadGivesThePagersSerialnumber()
        {
            var task = new TaskSerialnumberRead();
            Assert.Equal(Result.Success, Run(task));
            // The serial read returns the serial the simulated pager was built with.
            Assert.Equal("PX1234", task.Serialnumber);
        }

        [Fact]
        public void ResetReachesThePager()
        {
            Assert.Equal(Result.Success, Run(new TaskReset(true)));
            // The pager logs one reset, recorded as the value 1.
            Assert.Equal(new byte[] { 1 }, pager.Resets);
        }

        [Fact]
        public void CapabilityInfoHoldsTheSciCapabilitiesAndLists()
        {
            // Capability info also takes the directory, so the directory is read first.
            var task = new TaskCapabilityInfo(Directory());
            Assert.Equal(Result.Success, Run(task));

            Configuration cfg = task.Configuration;
            Assert.True(cfg.GetBool("/Configuration/Capabilities/SCI/Commands/NVMExtended"));
            Assert.Equal(256, cfg.GetInt("/Configuration/Capabilities/SCI/ReadLength"));
            Assert.Equal("GER,ENG,FRE", cfg.GetString("/Configuration/Capabilities/Language/Supported"));
            Assert.Equal(pager.MenuList, cfg.GetBinary("/Configuration/Capabilities/MMI/Menu/Tree/Supported"));
            Assert.Equal(pager.FontList, cfg.GetBinary("/Configuration/Capabilities/MMI/Message/Fontsize/Supported"));
            Assert.Equal(pager.Payloads, cfg.GetBinary("/Configuration/Capabilities/Feedback/Payload/Supported"));
            Assert.Equal(pager.FeatureFlags, cfg.GetBinary("/Configuration/Capabilities/FeatureFlag/Supported"));
        }

        [Fact]
        public void SequencerPlayReachesThePager()
        {
            Assert.Equal(Result.Success, Run(new TaskSequencerPlay(TaskSequencerPlay.Sequencer.Sequencer2, new byte[] { 0x01, 0x7E, 0x03 })));
            // The pager gets a leading 0x07 and then the data as given, with the 0x7E inside
            // arriving intact through the framing.
            Assert.Equal(new byte[] { 0x07, 0x01, 0x7E, 0x03 }, Assert.Single(pager.Played));
        }

        [Fact]
        public void SupportedPayloadAndFeatureFlagsAreThePagers()
        {
            var payload = new TaskSupportedPayload();
            var featureFlag = new TaskSupportedFeatureFlag();

            // Each task runs on its own handler, one after the other.
            Assert.Equal(Result.Success, Run(payload));
            Assert.Equal(Result.Success, Run(featureFlag));

            Assert.Equal(pager.Payloads, payload.Payloads);
            Assert.Equal(pager.FeatureFlags, featureFlag.FeatureFlags);
        }

        [Fact]
        public void CommandWithoutAnswerTimesOutAfterItsRetries()
        {
            pager.Silent = true;

            // With Retries = 1, the request goes out twice, as the first try and one retry, before
            // the task gives Timeout; 0x63 and 0x10 are the SAPI and command counted.
            Assert.Equal(Result.Timeout, Run(new TaskSupportedPayload { Retries = 1 }));
            Assert.Equal(2, Requests(0x63, 0x10));
        }

        [Fact]
        public void LockedPagerRefusesStorageRead()
        {
            List<StorageBlockDefinition> directory = Directory();
            // The directory is read while the pager is still unlocked, and only then do the lock
            // key and the lock take effect.
            pager.HasLockkey = true;
            pager.Locked = true;

            Assert.Equal(Result.Locked, Run(new TaskStorageRead(directory)));
            // The read stops before any storage read command, either 0x40 or 0x00, goes out.
            Assert.Equal(0, Requests(Nvm, 0x40) + Requests(Nvm, 0x00));
        }
    }
}
