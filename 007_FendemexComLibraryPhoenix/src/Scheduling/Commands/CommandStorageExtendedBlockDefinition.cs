/*
 * Reads every storage block definition in one exchange. Send issues COMMAND_DEFINITION on
 * SAPI.NVM. ReceiveFrame walks the 7-byte entries after the command byte and expands each into one
 * or more StorageBlockDefinition objects in Definitions. It then checks the trailing big-endian
 * Kermit CRC-16 over the entries.
 */
using System.Collections.Generic;
using Fendemex.ComLibrary.Phoenix.Auxiliaries;
using Fendemex.ComLibrary.Phoenix.Protocol.SciFrame;
using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Protocol;

namespace Fendemex.ComLibrary.Phoenix.Scheduling.Commands
{
    public class CommandStorageExtendedBlockDefinition : CommandStorageExtended
    {
        private readonly List<StorageBlockDefinition> definitions;

        //DataStorage Definitions
        public List<StorageBlockDefinition> Definitions
        {
            get
            {
                return this.definitions;
            }
        }

        public CommandStorageExtendedBlockDefinition()
        {
            // ReceiveFrame only appends to this list and never clears it.
            definitions = new List<StorageBlockDefinition>();
        }

        protected override Result Send()
        {
            var buffer = new byte[1];
            buffer[0] = COMMAND_DEFINITION;

            return TransmitFrame(new ProtocolFrame(SAPI.NVM, buffer, 0, buffer.Length));
        }

        protected override Result ReceiveFrame(IProtocolFrame frame)
        {
            if (frame.GetType() != typeof(ProtocolFrame))
            {
                return Result.None;
            }

            var protocolFrame = (ProtocolFrame)frame;

            if (protocolFrame.Sapi != SAPI.NVM)
            {
                return Result.None;
            }

            if (protocolFrame.Buffer[protocolFrame.Offset] != COMMAND_DEFINITION)
            {
                return Result.None;
            }

            // Parsing starts after the command byte; offset is an absolute index into Buffer.
            int offset = protocolFrame.Offset + COMMAND_LENGTH;

            //Read Payload
            while ((offset + COMMAND_CRC_LENGTH) < protocolFrame.Offset + protocolFrame.Count)
            {

                // The loop runs while more than the two CRC bytes remain. A remainder of 3 to 6
                // bytes cannot hold a whole entry and yields DataIncomplete.
                if ((protocolFrame.Offset + protocolFrame.Count - offset) < COMMAND_DEFINITION_CONFIRM_ENTRY_LENGTH)
                {
                    return Result.DataIncomplete;
                }

                int baseId = BufferAccess.ReadUInt16BigEndian(protocolFrame.Buffer, offset);
                int size = BufferAccess.ReadUInt16BigEndian(protocolFrame.Buffer, offset + 2);
                byte version = protocolFrame.Buffer[offset + 4];
                byte flags = protocolFrame.Buffer[offset + 5];

                // The bound is inclusive, so a count byte of n creates n + 1 definitions with
                // consecutive ids. Example: base 0x0100 with count 2 adds ids 0x0100, 0x0101 and
                // 0x0102.
                for (int i = 0; i <= protocolFrame.Buffer[offset + 6]; i++)
                {
                    StorageBlockDefinition definition = new StorageBlockDefinition(baseId + i, version, size, flags);
                    this.definitions.Add(definition);
                    log.Info(definition.ToString());
                }

                offset += COMMAND_DEFINITION_CONFIRM_ENTRY_LENGTH;
            }

            // The CRC covers everything between the command byte and the CRC itself. Example: with
            // a Count of 10, one entry is parsed at Offset+1, and the CRC is read at Offset+8 and
            // computed over 7 bytes.
            var crcOffset = protocolFrame.Offset + COMMAND_LENGTH;
            var crcLength = protocolFrame.Offset + protocolFrame.Count - crcOffset - COMMAND_CRC_LENGTH;

            if (protocolFrame.Offset + protocolFrame.Count - offset < COMMAND_CRC_LENGTH)
            {
                return Result.DataIncomplete;
            }

            // The definitions parsed above are already in the list when this check fails and
            // returns DataInvalid.
            if (BufferAccess.ReadUInt16BigEndian(protocolFrame.Buffer, offset) != Crc.Calculate(Crc16.Kermit, protocolFrame.Buffer, crcOffset, crcLength))
            {
                return Result.DataInvalid;
            }

            return Result.Success;
        }
    }
}
