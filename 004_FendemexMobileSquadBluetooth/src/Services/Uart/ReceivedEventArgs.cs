/*
 * Event data for bytes from the UART receive notification. Null data is rejected, and ToString
 * renders the bytes with BinaryString for logging.
 */
using System;
using Arendi.DotNETLibrary.Utility;

namespace Fendemex.Mobile.Squad.Bluetooth.Services.Uart
{
    public class ReceivedEventArgs : EventArgs
    {
        public byte[] Data { get; set; }

        internal ReceivedEventArgs(byte[] data)
        {
            if (data == null)
            {
                throw new ArgumentNullException(nameof(data));
            }
            this.Data = data;
        }

        public override string ToString() => $"Data='{BinaryString.ToString(this.Data)}'";
    }
}
