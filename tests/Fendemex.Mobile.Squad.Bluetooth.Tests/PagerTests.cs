/*
 * Exercises the pager manager and Bluetooth manager against a simulated radio: scanning,
 * connecting, disconnecting, message and feedback traffic, location, the UART channel, radio power
 * changes, a locked library and log routing. Each test gets a new radio and registers a central
 * over it in Splat's global locator before building a PagerManager. Most tests start with
 * ConnectAsync, which scans, connects and waits for Ready. They then check both sides: the IPager
 * services the manager hands out, and the SimulatedPager that records what reached it. NextState
 * subscribes to a pager's state changes before the triggering call, so a fast transition is not
 * missed. Dispose releases whichever pager is selected at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Arendi.BleLibrary.Android;
using Arendi.BleLibrary.Local;
using Arendi.BleLibrary.Simulation;
using Arendi.BleLibrary.Utility;
using Fendemex.Log.Slf4Net;
using Fendemex.Log.Slf4Net.Xamarin;
using Fendemex.Log.Slf4Net.Xamarin.Sinks;
using Fendemex.Mobile.Squad.Bluetooth;
using Fendemex.Mobile.Squad.Bluetooth.Extensions;
using Fendemex.Mobile.Squad.Bluetooth.Pagers;
using Fendemex.Mobile.Squad.Bluetooth.Services.Feedback;
using Fendemex.Mobile.Squad.Bluetooth.Services.Location;
using Fendemex.Mobile.Squad.Bluetooth.Services.Messaging;
using Splat;
using Xunit;
using LogLevel = Fendemex.Log.Slf4Net.LogLevel;

// The central is registered in Splat's global locator, so the tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Fendemex.Mobile.Squad.Bluetooth.Tests
{
    /// <summary>
    /// The BLE jobs through 004's BluetoothManager and PagerManager, over a fresh simulated radio
    /// per test.
    /// </summary>
    public class PagerTests : IDisposable
    {
        /// <summary>
        /// Upper bound for every wait in these tests, so a missing event fails the test instead of
        /// hanging it.
        /// </summary>
        private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(5);

        private readonly SimulatedRadio radio = new SimulatedRadio();
        private readonly SimulatedPager device;
        private readonly PagerManager manager;

        public PagerTests()
        {
            // Registered before the manager is built, so the manager works over this test's radio.
            Locator.CurrentMutable.RegisterConstant<ICentral>(new SimulatedCentral(this.radio));
            // The first simulated pager is the one ConnectAsync looks for by UUID.
            this.device = this.radio.Pagers[0];
            this.manager = new PagerManager();
        }

        /// <summary>
        /// Only the selected pager is disposed; nothing happens when a test never selected one.
        /// </summary>
        public void Dispose() => this.manager.SelectedPager?.Dispose();

        [Fact]
        public async Task ScanFindsPagerAndConnectingReadsItsIdentity()
        {
            var pager = await this.ConnectAsync();

            Assert.Equal(this.device.Name, pager.Name);
            Assert.Equal(this.device.Uuid, pager.Uuid.Value);
            Assert.Equal(this.device.SerialNumber, pager.Serialnumber);
            Assert.Equal(this.device.PagerId, pager.PagerId);
            Assert.True(this.device.IsConnected);
        }

        [Fact]
        public async Task DisconnectingDropsTheLinkUntilEstablishedAgain()
        {
            var pager = await this.ConnectAsync();

            // Subscribed before the disconnect so the transition to Idle cannot be missed.
            var idle = this.NextState(pager, PagerState.Idle);
            this.manager.DisconnectFromPager();
            await idle.WaitAsync(Timeout);
            Assert.False(this.device.IsConnected);
            // The pager object is kept but is no longer active, and the same object is connected
            // again below.
            Assert.False(pager.IsActive);

            var ready = this.NextState(pager, PagerState.Ready);
            this.manager.ConnectToPager(pager);
            await ready.WaitAsync(Timeout);
            Assert.True(this.device.IsConnected);
        }

        [Fact]
        public async Task SavedPagerConnectsByUuidWithoutScanning()
        {
            Task ready = null;
            // ready is assigned inside the handler, so the await below works only if
            // SelectedPagerChanged fires before ConnectToPager returns. Otherwise ready would
            // still be null.
            this.manager.SelectedPagerChanged += (_, args) => ready = this.NextState(args.Pager, PagerState.Ready);

            var pager = this.manager.ConnectToPager(new Uuid(this.device.Uuid), this.device.Name);
            await ready.WaitAsync(Timeout);
            Assert.Equal(this.device.SerialNumber, pager.Serialnumber);
            // A second connect with the same UUID returns the pager already selected instead of
            // creating another.
            Assert.Same(pager, this.manager.ConnectToPager(new Uuid(this.device.Uuid), this.device.Name));
        }

        /// <summary>
        /// The inputs differ in length, the last being exactly 40 ASCII bytes. Each must reach the
        /// simulated pager as one message with its address unchanged.
        /// </summary>
        [Theory]
        [InlineData("Alarm")]
        [InlineData("Fire alarm at the main station, gate 3")]
        [InlineData("Forty bytes of text in two full chunks!!")]
        public async Task MessageArrivesWholeAtThePager(string content)
        {
            var pager = await this.ConnectAsync();

            await pager.MessagingService.SendMessageAsync(new MessageItem { AddressIdentifier = "1234567", Content = content });

            // Single fails if the text arrived as several messages or never arrived.
            var message = Assert.Single(this.device.Messages);
            Assert.Equal("1234567", message.AddressIdentifier);
            Assert.Equal(content, message.Content);
        }

        [Fact]
        public async Task FeedbackFromThePagerIsRaisedAndItsStatusReachesThePager()
        {
            var pager = await this.ConnectAsync();
            // Continuations run asynchronously, so the awaiting test code does not run inline
            // inside the event handler.
            var received = new TaskCompletionSource<FeedbackItem>(TaskCreationOptions.RunContinuationsAsynchronously);
            pager.FeedbackService.FeedbackReceived += (_, args) => received.TrySetResult(args.Item);

            // Sent from the pager side; host, port and payload must come through to the
            // FeedbackItem unchanged.
            this.device.SendFeedback("feedback.example.org", 8443, "ACK alarm 4711 from crew member 12");
            var item = await received.Task.WaitAsync(Timeout);

            Assert.Equal("feedback.example.org", item.HostName);
            Assert.Equal(8443, item.Port);
            Assert.Equal("ACK alarm 4711 from crew member 12", item.Payload);

            // The status reaches the pager as a single byte holding the enum's value.
            await pager.FeedbackService.SendStatusAsync(FeedbackStatus.SentSuccessfully);
            Assert.Equal(new[] { (byte)FeedbackStatus.SentSuccessfully }, this.device.FeedbackStatuses);
        }

        /// <summary>
        /// Runs with and without a horizontal accuracy, so a missing accuracy must arrive as null
        /// rather than as a default number.
        /// </summary>
        [Theory]
        [InlineData(12.5)]
        [InlineData(null)]
        public async Task LocationRequestIsRaisedAndTheLocationSentArrivesAtThePager(double? accuracy)
        {
            var pager = await this.ConnectAsync();
            var requested = new TaskCompletionSource<LocationType>(TaskCreationOptions.RunContinuationsAsynchronously);
            pager.LocationService.LocationRequested += (_, args) => requested.TrySetResult(args.LocationType);

            this.device.RequestLocation(1);
            Assert.Equal(LocationType.LocationUpdate, await requested.Task.WaitAsync(Timeout));

            var time = new DateTime(2024, 2, 29, 13, 45, 7, DateTimeKind.Utc);
            // Latitude, longitude, UTC time and accuracy must each reach the pager exactly,
            // including a negative longitude.
            await pager.LocationService.SendLocationAsync(new LocationItem { Latitude = 47.5, Longitude = -8.25, UtcTime = time, HorizontalAccuracy = accuracy });

            var location = Assert.Single(this.device.Locations);
            Assert.Equal(47.5, location.Latitude);
            Assert.Equal(-8.25, location.Longitude);
            Assert.Equal(time, location.UtcTime);
            Assert.Equal(accuracy, location.HorizontalAccuracy);
        }

        [Fact]
        public async Task UartCarriesPhoenixFramesBothWays()
        {
            var pager = await this.ConnectAsync();
            // Bytes are collected across events because the answer may arrive in several
            // notifications, and the check runs on everything received so far.
            var received = new List<byte>();
            var answered = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            pager.UartService.Received += (_, args) =>
            {
                received.AddRange(args.Data);
                // Searching the ASCII text for the serial number detects the answer without
                // parsing its frame.
                if (Encoding.ASCII.GetString(received.ToArray()).Contains(this.device.SerialNumber))
                {
                    answered.TrySetResult(true);
                }
            };

            // A SciFrame asking for the serial number: flag, SAPI 0x00, control 0x03, command
            // 0x02, CRC-8/MAXIM, flag.
            var request = new byte[] { 0x7E, 0x00, 0x03, 0x02, 0xE9, 0x7E };
            // The UART service is enabled before anything is transmitted.
            await pager.UartService.EnableAsync();
            await pager.UartService.TransmitAsync(request, 0, request.Length);

            await answered.Task.WaitAsync(Timeout);
            // The simulated pager records each frame by SAPI with its payload alone, so flags,
            // control byte and CRC are not part of the value.
            Assert.Contains(this.device.Uart.Received, frame => frame.Key == 0x00 && frame.Value.SequenceEqual(new byte[] { 0x02 }));
        }

        [Fact]
        public async Task BluetoothOffAndOnIsReportedAndThePagerReconnects()
        {
            // Created after the central is registered; it reports the radio's power state through
            // State and StateChanged.
            var bluetooth = new BluetoothManager();
            var pager = await this.ConnectAsync();
            var states = new List<BluetoothState>();
            bluetooth.StateChanged += (_, args) => states.Add(args.State);
            Assert.Equal(BluetoothState.On, bluetooth.State);

            var idle = this.NextState(pager, PagerState.Idle);
            this.radio.IsBluetoothOn = false;
            // State follows the radio flag at once, while the pager's drop to Idle is awaited.
            Assert.Equal(BluetoothState.Off, bluetooth.State);
            await idle.WaitAsync(Timeout);

            var ready = this.NextState(pager, PagerState.Ready);
            // Turning the radio back on must bring the same pager back to Ready without another
            // ConnectToPager call.
            this.radio.IsBluetoothOn = true;
            Assert.Equal(BluetoothState.On, bluetooth.State);
            await ready.WaitAsync(Timeout);

            // Exactly one Off event and one On event, in that order; a repeated or missing event
            // fails here.
            Assert.Equal(new[] { BluetoothState.Off, BluetoothState.On }, states);
        }

        [Fact]
        public async Task LockedLibraryIsNotPermittedAndFindsNothing()
        {
            KeyManager.Unlock(new byte[] { 0x00 });
            // Registered after the constructor's simulated central, so the manager built next
            // resolves this central instead.
            Locator.CurrentMutable.RegisterConstant(CentralFactory.GetCentral());
            var manager = new PagerManager();
            var found = false;
            manager.PagerDiscovered += (_, __) => found = true;

            manager.StartScan();
            // The scan gets 200 ms to find anything before it is stopped.
            await Task.Delay(200);
            manager.StopScan();

            Assert.Equal(BluetoothState.NotPermitted, new BluetoothManager().State);
            Assert.False(found);
        }

        [Fact]
        public async Task LibraryLogGoesThroughTheProviderWithoutLockingLogManager()
        {
            var sink = new RecordingSink();
            var provider = new XamarinLogProvider(sink) { Level = LogLevel.Debug };
            try
            {
                // The provider is hooked into the library's log and made the app's log provider
                // before connecting, so the library's logging during the connect lands in the
                // sink.
                provider.RegisterWithArendiLibrary();
                LogManager.SetLogProvider(provider);

                await this.ConnectAsync();
            }
            finally
            {
                // LibraryLog.Handler is static, so it is cleared even when the connect throws, and
                // later tests do not log into this sink.
                LibraryLog.Handler = null;
            }

            // The connect must have produced a Debug entry from a library logger whose message
            // contains the InitializingService to Ready transition.
            Assert.Contains(sink.Entries, e => e.Level == LogLevel.Debug && e.Name.StartsWith("Arendi.BleLibrary.") && e.Message.Contains("InitializingService -> Ready"));
        }

        /// <summary>
        /// Scans until the first simulated pager is found, then selects and connects it and stops
        /// the scan as the pager list does, and waits for Ready.
        /// </summary>
        private async Task<IPager> ConnectAsync()
        {
            var found = new TaskCompletionSource<IPager>(TaskCreationOptions.RunContinuationsAsynchronously);
            // Filtering by UUID ignores the radio's other pagers. TrySetResult lets later
            // discoveries of the same pager pass without error.
            this.manager.PagerDiscovered += (_, args) =>
            {
                if (args.Pager.Uuid.Value == this.device.Uuid)
                {
                    found.TrySetResult(args.Pager);
                }
            };
            this.manager.StartScan();
            var pager = await found.Task.WaitAsync(Timeout);

            // Subscribed before ConnectToPager so that a quick Ready is still caught.
            var ready = this.NextState(pager, PagerState.Ready);
            this.manager.ConnectToPager(pager);
            this.manager.StopScan();
            await ready.WaitAsync(Timeout);
            return pager;
        }

        /// <summary>
        /// Returns a task that completes the first time the pager reaches the given state after
        /// this call. Earlier states do not count, and later arrivals are ignored by TrySetResult.
        /// </summary>
        private Task NextState(IPager pager, PagerState state)
        {
            var reached = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            pager.StateChanged += (_, args) =>
            {
                if (args.NewState == state)
                {
                    reached.TrySetResult(true);
                }
            };
            return reached.Task;
        }

        /// <summary>
        /// Collects log entries in memory so a test can search them afterwards.
        /// </summary>
        private class RecordingSink : ILogSink
        {
            public List<(LogLevel Level, string Name, string Message)> Entries { get; } = new List<(LogLevel, string, string)>();

            public void WriteLogEntry(LogLevel level, string name, string format, params object[] args)
            {
                // Locked because entries may be written from several threads while the test runs.
                lock (this.Entries)
                {
                    // Formats only when arguments were passed. A message that contains braces but
                    // has no arguments is stored as is, instead of making string.Format throw.
                    this.Entries.Add((level, name, args.Length == 0 ? format : string.Format(format, args)));
                }
            }

            public void WriteLogEntry(LogLevel level, string name, string message, Exception exception)
            {
                lock (this.Entries)
                {
                    // The exception is not recorded; only level, logger name and message are kept.
                    this.Entries.Add((level, name, message));
                }
            }
        }
    }
}
