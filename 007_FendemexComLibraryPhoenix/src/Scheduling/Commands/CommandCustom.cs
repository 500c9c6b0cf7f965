/*
 * Sends caller-supplied bytes on a chosen SAPI and accepts a reply only when it comes on that SAPI
 * and starts with the expected bytes. Send wraps the whole request in one frame. ReceiveFrame
 * returns None for any other frame and Success on a match.
 */
using Fendemex.ComLibrary.Phoenix.Protocol;
using Fendemex.ComLibrary.Phoenix.Protocol.SciFrame;

namespace Fendemex.ComLibrary.Phoenix.Scheduling.Commands
{
    /// <summary>
    /// Sends a given request on a SAPI and completes on the first reply on that SAPI whose first
    /// bytes equal the expected reply.
    /// </summary>
    public class CommandCustom : Command
    {
        private readonly SAPI sapi;
        private readonly byte[] request;
        private readonly byte[] expectedReply;

        public CommandCustom(SAPI sapi, byte[] request, byte[] expectedReply)
        {
            this.sapi = sapi;
            this.request = request;
            this.expectedReply = expectedReply;
        }

        protected override Result Send()
        {
            return TransmitFrame(new ProtocolFrame(this.sapi, this.request, 0, this.request.Length));
        }

        protected override Result ReceiveFrame(IProtocolFrame frame)
        {
            var protocolFrame = frame as ProtocolFrame;

            // The count check comes first so the prefix loop never reads past the frame's data; an
            // empty expected reply matches any ProtocolFrame on the SAPI.
            if ((protocolFrame == null) || (protocolFrame.Sapi != this.sapi) || (protocolFrame.Count < this.expectedReply.Length))
            {
                return Result.None;
            }

            for (int i = 0; i < this.expectedReply.Length; i++)
            {
                if (protocolFrame.Buffer[protocolFrame.Offset + i] != this.expectedReply[i])
                {
                    return Result.None;
                }
            }

            return Result.Success;
        }
    }
}
