/*
 * Base for the peripheral's GATT service wrappers. Subclasses implement InitializeAsync and
 * Cleanup, and share a helper that splits outgoing bytes into pieces of at most 20 bytes.
 */
using System;
using Arendi.BleLibrary;
using Arendi.BleLibrary.Extention;
using System.Threading;
using System.Threading.Tasks;
using Arendi.BleLibrary.Service;
using Arendi.DotNETLibrary.Utility;
using Fendemex.Mobile.Squad.Core;
using System.Linq;

namespace Fendemex.Mobile.Squad.Bluetooth.Services
{
    abstract class BaseService
    {
        protected const int MaxChunkSize = 20;

        internal abstract Task InitializeAsync(CancellationToken cancellationToken);

        internal abstract void Cleanup();

        protected Task ForEachDataChunkAsync(byte[] data, Func<byte[], Task> func) => this.ForEachDataChunkAsync(data, 0, data.Length, func);

        /// <summary>
        /// Copies each piece into a new array and awaits func before taking the next one, so pieces
        /// go out in order. Example: offset 5 and count 45 give pieces of 20, 20 and 5 bytes
        /// starting at 5, 25 and 45. Count 0 never calls func.
        /// </summary>
        protected async Task ForEachDataChunkAsync(byte[] data, int offset, int count, Func<byte[], Task> func)
        {
            // Loop until we wrote all data to remote store.
            int bytesWritten = offset;
            int bytesTotal = offset + count;
            while (bytesTotal > bytesWritten)
            {
                int remaining = bytesTotal - bytesWritten;
                int chunkSize = Math.Min(MaxChunkSize, remaining);
                byte[] chunk = new byte[chunkSize];
                Array.Copy(data, bytesWritten, chunk, 0, chunkSize);
                await func(chunk).ConfigureAwait(false);

                // Prepare for next round
                bytesWritten += chunkSize;
            }
        }
    }
}
