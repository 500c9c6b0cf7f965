/*
 * Carries the frame a protocol has just sent to FrameTransmited subscribers. The frame is fixed at
 * construction.
 */
using System;

namespace Fendemex.ComLibrary.Phoenix.Protocol
{
    public class FrameTransmitedEventArgs : EventArgs
    {
        private readonly IProtocolFrame frame;

        public IProtocolFrame Frame
        {
            get { return this.frame; }
        }

        public FrameTransmitedEventArgs(IProtocolFrame frame)
        {
            this.frame = frame;
        }
    }
}
