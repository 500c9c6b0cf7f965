// Part of the Arendi BLE library stand-in: a simulated pager on the radio. It advertises the
// pager identification service and, once linked, serves the GATT services the app uses: device
// information (serial number), identification (pager id), UART (answered by the Phoenix side in
// PagerSimulator), messaging, feedback and location. It keeps what the app writes to it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Arendi.BleLibrary.Service;
using Arendi.BleLibrary.Utility;
using PagerSimulator;

namespace Arendi.BleLibrary.Simulation
{
    public class SimulatedPager
    {
        /// <summary>
        /// The largest value one write or notification carries; a shorter text write ends a
        /// message.
        /// </summary>
        private const int MaxChunkSize = 20;

        private readonly SimulatedRadio radio;
        private readonly object sync = new object();
        private readonly List<PagerMessage> messages = new List<PagerMessage>();
        private readonly List<byte> feedbackStatuses = new List<byte>();
        private readonly List<PagerLocation> locations = new List<PagerLocation>();
        private readonly Characteristic uartTransmit;
        private readonly Characteristic feedbackPort;
        private readonly Characteristic feedbackHostname;
        private readonly Characteristic feedbackPayload;
        private readonly Characteristic locationRequest;
        private SimulatedPeripheral link;
        private string messageAddress;
        private List<byte> messageText = new List<byte>();
        private Task notifications = Task.CompletedTask;

        /// <summary>
        /// Raised after the app wrote something the pager keeps, and when the link comes or goes.
        /// </summary>
        public event EventHandler Changed;

        public string Name { get; }

        public string Uuid { get; }

        public string SerialNumber { get; }

        public string PagerId { get; }

        /// <summary>
        /// The Phoenix side behind the UART: it gets what the app writes to F2D30101, and what it
        /// transmits is notified on F2D30102.
        /// </summary>
        public PhoenixPager Uart { get; }

        public bool IsConnected => this.link != null;

        /// <summary>
        /// Each text message the app wrote, once its last chunk arrived.
        /// </summary>
        public IReadOnlyList<PagerMessage> Messages => this.Snapshot(this.messages);

        /// <summary>
        /// Each feedback status byte the app wrote back (F2D30304).
        /// </summary>
        public IReadOnlyList<byte> FeedbackStatuses => this.Snapshot(this.feedbackStatuses);

        /// <summary>
        /// Each location record the app wrote (F2D30401).
        /// </summary>
        public IReadOnlyList<PagerLocation> Locations => this.Snapshot(this.locations);

        internal SimulatedPager(SimulatedRadio radio, string name, string uuid, string serialNumber, string pagerId)
        {
            this.radio = radio;
            this.Name = name;
            this.Uuid = uuid;
            this.SerialNumber = serialNumber;
            this.PagerId = pagerId;
            this.Uart = new PhoenixPager(serialNumber);
            this.Uart.Transmit += data => this.NotifyChunks(this.uartTransmit, data);

            this.Services = new[]
            {
                new GattService("180A", new Characteristic(this, "2A25", read: () => Encoding.UTF8.GetBytes(this.SerialNumber))),
                new GattService(Id("0000"), new Characteristic(this, Id("0001"), read: () => Encoding.UTF8.GetBytes(this.PagerId))),
                new GattService(Id("0100"), new Characteristic(this, Id("0101"), write: this.Uart.Receive), this.uartTransmit = new Characteristic(this, Id("0102"))),
                new GattService(Id("0200"), new Characteristic(this, Id("0201"), write: this.OnMessageAddress), new Characteristic(this, Id("0202"), write: this.OnMessageText)),
                new GattService(Id("0300"), this.feedbackPort = new Characteristic(this, Id("0301")), this.feedbackHostname = new Characteristic(this, Id("0302")), this.feedbackPayload = new Characteristic(this, Id("0303")), new Characteristic(this, Id("0304"), write: data => this.Keep(this.feedbackStatuses, data[0]))),
                new GattService(Id("0400"), new Characteristic(this, Id("0401"), write: data => this.Keep(this.locations, new PagerLocation(data))), this.locationRequest = new Characteristic(this, Id("0402"))),
            };
        }

        /// <summary>
        /// Sends a feedback to the app the way the pager does: the hostname, then the payload, in
        /// chunks, then the port as two bytes big-endian.
        /// </summary>
        public void SendFeedback(string hostname, int port, string payload)
        {
            this.CheckConnected();
            this.NotifyChunks(this.feedbackHostname, Encoding.UTF8.GetBytes(hostname));
            this.NotifyChunks(this.feedbackPayload, Encoding.UTF8.GetBytes(payload));
            this.feedbackPort.Notify(new[] { (byte)(port >> 8), (byte)port });
        }

        /// <summary>
        /// Asks the app for a location: type 0 for the last known one, 1 for an update.
        /// </summary>
        public void RequestLocation(byte type)
        {
            this.CheckConnected();
            this.locationRequest.Notify(new[] { type });
        }

        /// <summary>
        /// The UUIDs this pager advertises.
        /// </summary>
        internal Uuid[] AdvertisedServices { get; } = { new Uuid(Id("0000")) };

        internal IReadOnlyList<GattService> Services { get; }

        internal bool IsLinkedTo(SimulatedPeripheral peripheral) => this.link == peripheral;

        /// <summary>
        /// Links the pager to a peripheral; false while Bluetooth is off or the pager has a link.
        /// A new link starts with notifications off.
        /// </summary>
        internal bool TryConnect(SimulatedPeripheral peripheral)
        {
            lock (this.sync)
            {
                if (!this.radio.IsBluetoothOn || this.link != null)
                {
                    return false;
                }

                this.link = peripheral;
                this.messageAddress = null;
                this.messageText = new List<byte>();
                foreach (var characteristic in this.Services.SelectMany(s => s.Characteristics))
                {
                    characteristic.Reset();
                }
            }

            LibraryLog.Write(LibraryLogLevel.Info, typeof(SimulatedPager), $"{this.Name}: connected");
            this.Changed?.Invoke(this, EventArgs.Empty);
            return true;
        }

        /// <summary>
        /// Ends the link to the given peripheral, or any link when null.
        /// </summary>
        internal void Release(SimulatedPeripheral peripheral)
        {
            SimulatedPeripheral released;
            lock (this.sync)
            {
                released = this.link;
                if (released == null || (peripheral != null && peripheral != released))
                {
                    return;
                }

                this.link = null;
            }

            LibraryLog.Write(LibraryLogLevel.Info, typeof(SimulatedPager), $"{this.Name}: disconnected");
            released.OnLinkLost();
            this.radio.OnChanged();
            this.Changed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Runs notifications one after another, in the order the pager sent them, off the
        /// caller's thread.
        /// </summary>
        internal void Post(Action notify)
        {
            lock (this.sync)
            {
                this.notifications = this.notifications.ContinueWith(_ =>
                {
                    try
                    {
                        notify();
                    }
                    catch (Exception ex)
                    {
                        LibraryLog.Write(LibraryLogLevel.Error, typeof(SimulatedPager), $"{this.Name}: a notification handler failed: {ex}");
                    }
                }, TaskScheduler.Default);
            }
        }

        private static string Id(string shortId) => $"F2D3{shortId}-C437-11E2-883D-0002A5D5C51B";

        private void OnMessageAddress(byte[] data)
        {
            lock (this.sync)
            {
                this.messageAddress = Encoding.UTF8.GetString(data);
                this.messageText = new List<byte>();
            }
        }

        private void OnMessageText(byte[] data)
        {
            PagerMessage message;
            lock (this.sync)
            {
                this.messageText.AddRange(data);
                if (data.Length == MaxChunkSize)
                {
                    return;
                }

                message = new PagerMessage(this.messageAddress, Encoding.UTF8.GetString(this.messageText.ToArray()));
                this.messageText = new List<byte>();
            }

            this.Keep(this.messages, message);
        }

        private void Keep<T>(List<T> list, T item)
        {
            lock (this.sync)
            {
                list.Add(item);
            }

            this.Changed?.Invoke(this, EventArgs.Empty);
        }

        private IReadOnlyList<T> Snapshot<T>(List<T> list)
        {
            lock (this.sync)
            {
                return list.ToArray();
            }
        }

        private void NotifyChunks(Characteristic characteristic, byte[] data)
        {
            for (var offset = 0; offset < data.Length; offset += MaxChunkSize)
            {
                characteristic.Notify(data.Skip(offset).Take(MaxChunkSize).ToArray());
            }
        }

        private void CheckConnected()
        {
            if (!this.IsConnected)
            {
                throw new InvalidOperationException($"{this.Name} is not connected");
            }
        }
    }
}
