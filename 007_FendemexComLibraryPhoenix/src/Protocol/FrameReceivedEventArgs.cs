using System;

namespace Fendemex.ComLibrary.Phoenix.Protocol
{
    /// <summary>
    /// Carries a frame that a protocol has decoded.
    /// </summary>
    public class FrameReceivedEventArgs : EventArgs
    {
        private IProtocolFrame frame;

        public IProtocolFrame Frame
        {
            get { return this.frame; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FrameReceivedEventArgs"/> class.
        /// </summary>
        /// <param name="frame">The frame.</param>
        public FrameReceivedEventArgs(IProtocolFrame frame)
        {
            this.frame = frame;
        }
    }
}
