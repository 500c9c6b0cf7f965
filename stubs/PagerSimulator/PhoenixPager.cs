// Stand-in for a Phoenix pager's UART side (a device, plain): it answers the SciFrame commands the
// 007 tasks and 002's bundle list send, from its own state and the storage image in
// StorageImage.txt. It stores and returns bytes; it does not check settings. Command codes and
// reply layouts are those of the 007 command classes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace PagerSimulator
{
    /// <summary>
    /// One storage block of the pager. Flags: 0x01 read access, 0x02 write access.
    /// </summary>
    public class PagerBlock
    {
        public int Id { get; set; }
        public byte Version { get; set; }
        public byte Flags { get; set; }
        public byte[] Data { get; set; }
    }

    public class PhoenixPager
    {
        #region SAPIs and command codes (as in 007)

        private const byte SapiSys = 0x00, SapiSsr = 0x01, SapiBlv = 0x11, SapiNvm = 0x14, SapiSci = 0x16;
        private const byte SapiChannelControl = 0x33, SapiOap = 0x43, SapiFbk = 0x63, SapiCom = 0x67, SapiMsm = 0x70;

        private const byte NvmRead = 0x00, NvmWrite = 0x01, NvmBlockNumber = 0x10, NvmBlockDefinition = 0x11;
        private const byte NvmExtendedRead = 0x40, NvmExtendedWrite = 0x41, NvmExtendedDefinition = 0x44;
        private const byte SysSerialnumber = 0x02, SsrReset = 0x00, SciCapabilities = 0x01;
        private const byte ComLockWrite = 0x10, ComLockStatus = 0x11;
        private const byte MsmMenuList = 0x01, MsmLanguageList = 0x02, MsmFontList = 0x03;
        private const byte FbkOfferedPayloadList = 0x10, OapOfferedFeatureFlags = 0x20;
        private const byte BlvSequencer1 = 0x06, BlvSequencer2 = 0x07;

        private const byte ResultSuccess = 0x00, ResultNotFound = 0x02, ResultIncomplete = 0x04, ResultAccessDenied = 0x05;

        private const int CapMmi = 0x0001, CapNvmExtended = 0x0004, CapPayload = 0x0010, CapFeatureFlag = 0x0020, CapLockkey = 0x0080;

        #endregion

        private readonly SciFrame link = new SciFrame();

        /// <summary>
        /// Bytes the pager sends back; raised synchronously from <see cref="Receive"/>.
        /// </summary>
        public event Action<byte[]> Transmit;

        public string SerialNumber { get; }

        /// <summary>
        /// The storage, in directory order.
        /// </summary>
        public List<PagerBlock> Blocks { get; } = new List<PagerBlock>();

        /// <summary>
        /// True: the pager reports and answers the extended NVM commands (0x40, 0x41, 0x44); false:
        /// only the legacy ones.
        /// </summary>
        public bool Extended { get; set; } = true;

        /// <summary>
        /// Locked: storage commands are refused with access denied.
        /// </summary>
        public bool Locked { get; set; }

        public bool HasLockkey { get; set; }

        /// <summary>
        /// A silent pager receives frames but answers none.
        /// </summary>
        public bool Silent { get; set; }

        public int PayloadRequest { get; set; } = 256;

        public int PayloadResponse { get; set; } = 256;

        public string LanguageList { get; set; } = "GER,ENG,FRE";

        public byte[] MenuList { get; set; } = { 0x01, 0x02, 0x04 };

        public byte[] FontList { get; set; } = { 0x00, 0x02, 0x04 };

        public byte[] Payloads { get; set; } = { 0x01, 0x02, 0x05 };

        public byte[] FeatureFlags { get; set; } = { 0x00, 0x00, 0x00, 0x13 };

        /// <summary>
        /// Configured flag per bundle, as the bundle list reports it.
        /// </summary>
        public bool[] Bundles { get; set; } = { true, false };

        /// <summary>
        /// Every valid frame received: SAPI and data.
        /// </summary>
        public List<KeyValuePair<byte, byte[]>> Received { get; } = new List<KeyValuePair<byte, byte[]>>();

        /// <summary>
        /// Reset types received, in order.
        /// </summary>
        public List<byte> Resets { get; } = new List<byte>();

        /// <summary>
        /// Sequences played: the sequencer subcommand followed by the sequence.
        /// </summary>
        public List<byte[]> Played { get; } = new List<byte[]>();

        public PhoenixPager(string serialNumber)
        {
            SerialNumber = serialNumber;
            link.FrameReceived += OnFrame;

            using (Stream stream = typeof(PhoenixPager).Assembly.GetManifestResourceStream("PagerSimulator.StorageImage.txt"))
            using (var reader = new StreamReader(stream))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    string[] parts = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                    if (parts.Length != 4 || parts[0].StartsWith("#"))
                    {
                        continue;
                    }
                    Blocks.Add(new PagerBlock
                    {
                        Id = Convert.ToInt32(parts[0], 16),
                        Version = Convert.ToByte(parts[1], 16),
                        Flags = Convert.ToByte(parts[2], 16),
                        Data = Enumerable.Range(0, parts[3].Length / 2).Select(i => Convert.ToByte(parts[3].Substring(2 * i, 2), 16)).ToArray(),
                    });
                }
            }
        }

        /// <summary>
        /// Bytes the host writes to the pager's UART, in any chunking.
        /// </summary>
        public void Receive(byte[] data)
        {
            link.Receive(data);
        }

        public PagerBlock Block(int id)
        {
            return Blocks.FirstOrDefault(b => b.Id == id);
        }

        private void OnFrame(byte sapi, byte[] data)
        {
            Received.Add(new KeyValuePair<byte, byte[]>(sapi, data));
            if (Silent || data.Length == 0)
            {
                return;
            }

            byte[] reply = Answer(sapi, data);
            if (reply != null)
            {
                Transmit?.Invoke(SciFrame.Build(sapi, reply));
            }
        }

        /// <summary>
        /// The reply data to a request, or null for a request the pager does not answer.
        /// </summary>
        private byte[] Answer(byte sapi, byte[] data)
        {
            byte command = data[0];
            switch (sapi)
            {
                case SapiNvm:
                    return AnswerStorage(command, data);

                case SapiSys when command == SysSerialnumber:
                    return Concat(new[] { command }, Encoding.ASCII.GetBytes(SerialNumber), new byte[] { 0 });

                case SapiSsr when command == SsrReset && data.Length >= 2:
                    Resets.Add(data[1]);
                    Locked = HasLockkey;
                    return new[] { command };

                case SapiSci when command == SciCapabilities:
                    int flags = CapMmi | CapPayload | CapFeatureFlag | CapLockkey | (Extended ? CapNvmExtended : 0);
                    return new[] { command, Hi(PayloadRequest), Lo(PayloadRequest), Hi(PayloadResponse), Lo(PayloadResponse), Hi(flags), Lo(flags) };

                case SapiCom when command == ComLockStatus:
                    return new byte[] { command, ResultSuccess, (byte)((HasLockkey ? 0x01 : 0) | (Locked ? 0x02 : 0)), 3, 0, 0 };

                case SapiCom when command == ComLockWrite && data.Length == 22:
                    HasLockkey = data.Skip(1).Take(20).Any(b => b != 0);
                    return new[] { command, ResultSuccess };

                case SapiMsm when command == MsmMenuList:
                    return List(command, MenuList);

                case SapiMsm when command == MsmLanguageList:
                    return List(command, Encoding.ASCII.GetBytes(LanguageList));

                case SapiMsm when command == MsmFontList:
                    return List(command, FontList);

                case SapiFbk when command == FbkOfferedPayloadList:
                    return List(command, Payloads);

                case SapiOap when command == OapOfferedFeatureFlags:
                    return Concat(new[] { command }, FeatureFlags);

                case SapiChannelControl when command == 0x00:
                    var bitmap = new byte[(Bundles.Length + 7) / 8];
                    for (int i = 0; i < Bundles.Length; i++)
                    {
                        bitmap[i / 8] |= (byte)(Bundles[i] ? 1 << (i % 8) : 0);
                    }
                    return Concat(new byte[] { 0x00, Hi(Bundles.Length), Lo(Bundles.Length) }, bitmap);

                case SapiBlv when command == BlvSequencer1 || command == BlvSequencer2:
                    Played.Add(data);
                    return new byte[] { command, 0x01 };

                default:
                    return null;
            }
        }

        private byte[] AnswerStorage(byte command, byte[] data)
        {
            var reply = new List<byte> { command };
            switch (command)
            {
                case NvmBlockNumber:
                    return new[] { command, Hi(Blocks.Count), Lo(Blocks.Count) };

                case NvmBlockDefinition:
                    int index = Word(data, 1);
                    if (index >= Blocks.Count)
                    {
                        return null;
                    }
                    PagerBlock b = Blocks[index];
                    return new[] { command, Hi(b.Id), Lo(b.Id), Hi(b.Data.Length), Lo(b.Data.Length), b.Version, b.Flags };

                case NvmRead:
                case NvmWrite:
                    // Block, offset, length and result, then the data of a successful read.
                    reply.AddRange(data.Skip(1).Take(6));
                    int length = Word(data, 5);
                    byte result = Access(Word(data, 1), Word(data, 3), length, command == NvmWrite, out PagerBlock block);
                    reply.Add(result);
                    if (result == ResultSuccess && command == NvmRead)
                    {
                        reply.AddRange(block.Data.Skip(Word(data, 3)).Take(length));
                    }
                    else if (result == ResultSuccess)
                    {
                        Array.Copy(data, 7, block.Data, Word(data, 3), length);
                    }
                    return reply.ToArray();
            }

            if (!Extended)
            {
                return null;
            }

            switch (command)
            {
                case NvmExtendedDefinition:
                    // Consecutive ids of the same size, version and flags share one entry.
                    for (int i = 0; i < Blocks.Count;)
                    {
                        PagerBlock first = Blocks[i];
                        int subsequent = 0;
                        while (i + subsequent + 1 < Blocks.Count && subsequent < 255 && SameKind(first, Blocks[i + subsequent + 1], subsequent + 1))
                        {
                            subsequent++;
                        }
                        reply.AddRange(new[] { Hi(first.Id), Lo(first.Id), Hi(first.Data.Length), Lo(first.Data.Length), first.Version, first.Flags, (byte)subsequent });
                        i += subsequent + 1;
                    }
                    return AppendCrc(reply);

                case NvmExtendedRead:
                    for (int o = 1; o + 6 <= data.Length; o += 6)
                    {
                        int offset = Word(data, o + 2), length = Word(data, o + 4);
                        byte result = Access(Word(data, o), offset, length, false, out PagerBlock block);
                        reply.AddRange(data.Skip(o).Take(6));
                        reply.Add(result);
                        if (result == ResultSuccess)
                        {
                            reply.AddRange(block.Data.Skip(offset).Take(length));
                        }
                    }
                    return AppendCrc(reply);

                case NvmExtendedWrite:
                    // A request with a wrong CRC gets the bare command byte back.
                    if (data.Length < 3 || SciFrame.Crc16Kermit(data, 1, data.Length - 3) != Word(data, data.Length - 2))
                    {
                        return reply.ToArray();
                    }
                    for (int o = 1; o + 6 <= data.Length - 2;)
                    {
                        int offset = Word(data, o + 2), length = Word(data, o + 4);
                        byte result = Access(Word(data, o), offset, length, true, out PagerBlock block);
                        if (result == ResultSuccess)
                        {
                            Array.Copy(data, o + 6, block.Data, offset, length);
                        }
                        reply.AddRange(data.Skip(o).Take(6));
                        reply.Add(result);
                        o += 6 + length;
                    }
                    return reply.ToArray();

                default:
                    return null;
            }
        }

        /// <summary>
        /// Result code for reading or writing a range of a block.
        /// </summary>
        private byte Access(int id, int offset, int length, bool write, out PagerBlock block)
        {
            block = Block(id);
            if (block == null)
            {
                return ResultNotFound;
            }
            if (Locked || (block.Flags & (write ? 0x02 : 0x01)) == 0)
            {
                return ResultAccessDenied;
            }
            return (offset + length > block.Data.Length) ? ResultIncomplete : ResultSuccess;
        }

        private static bool SameKind(PagerBlock first, PagerBlock next, int distance)
        {
            return next.Id == first.Id + distance && next.Version == first.Version && next.Flags == first.Flags && next.Data.Length == first.Data.Length;
        }

        private static byte[] AppendCrc(List<byte> reply)
        {
            ushort crc = SciFrame.Crc16Kermit(reply.ToArray(), 1, reply.Count - 1);
            reply.Add(Hi(crc));
            reply.Add(Lo(crc));
            return reply.ToArray();
        }

        private static byte[] List(byte command, byte[] items)
        {
            return Concat(new[] { command, (byte)items.Length }, items);
        }

        private static byte[] Concat(params byte[][] parts)
        {
            return parts.SelectMany(p => p).ToArray();
        }

        private static int Word(byte[] data, int offset)
        {
            return (data[offset] << 8) | data[offset + 1];
        }

        private static byte Hi(int value)
        {
            return (byte)(value >> 8);
        }

        private static byte Lo(int value)
        {
            return (byte)value;
        }
    }
}
