// Stand-in for Arendi.BleLibrary.Extention.EnhancedPeripheral: a peripheral that connects,
// discovers its services, lets the subclass initialize them and keeps the link up while its mode
// is Auto.
using System;
using System.Threading;
using System.Threading.Tasks;
using Arendi.BleLibrary.Remote;
using Arendi.BleLibrary.Simulation;
using Arendi.BleLibrary.Utility;

namespace Arendi.BleLibrary.Extention
{
    public class EnhancedPeripheral : IEnhancedPeripheral, IDisposable
    {
        private readonly SimulatedPeripheral remote;
        private readonly object sync = new object();
        private PeripheralMode mode = PeripheralMode.Manual;
        private volatile PeripheralState state = PeripheralState.Idle;
        private CancellationTokenSource run;
        private Task running = Task.CompletedTask;

        public event EventHandler<PeripheralStateChangedEventArgs> StateChanged;

        public IPeripheral Peripheral => this.remote;

        public Uuid Uuid => this.remote.Uuid;

        public string Name => this.remote.Name;

        public PeripheralState State => this.state;

        public bool IsDisposed { get; private set; }

        public int RssiInterval { get; set; }

        public int ReconnectAfterDisconnectTimeout { get; set; }

        public int ReconnectAfterFailedConnectTimeout { get; set; }

        public int ReconnectAfterFailedConnectTimeoutDefault => 2000;

        /// <summary>
        /// Milliseconds; -1 means no limit.
        /// </summary>
        public int ConnectTimeout { get; set; } = -1;

        /// <summary>
        /// Auto connects and reconnects after every loss or failure; Manual drops the link.
        /// </summary>
        public PeripheralMode Mode
        {
            get => this.mode;
            set
            {
                CancellationTokenSource stopped = null;
                lock (this.sync)
                {
                    if (this.mode == value)
                    {
                        return;
                    }

                    this.mode = value;
                    if (value == PeripheralMode.Auto && !this.IsDisposed)
                    {
                        var started = this.run = new CancellationTokenSource();
                        this.running = this.running.ContinueWith(_ => this.RunAsync(started.Token), TaskScheduler.Default).Unwrap();
                    }
                    else
                    {
                        stopped = this.run;
                    }
                }

                stopped?.Cancel();
            }
        }

        public EnhancedPeripheral(IPeripheral peripheral)
        {
            this.remote = (SimulatedPeripheral)peripheral ?? throw new ArgumentNullException(nameof(peripheral));
        }

        public virtual void Dispose()
        {
            this.IsDisposed = true;
            this.Mode = PeripheralMode.Manual;
        }

        /// <summary>
        /// Runs after service discovery; a result (null included) makes the peripheral Ready, an
        /// exception drops the link.
        /// </summary>
        protected virtual Task<UpdateSetup> InitializeAsync(CancellationToken cancellationToken = default(CancellationToken)) => Task.FromResult<UpdateSetup>(null);

        private async Task RunAsync(CancellationToken cancellationToken)
        {
            while (!cancellationToken.IsCancellationRequested)
            {
                var linked = false;
                try
                {
                    this.SetState(PeripheralState.Connecting);
                    if (!await this.remote.ConnectAsync(this.ConnectTimeout, cancellationToken).ConfigureAwait(false))
                    {
                        this.SetState(PeripheralState.Idle);
                        await Task.Delay(this.ReconnectAfterFailedConnectTimeout, cancellationToken).ConfigureAwait(false);
                        continue;
                    }

                    linked = true;
                    this.SetState(PeripheralState.DiscoveringServices);
                    this.remote.DiscoverServices();
                    this.SetState(PeripheralState.InitializingService);
                    var failed = false;
                    try
                    {
                        await this.InitializeAsync(cancellationToken).ConfigureAwait(false);
                    }
                    catch (Exception ex) when (!cancellationToken.IsCancellationRequested)
                    {
                        LibraryLog.Write(LibraryLogLevel.Warning, typeof(EnhancedPeripheral), $"{this.Name}: initialization failed: {ex}");
                        failed = true;
                    }

                    if (!failed)
                    {
                        this.SetState(PeripheralState.Ready);
                        await this.remote.WaitForDisconnectAsync(cancellationToken).ConfigureAwait(false);
                    }

                    this.SetState(PeripheralState.Disconnecting);
                    this.remote.Disconnect();
                    linked = false;
                    this.SetState(PeripheralState.Idle);
                    await Task.Delay(failed ? this.ReconnectAfterFailedConnectTimeout : this.ReconnectAfterDisconnectTimeout, cancellationToken).ConfigureAwait(false);
                }
                catch (OperationCanceledException)
                {
                    if (linked)
                    {
                        this.SetState(PeripheralState.Disconnecting);
                        this.remote.Disconnect();
                    }

                    this.SetState(PeripheralState.Idle);
                }
            }
        }

        private void SetState(PeripheralState newState)
        {
            var previousState = this.state;
            if (previousState == newState)
            {
                return;
            }

            this.state = newState;
            LibraryLog.Write(LibraryLogLevel.Debug, typeof(EnhancedPeripheral), $"{this.Name}: {previousState} -> {newState}");
            try
            {
                this.StateChanged?.Invoke(this, new PeripheralStateChangedEventArgs(previousState, newState));
            }
            catch (Exception ex)
            {
                LibraryLog.Write(LibraryLogLevel.Error, typeof(EnhancedPeripheral), $"{this.Name}: a StateChanged handler failed: {ex}");
            }
        }
    }
}
