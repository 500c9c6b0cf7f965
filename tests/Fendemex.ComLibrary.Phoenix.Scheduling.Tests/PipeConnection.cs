/*
 * Connects a host-side driver to a simulated pager through bytes. TransmitData copies the
 * requested slice, raises DataTransmited with it and passes it to the sink; when built from a
 * PhoenixPager, the sink is the pager's Receive. Whatever the pager transmits comes back through
 * Feed, which raises DataReceived once per chunk of at most 20 bytes. IsOpen and RequireWakeup are
 * constant, and the timeout and delay are only stored.
 */
using System;
using Fendemex.ComLibrary.Phoenix.Driver;
using PagerSimulator;

namespace Fendemex.ComLibrary.Phoenix.Scheduling.Tests
{
    /// <summary>
    /// Byte pipe between the host and a simulated pager (or any sink). What the other end sends
    /// arrives in 20-byte chunks, as over a BLE UART.
    /// </summary>
    internal class PipeConnection : IConnection
    {
        private readonly Action<byte[]> sink;

        public PipeConnection(Action<byte[]> sink)
        {
            this.sink = sink;
        }

        /// <summary>
        /// The pager's Receive becomes the sink, and its Transmit event is routed into Feed, so
        /// both directions run through this one object.
        /// </summary>
        public PipeConnection(PhoenixPager pager) : this(pager.Receive)
        {
            pager.Transmit += Feed;
        }

        public int TransmitTimeout { get; set; }

        public int PropagationDelay { get; set; }

        public bool RequireWakeup => true;

        public bool IsOpen => true;

        public event EventHandler<DataReceivedEventArgs> DataReceived;

        public event EventHandler<DataTransmitedEventArgs> DataTransmited;

        public void TransmitData(byte[] buffer, int offset, int count)
        {
            // The copy lets the event and the sink see only the count bytes, starting at index 0,
            // independent of the caller's buffer.
            var data = new byte[count];
            Array.Copy(buffer, offset, data, 0, count);
            DataTransmited?.Invoke(this, new DataTransmitedEventArgs(data, 0, count));
            sink(data);
        }

        public void Feed(byte[] data)
        {
            // Each event shares the same array and differs only in offset and count. For example,
            // 45 bytes raise three events: (0, 20), (20, 20) and (40, 5). An empty array raises
            // none.
            for (int offset = 0; offset < data.Length; offset += 20)
            {
                DataReceived?.Invoke(this, new DataReceivedEventArgs(data, offset, Math.Min(20, data.Length - offset)));
            }
        }
    }
}
