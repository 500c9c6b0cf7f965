/*
 * Builds one read request on SAPI.NVM, created with Options.Encrypt, that fetches several storage
 * ranges at once, and parses the combined response. Callers add chunks with AddDataChunk, which
 * trims or refuses a chunk so the request and the expected response stay within the given maxima.
 * Send writes each chunk's block id, offset and length. ReceiveFrame walks the response entries,
 * hands each one to its matching chunk and then checks a trailing CRC. GetData reports the results
 * per chunk.
 */
using System;
using System.Collections.Generic;
using Fendemex.ComLibrary.Phoenix.Auxiliaries;
using Fendemex.ComLibrary.Phoenix.Protocol;
using Fendemex.ComLibrary.Phoenix.Protocol.SciFrame;

namespace Fendemex.ComLibrary.Phoenix.Scheduling.Commands
{
    public class CommandStorageExtendedRead : CommandStorageExtended
    {
        private readonly IList<DataChunk> dataChunks;
        private readonly int maxRequestSize;
        private readonly int maxResponseSize;

        /// <summary>
        /// The command byte plus each chunk's request part. A read request carries no CRC.
        /// </summary>
        private int RequestSize
        {
            get
            {
                int size = 1;
                foreach (DataChunk chunk in this.dataChunks)
                {
                    size += chunk.RequestSize;
                }
                return size;
            }
        }

        /// <summary>
        /// The command byte, each chunk's response part, and two bytes for the CRC at the end of
        /// the response.
        /// </summary>
        private int ResponseSize
        {
            get
            {
                int size = 1;
                foreach (DataChunk chunk in this.dataChunks)
                {
                    size += chunk.ResponseSize;
                }
                return size + 2;
            }
        }
        
        public CommandStorageExtendedRead(int maxRequestSize, int maxResponseSize)
            : base(Options.Encrypt)
        {
            this.dataChunks = new List<DataChunk>();
            this.maxRequestSize = maxRequestSize;
            this.maxResponseSize = maxResponseSize;
        }
              
        public IList<DataResult> GetData()
        {
            return BuildBlockResultList(this.dataChunks);

        }

        /// <summary>
        /// Returns the length actually accepted. That is the full length when both limits hold, a
        /// shorter length when only the response would overflow, or 0 when the chunk is refused and
        /// not added.
        /// </summary>
        public int AddDataChunk(DataType type, Data.StorageBlock block, int offset, int length)
        {
            var dataChunk = new DataChunk(type, block, offset, length);

            int restRequest = this.maxRequestSize - (RequestSize + dataChunk.RequestSize);
            // A negative rest is the number of bytes by which this chunk would push the chunks
            // already added past a limit.
            int restResponse = this.maxResponseSize - (ResponseSize + dataChunk.ResponseSize);

            if ((restRequest >= 0) && (restResponse >= 0))
            {
                this.dataChunks.Add(dataChunk);
            }
            else if ((restRequest >= 0) && ((dataChunk.Length + restResponse) > 0))
            {
                // Shortens the chunk by the response overflow: length 40 with restResponse -10
                // becomes 30. At least one byte must remain, and a request overflow cannot be
                // cured this way.
                dataChunk.Length = dataChunk.Length + restResponse;
                this.dataChunks.Add(dataChunk);
            }
            else
            {
                dataChunk.Length = 0;
            }

            return dataChunk.Length;
        }
        
        /// <summary>
        /// The response size drives the timeout, since the read data arrives in the response. The
        /// request is then the command byte followed by one entry per chunk.
        /// </summary>
        protected override Result Send()
        {
            // calculate timeout for request/response
            this.Timeout = CalculateTimeout(this.Timeout, ResponseSize);

            int offset = 1;
            var buffer = new byte[RequestSize];
            buffer[0] = COMMAND_READ; // type read

            for (int i = 0; i < dataChunks.Count; i++)
            {
                DataChunk item = dataChunks[i];

                // Each entry is the block id, offset and length as big-endian 16-bit values. The
                // next entry is placed by this chunk's RequestSize.
                BufferAccess.WriteUInt16BigEndian((ushort)item.Id, buffer, offset);
                BufferAccess.WriteUInt16BigEndian((ushort)item.Offset, buffer, offset + 2);
                BufferAccess.WriteUInt16BigEndian((ushort)item.Length, buffer, offset + 4);

                offset += item.RequestSize;
            }

            // Sends the whole buffer, whose length is RequestSize summed from the same chunk
            // sizes.
            var frame = new ProtocolFrame(SAPI.NVM, buffer, 0, buffer.Length);
            return TransmitFrame(frame);
        }
        
        /// <summary>
        /// Frames of another type, another SAPI or another command byte get Result.None. Otherwise
        /// parsing stops at the first entry that is short, unmatched or refused by its chunk.
        /// </summary>
        protected override Result ReceiveFrame(IProtocolFrame frame)
        {
            if (frame.GetType() != typeof(ProtocolFrame))
            {
                return Result.None;
            }

            var nvmFrame = (ProtocolFrame)frame;
            if (nvmFrame.Sapi != SAPI.NVM)
            {
                return Result.None;
            }
            if (nvmFrame.Buffer[nvmFrame.Offset] != COMMAND_READ)
            {
                return Result.None;
            }

            int offset = nvmFrame.Offset + 1;
            // The loop stops while two bytes remain, leaving them for the CRC.
            while ((offset + 2) < nvmFrame.Offset + nvmFrame.Count)
            {
                // count less than block ID + offset + length + result
                if ((nvmFrame.Offset + nvmFrame.Count - offset) < 7)
                {
                    return Result.DataIncomplete;
                }

                int id = BufferAccess.ReadUInt16BigEndian(nvmFrame.Buffer, offset);
                int requestOffset = BufferAccess.ReadUInt16BigEndian(nvmFrame.Buffer, offset + 2);
                int requestLength = BufferAccess.ReadUInt16BigEndian(nvmFrame.Buffer, offset + 4);
                Result result = ConvertResult(nvmFrame.Buffer[offset + 6]);

                // get matching data chunk
                DataChunk chunk = FindDataChunk(this.dataChunks, id, requestOffset, requestLength);
                // An entry that matches none of the added chunks ends parsing with Result.None.
                if (chunk == null)
                {
                    return Result.None;
                }

                // more data expected
                int chunkLength = requestLength;
                // A successful entry is followed by requestLength data bytes, and the two CRC
                // bytes must still fit after them.
                if ((result == Result.Success) && ((offset + 7 + chunkLength + 2) > nvmFrame.Offset + nvmFrame.Count))
                {
                    return Result.DataIncomplete;
                }

                // apply result/response
                if (chunk.ApplyResponse(nvmFrame.Buffer, offset + 7, result) == false)
                {
                    // If the chunk refuses the entry, that entry's result code becomes the
                    // command's result.
                    return result;
                }

                // update result/response length
                if (result != Result.Success)
                {
                    // Failed entries carry no data, so only the 7-byte entry header is skipped.
                    chunkLength = 0;
                }

                // update offset
                offset = offset + 7 + chunkLength;
            }

            // check CRC
            int crcPosition = nvmFrame.Offset + 1;
            // The CRC spans every byte after the command byte up to the last two. With Offset 0
            // and Count 20 it covers bytes 1 to 17, and it is read where the loop stopped, which
            // is 18 when the entries fill bytes 1 to 17.
            int crcLength = nvmFrame.Offset + nvmFrame.Count - crcPosition - 2;

            if ((nvmFrame.Offset + nvmFrame.Count - offset) < 2)
            {
                return Result.DataIncomplete;
            }

            ushort crc = BufferAccess.ReadUInt16BigEndian(nvmFrame.Buffer, offset);
            // Uses the Kermit CRC. A mismatch yields DataInvalid even though chunks may already
            // have had their responses applied.
            if (crc != Crc.Calculate(Crc16.Kermit, nvmFrame.Buffer, crcPosition, crcLength))
            {
                return Result.DataInvalid;
            }

            return Result.Success;
        }
    }
}
