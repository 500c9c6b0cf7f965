/*
 * Requests the offered payload list over SAPI.FBK with a one-byte command and stores the list from
 * the response. The response holds the command byte, a count byte and then that many payload
 * bytes.
 */
using System;
using Fendemex.ComLibrary.Phoenix.Add_Ons;
using Fendemex.ComLibrary.Phoenix.Protocol;
using Fendemex.ComLibrary.Phoenix.Protocol.SciFrame;

namespace Fendemex.ComLibrary.Phoenix.Scheduling.Commands
{
    public class CommandSupportedPayload : Command
    {
        /// <summary>
        /// Null until a response has been accepted.
        /// </summary>
        private byte[] payloads;

        public byte[] Payloads
        {
            get { return this.payloads; }
        }

        protected override Result Send()
        {
            var data = new byte[1];
            data[0] = (byte)FeedbackCommand.OfferedPayloadList;

            var frame = new ProtocolFrame(SAPI.FBK, data, 0, data.Length);
            return TransmitFrame(frame);
        }

        protected override Result ReceiveFrame(IProtocolFrame frame)
        {
            if (frame.GetType() != typeof(ProtocolFrame))
            {
                return Result.None;
            }

            var sciFrame = (ProtocolFrame) frame;
            if (sciFrame.Sapi != SAPI.FBK)
            {
                return Result.None;
            }

            if (sciFrame.Buffer[sciFrame.Offset] != (byte) FeedbackCommand.OfferedPayloadList)
            {
                return Result.None;
            }

            // The count byte plus the 2 leading bytes must fit. A count of 3 needs a Count of at
            // least 5, or the frame is DataInvalid. Extra bytes are ignored.
            if (sciFrame.Count < (2 + sciFrame.Buffer[sciFrame.Offset + 1]))
            {
                return Result.DataInvalid;
            }

            // The array is sized by the count byte, so a count of 0 yields an empty list.
            this.payloads = new byte[sciFrame.Buffer[sciFrame.Offset + 1]];
            Array.Copy(sciFrame.Buffer, sciFrame.Offset + 2, this.payloads, 0, sciFrame.Buffer[sciFrame.Offset + 1]);

            return Result.Success;
        }
    }
}
