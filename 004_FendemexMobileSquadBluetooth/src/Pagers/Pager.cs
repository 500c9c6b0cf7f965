/*
 * Wraps one BLE library peripheral as a pager. The constructor sets connection timing for the
 * platform, creates four services bound to the pager, and subscribes to the library's state
 * changes. Establish and Disconnect set the library mode to Auto or Manual and raise ModeChanged.
 * When the library calls InitializeAsync, the serial number and pager id are read first, then each
 * service is initialized in turn. When a connection leaves Ready, the services are cleaned up
 * before StateChanged is forwarded with states converted to PagerState.
 */
using Fendemex.Mobile.Squad.Core.Logs;
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;
using Fendemex.Mobile.Squad.Bluetooth.Extensions;
using Fendemex.Mobile.Squad.Bluetooth.Services;
using Fendemex.Mobile.Squad.Bluetooth.Services.Uart;
using Fendemex.Mobile.Squad.Bluetooth.Services.Location;
using Fendemex.Mobile.Squad.Bluetooth.Services.Feedback;
using Fendemex.Mobile.Squad.Bluetooth.Services.Messaging;
using Fendemex.Mobile.Squad.Bluetooth.Utility;
using System.Text;
using Splat;
using Arendi.BleLibrary;
using Arendi.BleLibrary.Local;
using Arendi.BleLibrary.Extention;
using Arendi.BleLibrary.Remote;
using Arendi.BleLibrary.Utility;

namespace Fendemex.Mobile.Squad.Bluetooth.Pagers
{
    internal class Pager : EnhancedPeripheral, IPager
    {
        #region - Public Fields and Events -

        /// <summary>
        /// Rebuilds the base UUID as the pager-facing Uuid type through its string form; a new
        /// instance is made on every read.
        /// </summary>
        public new Uuid Uuid => new Uuid(base.Uuid.ToString());

        public event EventHandler<PagerModeChangedEventArgs> ModeChanged;

        /// <summary>
        /// Hides the library's StateChanged; OnStateChanged re-raises the library event here with
        /// converted states.
        /// </summary>
        public new event EventHandler<PagerStateChangedEventArgs> StateChanged;

        #endregion

        #region - Private Fields -

        private const string DeviceServiceUuid = "180A";
        private const string DeviceSerialnumberUid = "2A25";

        /// <summary>
        /// Internal so PagerManager can use it as the scan filter; InitializePagerIdAsync also
        /// requires this service on the peripheral.
        /// </summary>
        internal const string IdentificationService = "F2D30000-C437-11E2-883D-0002A5D5C51B";
        private const string PagerIdCharacteristicUuid = "F2D30001-C437-11E2-883D-0002A5D5C51B";


        #endregion

        #region - Public Properties -

        public new string Name => base.Name;

        public string Serialnumber { get; private set; }

        public string PagerId { get; private set; }

        /// <summary>
        /// Converted on every read; a library state with no PagerState mapping makes this getter
        /// throw.
        /// </summary>
        public new PagerState State => base.State.Convert();


        /// <summary>
        /// False after Dispose, even if the mode is still Auto.
        /// </summary>
        public bool IsActive => !base.IsDisposed && base.Mode == PeripheralMode.Auto;

        public IUartService UartService { get; }

        public ILocationService LocationService { get; }

        public IFeedbackService FeedbackService { get; }

        public IMessagingService MessagingService { get; }

        #endregion

        #region - Constructors -

        /// <summary>
        /// Resolves ICentral through the Splat locator, so a central must be registered before a
        /// pager is created from a UUID.
        /// </summary>
        internal Pager(Uuid uuid, string name)
            : this(Locator.Current.GetService<ICentral>().CreatePeripheralByUuid(new Arendi.BleLibrary.Uuid(uuid?.Value), name))
        {
        }

        internal Pager(IPeripheral peripheral)
            : base(peripheral)
        {
            // Android keeps the library's default delay for reconnecting after a failed connect
            // and sets ConnectTimeout to 60000; iOS sets that delay to 0 and ConnectTimeout to -1.
            if (peripheral.Central.IsAndroid())
            {
                base.RssiInterval = 0;
                base.ReconnectAfterDisconnectTimeout = 0;
                base.ReconnectAfterFailedConnectTimeout = base.ReconnectAfterFailedConnectTimeoutDefault;
                base.ConnectTimeout = 60000;
            }
            else if (peripheral.Central.IsiOS())
            {
                base.RssiInterval = 0;
                base.ReconnectAfterDisconnectTimeout = 0;
                base.ReconnectAfterFailedConnectTimeout = 0;
                base.ConnectTimeout = -1;
            }
            else
            {
                // Any other platform cannot build a pager, because the constructor stops here
                // before the services exist.
                throw new NotSupportedException("No timing settings available for current platform");
            }

            // Services are created before the subscription below, so the state handler never finds
            // a null service.
            UartService = new UartService(this);
            LocationService = new LocationService(this);
            FeedbackService = new FeedbackService(this);
            MessagingService = new MessagingService(this);

            base.StateChanged += OnStateChanged;
        }

        #endregion

        #region - Private Methods -

        /// <summary>
        /// Logs the pager name and both library states, cleans up the services when Ready is left,
        /// then raises the pager's StateChanged.
        /// </summary>
        private void OnStateChanged(object sender, PeripheralStateChangedEventArgs args)
        {
            Telemetry.Track("PagerStateChanged", new Dictionary<string, string>()
            {
                {"Pager", Name },
                {"State.New", args.NewState.ToString()},
                {"State.Previous", args.PreviousState.ToString()},
            });

            if (args.PreviousState == PeripheralState.Ready)
            {
                //when leaving the ready state we cleanup the services
                ((BaseService)UartService).Cleanup();
                ((BaseService)LocationService).Cleanup();
                ((BaseService)FeedbackService).Cleanup();
                ((BaseService)MessagingService).Cleanup();
            }
            // Raised after cleanup, so a listener that sees NewState other than Ready finds the
            // services already reset.
            StateChanged?.Invoke(this, new PagerStateChangedEventArgs(previousState: args.PreviousState.Convert(), newState: args.NewState.Convert()));
        }

        #endregion

        #region - Public Methods -

        /// <summary>
        /// Raises ModeChanged on every call, even when the mode was already Auto.
        /// </summary>
        public void Establish()
        {
            Mode = PeripheralMode.Auto;
            ModeChanged?.Invoke(this, new PagerModeChangedEventArgs(mode: Mode));
        }

        /// <summary>
        /// Switches to Manual and reports IsActive false, whatever the previous mode.
        /// </summary>
        public void Disconnect()
        {
            Mode = PeripheralMode.Manual;
            ModeChanged?.Invoke(this, new PagerModeChangedEventArgs(Mode));
        }

        /// <summary>
        /// Clears subscribers after the base dispose, so later events reach no earlier listeners.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();

            StateChanged = null;
            ModeChanged = null;
        }

        /// <summary>
        /// Each step is awaited in order, so a failing read stops the remaining steps. Identity is
        /// read before the Uart, Location, Feedback and Messaging services start.
        /// </summary>
        protected override async Task<UpdateSetup> InitializeAsync(CancellationToken cancellationToken = default(CancellationToken))
        {
            try
            {
                await InitializeSerialnumberAsync(cancellationToken).ConfigureAwait(false);
                await InitializePagerIdAsync(cancellationToken).ConfigureAwait(false);

                await ((BaseService)UartService).InitializeAsync(cancellationToken).ConfigureAwait(false);
                await ((BaseService)LocationService).InitializeAsync(cancellationToken).ConfigureAwait(false);
                await ((BaseService)FeedbackService).InitializeAsync(cancellationToken).ConfigureAwait(false);
                await ((BaseService)MessagingService).InitializeAsync(cancellationToken).ConfigureAwait(false);
            }
            catch (NotSupportedException)
            {
                // Only NotSupportedException, raised when a service or characteristic is missing,
                // resets the cached services through IBluetoothTweak; the rethrow still reports
                // the failure to the library. Other exceptions skip the reset.
                Locator.Current.GetService<IBluetoothTweak>().ResetServiceCache(this);
                throw;
            }
            return null;
        }

        /// <summary>
        /// A missing service or characteristic throws NotSupportedException, which makes
        /// InitializeAsync reset the service cache.
        /// </summary>
        private async Task InitializeSerialnumberAsync(CancellationToken cancellationToken)
        {
            var deviceInformationService = Peripheral.FindService(DeviceServiceUuid);
            if (deviceInformationService == null)
            {
                throw new NotSupportedException("The device information service is not available");
            }


            var serialnumberCharacteristic = deviceInformationService.GetCharacteristic(DeviceSerialnumberUid);
            if (serialnumberCharacteristic == null)
            {
                throw new NotSupportedException("The serialnumber characteristic of the device information service is not available.");
            }

            var serialnumberData = await serialnumberCharacteristic.ReadDataAsync(4000, cancellationToken).ConfigureAwait(false);
            // Decodes as UTF-8 and strips trailing NUL padding: bytes for "AB12" followed by two
            // zero bytes become "AB12".
            Serialnumber = Encoding.UTF8.GetString(serialnumberData, 0, serialnumberData.Length).TrimEnd('\0');
        }

        /// <summary>
        /// Only the service is required; a missing pager id characteristic leaves PagerId null and
        /// setup goes on.
        /// </summary>
        private async Task InitializePagerIdAsync(CancellationToken cancellationToken)
        {
            var samuraiIdentificationService = Peripheral.FindService(IdentificationService);
            if (samuraiIdentificationService == null)
            {
                throw new NotSupportedException("The samurai identification service is not available");
            }

            var pagerIdCharacteristic = samuraiIdentificationService.GetCharacteristic(PagerIdCharacteristicUuid);
            if (pagerIdCharacteristic == null)
            {
                PagerId = null;
            }
            else
            {
                var pagerIdData = await pagerIdCharacteristic.ReadDataAsync(4000, cancellationToken).ConfigureAwait(false);
                PagerId = Encoding.UTF8.GetString(pagerIdData, 0, pagerIdData.Length).TrimEnd('\0');
            }
        }

        #endregion
    }
}
