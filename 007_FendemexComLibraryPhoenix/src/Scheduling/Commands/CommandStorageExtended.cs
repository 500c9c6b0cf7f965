/*
 * Shared base for the extended storage commands, which pack several block entries into one frame.
 * A DataChunk stands for one entry: it ties a StorageBlock to a DataType, an offset and a length,
 * and predicts its request and confirm sizes. ApplyResponse writes a confirm's outcome back into
 * the block and records its Result. FindDataChunk matches a confirm entry back to its chunk,
 * BuildBlockResultList turns the chunks into block and result pairs, and CalculateTimeout scales a
 * timeout to the payload size.
 */
using System;
using System.Text;
using System.Collections.Generic;
using Fendemex.Log.Slf4Net;
using Fendemex.ComLibrary.Phoenix.Auxiliaries;
using Fendemex.ComLibrary.Phoenix.Protocol;
using Fendemex.ComLibrary.Phoenix.Protocol.SciFrame;
using Fendemex.ComLibrary.Phoenix.Data;

namespace Fendemex.ComLibrary.Phoenix.Scheduling.Commands
{
    public abstract class CommandStorageExtended : Command
    {
        /// <summary>
        /// Command bytes of this series. The entry layouts below count offsets from the start of
        /// each entry, not from the frame, because one frame carries many entries.
        /// </summary>
        protected const int COMMAND_READ = 0x40;
        protected const int COMMAND_WRITE = 0x41;
        protected const int COMMAND_DEFINITION = 0x44;

        /// <summary>
        /// A frame starts with a one-byte command; where it is CRC-checked, it ends with a two-byte
        /// CRC.
        /// </summary>
        protected const int COMMAND_OFFSET = 0;
        protected const int COMMAND_LENGTH = 1;
        protected const int COMMAND_CRC_LENGTH = 2;

        /// <summary>
        /// A definition confirm entry is 7 bytes: the first block id and the size as two-byte
        /// values, then version, flags, and a count of further blocks that share the definition.
        /// </summary>
        protected const int COMMAND_DEFINITION_CONFIRM_ENTRY_LENGTH = 0x07;
        protected const int COMMAND_DEFINITION_CONFIRM_BLOCK_OFFSET = 0x00;
        protected const int COMMAND_DEFINITION_CONFIRM_LENGTH_OFFSET = 0x02;
        protected const int COMMAND_DEFINITION_CONFIRM_VERSION_OFFSET = 0x04;
        protected const int COMMAND_DEFINITION_CONFIRM_FLAGS_OFFSET = 0x05;
        protected const int COMMAND_DEFINITION_CONFIRM_SUBSEQUENT_OFFSET = 0x06;

        /// <summary>
        /// A read request entry holds block, offset and length as two-byte fields in 6 bytes. The
        /// confirm entry adds a result byte at 6 and carries its data from 7.
        /// </summary>
        protected const int COMMAND_READ_REQUEST_ENTRY_LENGTH = 0x06;
        protected const int COMMAND_READ_REQUEST_BLOCK_OFFSET = 0x00;
        protected const int COMMAND_READ_REQUEST_OFFSET_OFFSET = 0x02;
        protected const int COMMAND_READ_REQUEST_LENGTH_OFFSET = 0x04;

        protected const int COMMAND_READ_CONFIRM_ENTRY_LENGTH = 0x07;
        protected const int COMMAND_READ_CONFIRM_BLOCK_OFFSET = 0x00;
        protected const int COMMAND_READ_CONFIRM_OFFSET_OFFSET = 0x02;
        protected const int COMMAND_READ_CONFIRM_LENGTH_OFFSET = 0x04;
        protected const int COMMAND_READ_CONFIRM_RESULT_OFFSET = 0x06;
        protected const int COMMAND_READ_CONFIRM_DATA_OFFSET = 0x07;

        /// <summary>
        /// A write request entry puts its data right after the 6-byte header; the write confirm
        /// entry ends with the result byte at 6.
        /// </summary>
        protected const int COMMAND_WRITE_REQUEST_ENTRY_LENGTH = 0x06;
        protected const int COMMAND_WRITE_REQUEST_BLOCK_OFFSET = 0x00;
        protected const int COMMAND_WRITE_REQUEST_OFFSET_OFFSET = 0x02;
        protected const int COMMAND_WRITE_REQUEST_LENGTH_OFFSET = 0x04;
        protected const int COMMAND_WRITE_REQUEST_DATA_OFFSET = 0x06;

        protected const int COMMAND_WRITE_CONFIRM_ENTRY_LENGTH = 0x07;
        protected const int COMMAND_WRITE_CONFIRM_BLOCK_OFFSET = 0x00;
        protected const int COMMAND_WRITE_CONFIRM_OFFSET_OFFSET = 0x02;
        protected const int COMMAND_WRITE_CONFIRM_LENGTH_OFFSET = 0x04;
        protected const int COMMAND_WRITE_CONFIRM_RESULT_OFFSET = 0x06;

        /// <summary>
        /// A single static logger, used by this class and by the nested DataChunk.
        /// </summary>
        protected static readonly ILog log = LogManager.GetLogger(typeof(CommandStorageExtended).FullName);

        //Enum to keep track which subcommand has been used from the 0x40 series
        public enum DataType { Read = 0x00, Write, Exists, BitFillup };

        /// <summary>
        /// Immutable pair returned to callers: the block a chunk referred to and the Result last
        /// applied to it.
        /// </summary>
        public struct DataResult
        {
            private readonly StorageBlock block;
            private readonly Result result;

            public StorageBlock Block { get { return this.block; } }
            public Result Result { get { return this.result; } }

            public DataResult(StorageBlock block, Result result)
            {
                this.block = block;
                this.result = result;
            }
        }

        /// <summary>
        /// Per-entry state for one request. Id and Data always go through the block, so the block
        /// and its Definition must be non-null.
        /// </summary>
        protected class DataChunk
        {
            private readonly DataType type;
            private readonly StorageBlock block;
            private Result result;
            private int length;
            private int offset;

            public int Id { get { return block.Definition.Id; } }
            public int Length { get { return this.length; } set { this.length = value; } }
            public int Offset { get { return this.offset; } set { this.offset = value; } }
            public byte[] Data { get { return this.block.Data; } }

            public StorageBlock Block { get { return this.block; } }
            public Result Result { get { return this.result; } }

            //Returns the chunk size as it will be send when writing the block
            public int RequestSize
            {
                get
                {
                    // Every type except Write sends only the 6-byte header, while a write also
                    // sends its data. Example: writing 16 bytes takes 22 request bytes and 7
                    // confirm bytes; reading 16 takes 6 and 23.
                    switch (this.type)
                    {
                        case DataType.Read:
                        case DataType.Exists:
                        case DataType.BitFillup:
                            return COMMAND_READ_REQUEST_ENTRY_LENGTH;

                        case DataType.Write:
                            return COMMAND_WRITE_REQUEST_ENTRY_LENGTH + length;

                        default:
                            throw new NotSupportedException("This Transaction is of an unknown type");
                    }
                }
            }

            //Returns the chunk size as it will be received when reading a block
            public int ResponseSize
            {
                get
                {
                    switch (this.type)
                    {
                        case DataType.Read:
                        case DataType.Exists:
                        case DataType.BitFillup:
                            return COMMAND_READ_CONFIRM_ENTRY_LENGTH + length;

                        case DataType.Write:
                            return COMMAND_WRITE_CONFIRM_ENTRY_LENGTH;

                        default:
                            throw new NotSupportedException("This Transaction is of an unknown type");
                    }
                }
            }

            public DataChunk(DataType type, StorageBlock block, int offset, int length)
            {
                this.type = type;
                this.block = block;

                // If offset and length are given, we adjust for both values
                this.length = length;
                this.offset = offset;

                // Result.None marks a chunk whose reply has not been applied yet.
                this.result = Result.None;
            }

            //Returns true if the response was handled. Returns false if the block is not to be considered
            //Already handled in the original success condition, but kept as an extra security check for unforeseen situations
            public bool ApplyResponse(byte[] data, int dataOffset, Result responseResult)
            {
                // The result is recorded before dispatch, so it is kept even when the handler
                // returns false.
                result = responseResult;

                switch (this.type)
                {
                    case DataType.Read:
                        return ApplyResponseRead(data, dataOffset, responseResult);

                    case DataType.Write:
                        return ApplyResponseWrite(data, dataOffset, responseResult);

                    case DataType.Exists:
                        return ApplyResponseExists(data, dataOffset, responseResult);

                    case DataType.BitFillup:
                        return ApplyResponseBitFillup(data, dataOffset, responseResult);

                    default:
                        throw new NotSupportedException("This Transaction is of an unknown type");
                }
            }

            //When Reading we only consider the Offset and Length when reading. This is automatically accounted for in the dataoffset and dataLength
            //By writing in the block.data directly, the request in question does not need to know about it
            private bool ApplyResponseRead(byte[] data, int dataOffset, Result responseResult)
            {
                var sb = new StringBuilder();
                // For Id 0x0102 and length 16 this logs "Read Block 0102    16 Bytes". The offset
                // part is added only when Offset is above 0, and the result only when it is not
                // Success.
                sb.AppendFormat("Read Block {0:X4} {1,5} Bytes", this.Id, this.Length);

                if (this.offset > 0)
                {
                    sb.AppendFormat(" at Offset {0,5}", this.Offset);
                }

                if (responseResult != Result.Success)
                {
                    sb.AppendFormat(" ({0})", responseResult);
                }

                log.Info(sb.ToString());

                switch (responseResult)
                {
                    case Result.Success:
                        // Copies Length bytes from the confirm into the block's data at this
                        // chunk's Offset, so the caller never deals with the chunk split. data
                        // must hold Length bytes from dataOffset onward.
                        Array.Copy(data, dataOffset, this.block.Data, offset, this.length);
                        return true;

                    // These outcomes count as handled but leave the block data untouched.
                    case Result.DataNotFound:
                    case Result.DataInvalid:
                    case Result.AccessDenied:
                        return true;

                    default:
                        return false;
                }
            }

            private bool ApplyResponseWrite(byte[] data, int dataOffset, Result responseResult)
            {
                var sb = new StringBuilder();
                sb.AppendFormat("Write Block {0:X4} {1,5} Bytes", this.Id, this.Length);

                if (this.offset != 0)
                {
                    sb.AppendFormat(" at Offset {0,5}", this.Offset);
                }

                if (responseResult != Result.Success)
                {
                    sb.AppendFormat(" ({0})", responseResult);
                }

                log.Info(sb.ToString());

                switch (responseResult)
                {
                    case Result.Success:
                    case Result.Error:
                    case Result.DataIncomplete:
                    case Result.AccessDenied:
                    case Result.PermissionViolation:
                        return true;

                    // Any other result, such as DataNotFound, DataInvalid or None, is reported as
                    // not handled.
                    default:
                        return false;
                }
            }

            //Exists is only sent using a full block rest should not be an issue
            private bool ApplyResponseExists(byte[] data, int dataOffset, Result responseResult)
            {
                switch (responseResult)
                {
                    case Result.Success:
                        log.DebugFormat("Block {0:X4} exists", Id);
                        return true;

                    case Result.DataNotFound:
                    case Result.DataInvalid:
                        // A block that is missing or invalid on the device has all its data marked
                        // as selected.
                        Block.SetSelectedData(true);
                        log.DebugFormat("Block {0:X4} does not exists, selecting all data", Id);
                        return true;

                    // Any other result is logged as an error and reported as not handled.
                    default:
                        log.ErrorFormat("Exists Block {0:X4} ({1})", Id, responseResult);
                        return false;
                }
            }

            //When Bitfilling we check if an exists request was done, in which case we basically treat the exists request. It may be
            //that the data hat been deleted since. Otherwise in the case of a successful read we blockwise backup the unchanged bits of the current data and mark the full byte as set
            private bool ApplyResponseBitFillup(byte[] data, int dataOffset, Result responseResult)
            {
                // Switches on the field, which ApplyResponse has already set to responseResult, so
                // the two agree.
                switch (result)
                {
                    case Result.Success:
                        // Only the single byte at Offset is merged, whatever Length is. Bits set
                        // in mask keep the block's own value; cleared bits take the device's
                        // value. Example: mask 0xF0, block byte 0xA5 and device byte 0x3C give
                        // 0xA0 | 0x0C = 0xAC.
                        var mask = block.GetSelectionForData(offset);
                        block.Data[offset] &= mask;
                        block.Data[offset] |= (byte)(data[dataOffset] & ~mask);
                        // After the merge the whole byte counts as selected.
                        block.SetSelectedData(offset, 1, true);

                        log.InfoFormat("Read Block {0:X4} {1,5} Bytes at Offset {2,5} using Mask 0x{3,2:X}.",
                                            this.Id, this.Length, this.Offset, (byte)~mask);

                        return true;

                    // A block that is missing or invalid on the device falls back to the Exists
                    // handling, which selects all of its data.
                    case Result.DataNotFound:
                    case Result.DataInvalid:
                        return ApplyResponseExists(data, dataOffset, responseResult);

                    default:
                        log.ErrorFormat("Cannot write partial byte data of Block {0:X4} due to read {1}.", Id, responseResult);
                        return false;
                }
            }
        }

        protected CommandStorageExtended()
            : base()
        {
        }

        protected CommandStorageExtended(Options options)
            : base(options)
        {
        }

        /// <summary>
        /// Same mapping as in CommandStorage: 0x01 and every unknown code both become Result.Error.
        /// </summary>
        protected Result ConvertResult(byte result)
        {
            switch (result)
            {
                case 0x00:
                    return Result.Success;

                case 0x01:
                    return Result.Error;

                case 0x02:
                    return Result.DataNotFound;

                case 0x03:
                    return Result.DataInvalid;

                case 0x04:
                    return Result.DataIncomplete;

                case 0x05:
                    return Result.AccessDenied;

                default:
                    return Result.Error;
            }
        }

        //Tries to find an appropriate data block
        protected DataChunk FindDataChunk(IList<DataChunk> dataChunks, int id, int offset, int length)
        {
            // Linear search for the first chunk with equal id, offset and length. When there are
            // duplicates the first one wins, and null means no chunk matches.
            foreach (var chunk in dataChunks)
            {
                if (chunk.Id == id && chunk.Offset == offset && chunk.Length == length)
                {
                    return chunk;
                }
            }

            return null;
        }

        //Currently we define the minimal baudrate for transfer at 1000bps or 125Byte/s. The timeout has
        //to be calculated according to the payload. We consider the timeout to be set for every
        //1000bytes of data.
        protected int CalculateTimeout(int currentTimeout, int payloadSize)
        {
            // Multiplies the timeout by the number of started 1000-byte units. Example: a timeout
            // of 500 with a 2500-byte payload gives 500 × 3 = 1500; 1000 bytes gives 500, and a
            // payload of 0 gives 0.
            return (int)(currentTimeout * Math.Ceiling(payloadSize / 1000.0));
        }

        //Takes the list of data chunks and returns a list of Block results
        protected IList<DataResult> BuildBlockResultList(IList<DataChunk> dataChunks)
        {
            // Builds a new list in chunk order with one DataResult per chunk, including chunks
            // still at Result.None.
            IList<DataResult> dataResults = new List<DataResult>();

            foreach (DataChunk dataChunk in dataChunks)
            {
                dataResults.Add(new DataResult(dataChunk.Block, dataChunk.Result));
            }

            return dataResults;
        }

    }
}
