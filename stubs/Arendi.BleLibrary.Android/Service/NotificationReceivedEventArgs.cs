// Stand-in for Arendi.BleLibrary.Service.NotificationReceivedEventArgs.
using System;

namespace Arendi.BleLibrary.Service
{
    public class NotificationReceivedEventArgs : EventArgs
    {
        public byte[] Data { get; }

        public NotificationReceivedEventArgs(byte[] data)
        {
            this.Data = data;
        }
    }
}
