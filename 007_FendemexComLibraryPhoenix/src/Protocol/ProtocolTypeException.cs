/*
 * Signals that a frame was handed to a protocol of a different type. XModemTransmit's
 * TransmitFrame throws it on such a mismatch.
 */
using System;

namespace Fendemex.ComLibrary.Phoenix.Protocol
{
    public class ProtocolTypeException : Exception
    {
        public ProtocolTypeException(string message)
            : base(message)
        {
        }

        public ProtocolTypeException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
