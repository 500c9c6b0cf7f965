/*
 * Abstract base for storage commands that fixes the byte layout of their frames and maps the
 * device's result byte onto Result. Each request and confirm has a length constant and field
 * offsets counted from the frame start, with the command byte at offset 0. Derived classes pack
 * requests and parse confirms with these, then pass the confirm's result byte through
 * ConvertResult.
 */
using Fendemex.ComLibrary.Phoenix.Auxiliaries;
using Fendemex.ComLibrary.Phoenix.Protocol;
using Fendemex.ComLibrary.Phoenix.Protocol.SciFrame;


namespace Fendemex.ComLibrary.Phoenix.Scheduling.Commands
{
    public abstract class CommandStorage : Command
    {
        /// <summary>
        /// Values written to or matched against the command byte at COMMAND_OFFSET.
        /// </summary>
        protected const int COMMAND_READ = 0x00;
        protected const int COMMAND_WRITE = 0x01;
        protected const int COMMAND_DELETE = 0x02;
        protected const int COMMAND_CLEAR = 0x30;
        protected const int INDICATION_CLEAR = 0x60;
        protected const int COMMAND_STATUS = 0x20;

        protected const int COMMAND_OFFSET = 0;
        protected const int COMMAND_MAX_DATA_LENGTH = 0x10;

        /// <summary>
        /// A read request is 7 bytes: the command byte, then block, offset and length as two-byte
        /// fields at 1, 3 and 5.
        /// </summary>
        protected const int COMMAND_READ_REQUEST_LENGTH = 0x07;
        protected const int COMMAND_READ_REQUEST_BLOCK_OFFSET = 0x01;
        protected const int COMMAND_READ_REQUEST_OFFSET_OFFSET = 0x03;
        protected const int COMMAND_READ_REQUEST_LENGTH_OFFSET = 0x05;

        /// <summary>
        /// The read confirm repeats those fields, puts the result byte at 7 and starts the data at
        /// 8, so a confirm carrying n bytes is 8 + n long.
        /// </summary>
        protected const int COMMAND_READ_CONFIRM_LENGTH = 0x08;
        protected const int COMMAND_READ_CONFIRM_BLOCK_OFFSET = 0x01;
        protected const int COMMAND_READ_CONFIRM_OFFSET_OFFSET = 0x03;
        protected const int COMMAND_READ_CONFIRM_LENGTH_OFFSET = 0x05;
        protected const int COMMAND_READ_CONFIRM_RESULT_OFFSET = 0x07;
        protected const int COMMAND_READ_CONFIRM_DATA_OFFSET = 0x08;

        /// <summary>
        /// A write request has the read header and appends its data from byte 7, so writing n bytes
        /// sends 7 + n; the write confirm is 8 bytes ending in the result.
        /// </summary>
        protected const int COMMAND_WRITE_REQUEST_LENGTH = 0x07;
        protected const int COMMAND_WRITE_REQUEST_BLOCK_OFFSET = 0x01;
        protected const int COMMAND_WRITE_REQUEST_OFFSET_OFFSET = 0x03;
        protected const int COMMAND_WRITE_REQUEST_LENGTH_OFFSET = 0x05;
        protected const int COMMAND_WRITE_REQUEST_DATA_OFFSET = 0x07;

        protected const int COMMAND_WRITE_CONFIRM_LENGTH = 0x08;
        protected const int COMMAND_WRITE_CONFIRM_BLOCK_OFFSET = 0x01;
        protected const int COMMAND_WRITE_CONFIRM_OFFSET_OFFSET = 0x03;
        protected const int COMMAND_WRITE_CONFIRM_LENGTH_OFFSET = 0x05;
        protected const int COMMAND_WRITE_CONFIRM_RESULT_OFFSET = 0x07;

        protected const int COMMAND_DELETE_REQUEST_LENGTH = 0x03;
        protected const int COMMAND_DELETE_REQUEST_BLOCK_OFFSET = 0x01;

        protected const int COMMAND_DELETE_CONFIRM_LENGTH = 0x04;
        protected const int COMMAND_DELETE_CONFIRM_BLOCK_OFFSET = 0x01;
        protected const int COMMAND_DELETE_CONFIRM_RESULT_OFFSET = 0x03;

        protected const int COMMAND_CLEAR_REQUEST_LENGTH = 0x01;

        protected const int COMMAND_CLEAR_INDICATION_LENGTH = 0x02;
        protected const int COMMAND_CLEAR_INDICATION_RESULT_OFFSET = 0x01;

        /// <summary>
        /// A status confirm is either 2 bytes holding only the result, or 4 bytes with two detail
        /// bytes from offset 2.
        /// </summary>
        protected const int COMMAND_STATUS_REQUEST_LENGTH = 0x01;
        protected const int COMMAND_STATUS_CONFIRM_SHORT_LENGTH = 0x02;
        protected const int COMMAND_STATUS_CONFIRM_LONG_LENGTH = 0x04;
        protected const int COMMAND_STATUS_CONFIRM_RESULT_OFFSET = 0x01;
        protected const int COMMAND_STATUS_CONFIRM_DETAILS_OFFSET = 0x02;


        protected CommandStorage()
            : base()
        {
        }

        protected CommandStorage(Options options)
            : base(options)
        {
        }

        /// <summary>
        /// Device codes 0x00 to 0x05 map one to one; 0x01 and every unknown code both become
        /// Result.Error.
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
    }
}
