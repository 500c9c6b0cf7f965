namespace Fendemex.ComLibrary.Phoenix.Protocol.XModemReceive
{
    /// <summary />
    public class ProtocolFrameError : ProtocolFrameData
    {
        /// <summary />
        /// <param name="id">Frame id.</param>
        /// <param name="buffer">Contains data to be sent.</param>
        /// <param name="offset">Read offset into buffer.</param>
        /// <param name="count">Bytes to be sent. Valid sizes are 128 and 1024.</param>
        public ProtocolFrameError(byte id, byte[] buffer, int offset, int count)
            : base(id, buffer, offset, count)
        { }
    }
}
