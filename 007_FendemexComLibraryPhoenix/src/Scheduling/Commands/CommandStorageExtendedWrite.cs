/*
 * Handles the write side of the extended storage commands. One SAPI.NVM request carries several
 * chunks, each with its block id, offset, length and data, followed by a Kermit CRC. The response
 * holds one bare 7-byte status entry per chunk. AddDataChunk keeps the request within its maximum
 * by shortening the data to be written. ReceiveFrame applies each status to the matching chunk.
 */
using System;
using System.Collections.Generic;
using Fendemex.ComLibrary.Phoenix.Auxiliaries;
using Fendemex.ComLibrary.Phoenix.Protocol;
using Fendemex.ComLibrary.Phoenix.Protocol.SciFrame;

namespace Fendemex.ComLibrary.Phoenix.Scheduling.Commands
{
    public class CommandStorageExtendedWrite : CommandStorageExtended
    {
        private readonly IList<DataChunk> dataChunks;
        private readonly int maxRequestSize;
        private readonly int maxResponseSize;

        private int RequestSize
        {
            get
            {
                // The command byte, each chunk's request part including its data, and the two-byte
                // CRC that ends a write request.
                int size = 1;
                foreach (DataChunk chunk in this.dataChunks)
                {
                    size += chunk.RequestSize;
                }
                return size + 2;
            }
        }

        private int ResponseSize
        {
            get
            {
                // The command byte plus each chunk's response part. Write responses have no CRC.
                int size = 1;
                foreach (DataChunk chunk in this.dataChunks)
                {
                    size += chunk.ResponseSize;
                }
                return size;
            }
        }
        
        public CommandStorageExtendedWrite(int maxRequestSize, int maxResponseSize) 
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

        public int AddDataChunk(Data.StorageBlock block, int offset, int length)
        {
            var dataChunk = new DataChunk(DataType.Write, block, offset, length);

            int restRequest = this.maxRequestSize - (RequestSize + dataChunk.RequestSize);
            int restResponse = this.maxResponseSize - (ResponseSize + dataChunk.ResponseSize);

            if ((restRequest >= 0) && (restResponse >= 0))
            {
                this.dataChunks.Add(dataChunk);
            }
            else if ((restResponse >= 0) && ((dataChunk.Length + restRequest) > 0))
            {
                // Here it is the request that may overflow, so the chunk is cut by restRequest:
                // length 40 with restRequest -10 becomes 30, as long as at least one byte remains.
                dataChunk.Length = dataChunk.Length + restRequest;
                this.dataChunks.Add(dataChunk);
            }
            else
            {
                // A refused chunk is not added and reports 0.
                dataChunk.Length = 0;
            }

            return dataChunk.Length;
        }
        
        /// <summary>
        /// The request size drives the timeout, since the written data travels in the request.
        /// </summary>
        protected override Result Send()
        {
            // calculate timeout for request/response
            this.Timeout = CalculateTimeout(this.Timeout, RequestSize);

            // Entries start after the command byte. With two chunks of request size 10 the buffer
            // is 23 bytes, and the CRC covers bytes 1 to 20 and is written at 21 and 22.
            int offset = 1;
            var buffer = new byte[RequestSize];
            buffer[0] = COMMAND_WRITE; // type write

            for (int i = 0; i < dataChunks.Count; i++)
            {
                DataChunk item = dataChunks[i];

                BufferAccess.WriteUInt16BigEndian((ushort)item.Id, buffer, offset);
                BufferAccess.WriteUInt16BigEndian((ushort)item.Offset, buffer, offset + 2);
                BufferAccess.WriteUInt16BigEndian((ushort)item.Length, buffer, offset + 4);
                // The data is taken from item.Data starting at item.Offset, the same value that is
                // sent as the storage offset.
                Array.Copy(item.Data, item.Offset, buffer, offset + 6, item.Length);

                offset += item.RequestSize;
            }

            // calculate CRC over payload meanwhile type is not part of CRC calculation
            BufferAccess.WriteUInt16BigEndian(Crc.Calculate(Crc16.Kermit, buffer, 1, buffer.Length - 2 - 1), buffer, offset);

            var frame = new ProtocolFrame(SAPI.NVM, buffer, 0, buffer.Length);
            return TransmitFrame(frame);
        }
        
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
            if (nvmFrame.Buffer[nvmFrame.Offset] != COMMAND_WRITE)
            {
                return Result.None;
            }

            int offset = nvmFrame.Offset + 1;
            // A response holding only the command byte is rejected as DataInvalid rather than
            // treated as incomplete.
            if (offset == nvmFrame.Offset + nvmFrame.Count)
            {
                return Result.DataInvalid;
            }

            // Each entry is exactly 7 bytes: the echoed block id, offset and length as big-endian
            // values plus one result byte. No data follows.
            while (offset < nvmFrame.Offset + nvmFrame.Count)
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
                if (chunk == null)
                {
                    return Result.None;
                }

                // apply result/response
                if (chunk.ApplyResponse(null, -1, result) == false)
                {
                    return result;
                }

                // update offset
                offset += 7;
            }

            // No CRC is checked on write responses. Reaching the end of the frame means every
            // entry matched and was accepted.
            return Result.Success;
        }
    }
}
