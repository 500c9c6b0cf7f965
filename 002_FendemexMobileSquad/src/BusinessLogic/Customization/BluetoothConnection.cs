/*
 * Adapts a UART service to the IConnection interface. Outgoing bytes are sent synchronously
 * through TransmitData, and bytes that the service raises through its Received event are raised
 * again as DataReceived. The static ConnectAsync builds an instance and enables the service, so
 * callers get either a connection whose service is enabled or an exception; DisconnectAsync
 * disables the service again. The constructor subscribes to the service event, and Dispose removes
 * that subscription before it starts the disconnect.
 */
namespace Fendemex.Mobile.Squad.BusinessLogic.Customization {
    using System;
    using System.Threading;
    using System.Threading.Tasks;
    using Fendemex.ComLibrary.Phoenix.Auxiliaries;
    using Fendemex.ComLibrary.Phoenix.Driver;
    using Fendemex.Log.Slf4Net;
    using Fendemex.Mobile.Squad.Bluetooth.Services;
    using Fendemex.Mobile.Squad.Bluetooth.Services.Uart;
    using Fendemex.Mobile.Squad.Core.Extensions;

    public class BluetoothConnection : IConnection, IDisposable {
        const int DefaultPropagationDelay = 10000;
        const int DefaultTransmitTimeout = 0;
        readonly IUartService uartService;
        static readonly ILog log = LogManager.GetLogger(typeof(BluetoothConnection));

        public BluetoothConnection(IUartService uartService) {
            this.uartService = uartService ?? throw new ArgumentNullException(nameof(uartService));
            // Subscribed here and removed only in Dispose, so every constructed instance keeps
            // receiving service data until it is disposed.
            this.uartService.Received += OnDataReceivedHandler;

            PropagationDelay = DefaultPropagationDelay;
            TransmitTimeout = DefaultTransmitTimeout;
        }

        public event EventHandler<DataReceivedEventArgs> DataReceived;
        public event EventHandler<DataTransmitedEventArgs> DataTransmited;

        public int TransmitTimeout { get; set; }

        public int PropagationDelay { get; set; }

        public bool RequireWakeup => false;

        /// <summary>
        /// Reports the service's IsReady rather than IsEnabled, so a connection that ConnectAsync
        /// has enabled can still count as closed here; TransmitData refuses to send in that case.
        /// </summary>
        public bool IsOpen => uartService?.IsReady ?? false;

        public virtual void TransmitData(byte[] buffer, int offset, int count) {
            log.DebugFormat("TransmitData; buffer='{0}', offset='{1}', count='{2}' ", BinaryString.ToString(buffer), offset, count);

            if(!IsOpen) {
                throw new ConnectionClosedException("Connection is closed");
            }

            try {
                // Blocks the caller until the asynchronous send completes. Any failure, including
                // one thrown by a DataTransmited handler on the next line, is rethrown as
                // ConnectionTimeoutException with the original as the inner exception.
                uartService.TransmitAsync(buffer, offset, count).Wait();
                DataTransmited?.Invoke(this, new DataTransmitedEventArgs(buffer, offset, count));
            } catch(Exception e) {
                throw new ConnectionTimeoutException("Transmit data not possible, unknown connection problems", e);
            }
        }

        void OnDataReceivedHandler(object sender, ReceivedEventArgs e) {
            log.DebugFormat("OnDataReceivedHandler args='{0}'", e);

            try {
                // The arguments always cover the whole received array, from offset 0 to its full
                // length. Handler exceptions are logged and swallowed so they do not flow back
                // into the UART service that raised Received.
                DataReceived?.Invoke(this, new DataReceivedEventArgs(e.Data, 0, e.Data.Length));
            } catch(Exception exc) {
                log.Error("OnDataReceivedHandler", exc);
            }
        }

        public void Dispose() {
            uartService.Received -= OnDataReceivedHandler;

            // Not awaited, so Dispose returns before the service has been disabled.
            DisconnectAsync().WithErrorReporting();
        }

        public static async Task<BluetoothConnection> ConnectAsync(IUartService uartService) {
            if(uartService == null) {
                throw new ConnectionClosedException("UART service not available");
            }

            var instance = new BluetoothConnection(uartService);
            // A false result, which means enabling faulted, becomes an exception, so callers of
            // this factory get either an enabled instance or ConnectionClosedException.
            if(!await instance.ConnectAsync()
                              .ConfigureAwait(false)) {
                throw new ConnectionClosedException("Failed to connect to device uart service");
            }

            return instance;
        }

        /// <summary>
        /// Returns true when the service is already enabled, and false on failure.
        /// </summary>
        public async Task<bool> ConnectAsync(CancellationToken cancellationToken = default(CancellationToken)) {
            var isSuccess = uartService?.IsEnabled ?? false;
            if(uartService != null && !uartService.IsEnabled) {
                // The continuation turns a faulted EnableAsync into a false result instead of an
                // exception; a clean completion yields true.
                await uartService.EnableAsync(cancellationToken)
                                 .ContinueWith(x => isSuccess = !x.IsFaulted, cancellationToken, TaskContinuationOptions.None, TaskScheduler.Default)
                                 .ConfigureAwait(false);
            }

            return isSuccess;
        }

        public async Task<bool> DisconnectAsync(CancellationToken cancellationToken = default(CancellationToken)) {
            var isSuccess = false;
            // Unlike ConnectAsync, a service that is already disabled yields false rather than
            // true.
            if(uartService != null && uartService.IsEnabled) {
                await uartService.DisableAsync(cancellationToken)
                                 .ContinueWith(x => isSuccess = !x.IsFaulted, cancellationToken, TaskContinuationOptions.None, TaskScheduler.Default)
                                 .ConfigureAwait(false);
            }

            return isSuccess;
        }
    }
}
