/*
 * Asks over SAPI.OAP for the offered feature flags and stores them. The request is the single
 * OfferedFeatureFlags command byte. A matching response must carry exactly four flag bytes after
 * that byte.
 */
using System;
using Fendemex.ComLibrary.Phoenix.Add_Ons;
using Fendemex.ComLibrary.Phoenix.Protocol;
using Fendemex.ComLibrary.Phoenix.Protocol.SciFrame;

namespace Fendemex.ComLibrary.Phoenix.Scheduling.Commands
{
    public class CommandSupportedFeatureFlag : Command
    {
        /// <summary>
        /// Null until a valid response has been received.
        /// </summary>
        private byte[] featureFlags;

        public byte[] FeatureFlags
        {
            get { return this.featureFlags; }
        }

        protected override Result Send()
        {
            var data = new byte[1];
            data[0] = (byte)OapCommand.OfferedFeatureFlags;

            var frame = new ProtocolFrame(SAPI.OAP, data, 0, data.Length);
            return TransmitFrame(frame);
        }

        protected override Result ReceiveFrame(IProtocolFrame frame)
        {
            if (frame.GetType() != typeof(ProtocolFrame))
            {
                return Result.None;
            }

            var sciFrame = (ProtocolFrame)frame;
            if (sciFrame.Sapi != SAPI.OAP)
            {
                return Result.None;
            }

            if (sciFrame.Buffer[sciFrame.Offset] != (byte)OapCommand.OfferedFeatureFlags)
            {
                return Result.None;
            }

            int length = sciFrame.Count - 1;

            // Any other length is not taken as this command's response and returns Result.None.
            // For example, Count 5 passes but Count 6 does not.
            if (length != 4)
                return Result.None;

            this.featureFlags = new byte[length];
            // The flags are copied into a new array rather than referencing the frame's buffer.
            Array.Copy(sciFrame.Buffer, sciFrame.Offset + 1, this.featureFlags, 0, length);

            return Result.Success;
        }
    }
}
