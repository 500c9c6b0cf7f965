/*
 * Service contract that raises Received for incoming data and transmits bytes asynchronously.
 */
using Fendemex.Mobile.Squad.Bluetooth.Pagers;
using System;
using System.Threading.Tasks;

namespace Fendemex.Mobile.Squad.Bluetooth.Services.Uart
{
    public interface IUartService : IService, IOnDemand
    {
        event EventHandler<ReceivedEventArgs> Received;

        /// <summary>
        /// Transmits count bytes of data, starting at offset.
        /// </summary>
        Task TransmitAsync(byte[] data, int offset, int count);
    }
}
