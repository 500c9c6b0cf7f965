/*
 * Runs the Gateway client against a local HTTP server that records what it receives, with one
 * server per test on a port the system picks. CreateGateway wires GatewaySettings to a small
 * Settings object. Through it each test chooses the base URL, counts serial reads, and watches the
 * redirect handler overwrite the base URL. The results are compared with the server's recorded
 * state for registration, unregistration, feedback, ping, request state, VoIP tokens, the
 * pending-alert filter, the redirect path and retries to a closed port.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using Fendemex.Mobile.Squad.Server.Gateway;
using Fendemex.Mobile.Squad.Server.Gateway.Data;
using Fendemex.Mobile.Squad.Server.Gateway.Data.Feedback;
using Fendemex.Mobile.Squad.Server.Gateway.Data.Hybrid;
using Fendemex.Mobile.Squad.Server.Gateway.Data.Pager;
using Fendemex.Mobile.Squad.Server.Gateway.Data.Voip;
using Fendemex.Mobile.Squad.Server.Gateway.Handler;
using Stubs.Server;
using Xunit;

namespace Fendemex.Mobile.Squad.Server.Tests
{
    using Gateway = Fendemex.Mobile.Squad.Server.Gateway.Gateway;

    /// <summary>
    /// The real Gateway, built with GatewaySettings and the error handlers as the app's Bootstrapper
    /// registers them, against the server stand-in on a free loopback port.
    /// </summary>
    public class GatewayTests
    {
        /// <summary>
        /// Serial sent in the payloads and also returned by the settings' serial getter.
        /// </summary>
        private const string Serial = "SQ-1001";

        /// <summary>
        /// Plays the part of ISquadSettings: BaseUrl and PagerSerial, counting serial reads (one per
        /// request attempt).
        /// </summary>
        private sealed class Settings
        {
            /// <summary>
            /// Overwritten by the redirect handler when a server redirects.
            /// </summary>
            public string BaseUrl;
            public string PagerSerial = Serial;
            /// <summary>
            /// Incremented on every serial read; the tests use it to count request attempts.
            /// </summary>
            public int SerialReads;
        }

        /// <summary>
        /// Builds the gateway with a base-URL getter, a counting serial getter, and the redirect
        /// and connectivity error handlers. The redirect handler writes the new URL back into
        /// settings, so the next call reads it.
        /// </summary>
        private static Gateway CreateGateway(Settings settings)
        {
            return new Gateway(
                new GatewaySettings(() => settings.BaseUrl, () => { Interlocked.Increment(ref settings.SerialReads); return settings.PagerSerial; }),
                new IErrorHandler[] { new RedirectErrorHandler(x => settings.BaseUrl = x), new ConnectivityErrorHandler(null) });
        }

        [Fact]
        public async Task RegisterThenUnregisterIsHeldThenDropped()
        {
            // Port 0 lets the system choose a free port, and Url reports the address in use; await
            // using disposes the server at the end.
            await using var server = ServerApp.Start("http://127.0.0.1:0");
            var gateway = CreateGateway(new Settings { BaseUrl = server.Url + "/gateway" });

            var registered = await gateway.Register(new PagerRegisterDto { SerialNumber = Serial, PagerId = "7", DeviceId = "push-token", Platform = MobilePlatform.Droid, AppVersion = "2.1" });
            Assert.True(registered.IsSucceeded);
            var held = Assert.Single(server.State.Registrations.Values);
            // The server holds the registration with Droid stored as 2.
            Assert.Equal(new Registration(Serial, "7", "push-token", 2, "2.1", false), held);

            Assert.True((await gateway.Unregister(new PagerUnregisterDto { SerialNumber = Serial, DeviceId = "push-token" })).IsSucceeded);
            Assert.Empty(server.State.Registrations);

            // Unregistering a second time finds no registration and fails with
            // Security_UserNotFound.
            var again = await gateway.Unregister(new PagerUnregisterDto { SerialNumber = Serial, DeviceId = "push-token" });
            Assert.False(again.IsSucceeded);
            Assert.Equal(ApiErrorCodes.Security_UserNotFound, again.ErrorCode);
        }

        [Fact]
        public async Task FeedbackArrivesWithPayloadPortHostnameAndSerial()
        {
            await using var server = ServerApp.Start("http://127.0.0.1:0");
            var gateway = CreateGateway(new Settings { BaseUrl = server.Url + "/gateway" });

            var result = await gateway.SendPagerFeedbackAsync(new PagerFeedbackDto { Payload = "ACK 42", Port = 5060, Hostname = "ops.example", PagerSerialNumber = Serial });

            Assert.True(result.IsSucceeded);
            // Payload, port, hostname and serial must reach the server unchanged.
            Assert.Equal(new Feedback("ACK 42", 5060, "ops.example", Serial), Assert.Single(server.State.Feedback));
        }

        [Fact]
        public async Task PingRequestStateAndVoipToken()
        {
            await using var server = ServerApp.Start("http://127.0.0.1:0");
            var gateway = CreateGateway(new Settings { BaseUrl = server.Url + "/gateway" });

            Assert.True(await gateway.PingAsync());
            Assert.True((await gateway.UpdatePagerRequestStateAsync(new UpdatePagerRequestStateArgs(PagerRequestStates.NotReceived, 42))).IsSucceeded);
            // The NotReceived state is held as 2 under request id 42.
            Assert.Equal(2, server.State.RequestStates[42]);
            // Only the voip- prefix with the serial is checked; what follows it is left open.
            Assert.StartsWith("voip-" + Serial + "-", await gateway.GetTokenAsync(new VoipGetTokenDto { SerialNumber = Serial, SupportIncomingCalls = true }));
        }

        /// <summary>
        /// FromDate travels as DateTime.ToString() in the client's culture (de-DE here).
        /// </summary>
        [Fact]
        public async Task PendingAlertsComeBackNewerThanFromDateAndNotExcluded()
        {
            await using var server = ServerApp.Start("http://127.0.0.1:0");
            var gateway = CreateGateway(new Settings { BaseUrl = server.Url + "/gateway" });
            var now = DateTime.UtcNow;
            // A1 and A2 fall inside the five-minute window and come back. A3 is inside it too, but
            // its request id 9 is excluded. A4 is ten minutes old, and A5 belongs to another
            // pager.
            server.State.PendingAlerts.Enqueue(new PendingAlert(Serial, "A1", "fire", 4, now.AddMinutes(-1)));
            server.State.PendingAlerts.Enqueue(new PendingAlert(Serial, "A2", "flood", 7, now.AddMinutes(-2)));
            server.State.PendingAlerts.Enqueue(new PendingAlert(Serial, "A3", "excluded", 9, now.AddMinutes(-1)));
            server.State.PendingAlerts.Enqueue(new PendingAlert(Serial, "A4", "too old", 3, now.AddMinutes(-10)));
            server.State.PendingAlerts.Enqueue(new PendingAlert("other", "A5", "other pager", 5, now));

            // Set just before the call, so FromDate is written in the de-DE format; the two
            // expected alerts come back only if that text is read back as the same time.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            var alerts = await gateway.LoadPendingHybridAlerts(new PendingHybridAlertFilter { UserKey = Serial, FromDate = now.AddMinutes(-5), ExcludeRequests = new long[] { 9 } });

            // The result lists A2 before A1, not in the order they were enqueued.
            Assert.Equal(new[] { "7 A2 flood", "4 A1 fire" }, alerts.Select(a => $"{a.Id} {a.AddressId} {a.Message}"));
        }

        [Fact]
        public async Task RedirectChangesBaseUrlAndTheNextCallReachesTheNewServer()
        {
            await using var oldServer = ServerApp.Start("http://127.0.0.1:0");
            await using var newServer = ServerApp.Start("http://127.0.0.1:0");
            var settings = new Settings { BaseUrl = oldServer.Url + "/gateway" };
            var gateway = CreateGateway(settings);
            // The old server is told to redirect to the new server's root.
            oldServer.State.RedirectTo = newServer.Url + "/";
            var registration = new PagerRegisterDto { SerialNumber = Serial, DeviceId = "push-token", Platform = MobilePlatform.Droid };

            // The redirected call itself fails with an HttpRequestException, after the single
            // attempt shown by the one serial read.
            await Assert.ThrowsAsync<HttpRequestException>(() => gateway.Register(registration));
            Assert.Equal(1, settings.SerialReads);
            // The handler has replaced the base URL with the redirect target plus gateway/.
            Assert.Equal(newServer.Url + "/gateway/", settings.BaseUrl);

            // Calling again reaches only the new server.
            Assert.True((await gateway.Register(registration)).IsSucceeded);
            Assert.Single(newServer.State.Registrations);
            Assert.Empty(oldServer.State.Registrations);
        }

        [Fact]
        public async Task CallToClosedPortFailsAfterThreeAttempts()
        {
            // Binding to port 0 and stopping straight away gives a port that was free a moment ago
            // and now has no listener, so connections to it are refused.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint) listener.LocalEndpoint).Port;
            listener.Stop();
            var settings = new Settings { BaseUrl = $"http://127.0.0.1:{port}/gateway" };

            await Assert.ThrowsAsync<HttpRequestException>(() => CreateGateway(settings).PingAsync());
            // Three serial reads mean three attempts before the exception reaches the caller.
            Assert.Equal(3, settings.SerialReads);
        }
    }
}
