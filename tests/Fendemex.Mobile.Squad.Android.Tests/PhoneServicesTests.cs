/*
 * Exercises the phone services end to end: push token registration with the server, hybrid alert
 * and VoIP pushes, and the pager's location requests. Each test boots the app and then waits on
 * observable state, such as the settings, the server's stored data or the simulated pager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fendemex.Mobile.Squad.Bluetooth;
using Fendemex.Mobile.Squad.Bluetooth.Extensions;
using Fendemex.Mobile.Squad.Bluetooth.Pagers;
using Fendemex.Mobile.Squad.BusinessLogic.Voip;
using Fendemex.Mobile.Squad.Server.Gateway.Data.Hybrid;
using Splat;
using Stubs.Push;
using Stubs.Voice;
using Xamarin.Essentials;
using Xunit;

namespace Fendemex.Mobile.Squad.Android.Tests
{
    public class PhoneServicesTests : AppTest
    {
        /// <summary>Starts with the saved pager and waits until it is ready and its serial saved.</summary>
        private void BootWithReadyPager()
        {
            BootWithSavedPager();
            // The pager counts as ready once the serial saved in the settings equals its own.
            WaitFor(() => Settings.PagerSerial == Pager.SerialNumber, "the pager to be ready");
        }

        [Fact]
        public void PushTokenReachesSettingsAndTheServerRegistration()
        {
            Boot();
            var token = PushTransport.GetTokenAsync().Result;
            WaitFor(() => Settings.PushDeviceId == token, "the token in the settings");

            // The pager is connected after the token has reached the settings; the server then
            // holds one registration, with that token as DeviceId and the pager's serial.
            Locator.Current.GetService<IPagerManager>().ConnectToPager(new Uuid(Pager.Uuid), Pager.Name);

            WaitFor(() => Server.State.Registrations.Any(), "the pager's registration");
            var registration = Server.State.Registrations.Values.Single();
            Assert.Equal(token, registration.DeviceId);
            Assert.Equal(Pager.SerialNumber, registration.SerialNumber);
        }

        [Fact]
        public void HybridAlertPushEndsAtThePagerAndItsStateAtTheServer()
        {
            BootWithReadyPager();

            PushTransport.DeliverAsync(new Dictionary<string, string> { ["E"] = "HyAl", ["M"] = "Fire in hall 3", ["R"] = "4242", ["I"] = "17" }).Wait();

            WaitFor(() => Pager.Messages.Any(m => m.Content == "Fire in hall 3"), "the message at the pager");
            Assert.Equal("17", Pager.Messages.Single().AddressIdentifier);
            WaitFor(() => Server.State.RequestStates.ContainsKey(4242), "the request state at the server");
            // The state stored for request 4242 is the Received number.
            Assert.Equal((int)PagerRequestStates.Received, Server.State.RequestStates[4242]);
        }

        [Fact]
        public void VoipPushReadiesTheVoiceClientAndAnIncomingCallCanBeAccepted()
        {
            BootWithReadyPager();
            var voip = Locator.Current.GetService<IVoipService>();

            PushTransport.DeliverAsync(new Dictionary<string, string> { ["E"] = "VoIP", ["R"] = "99" }).Wait();

            // The app reaches Ready from the push, and only then is the call rung; accepting it
            // connects both the app's state and the call.
            WaitFor(() => voip.State == VoipState.Ready, "the voice client to be ready");
            var call = VoiceClient.Ring("+41 44 123 45 67");
            Assert.Equal(VoipState.Pending, voip.State);
            Assert.Equal("+41 44 123 45 67", voip.CallerId);
            voip.AcceptCall();
            Assert.Equal(VoipState.Connected, voip.State);
            Assert.Equal(CallState.Connected, call.State);
        }

        [Fact]
        public void PagerLocationRequestIsAnsweredWithThePhonePosition()
        {
            // The phone's position is set before boot, and each location request takes a fix of it
            // at the current time.
            DeviceLocation.Position = new Location(47.3769, 8.5417, DateTimeOffset.UtcNow) { Accuracy = 12 };
            BootWithReadyPager();

            Pager.RequestLocation(1);

            WaitFor(() => Pager.Locations.Any(), "the location at the pager");
            var location = Pager.Locations.Single();
            // The coordinates are compared to four decimal places, and the accuracy of 12 metres
            // must pass through unchanged.
            Assert.Equal(47.3769, location.Latitude, 4);
            Assert.Equal(8.5417, location.Longitude, 4);
            Assert.Equal(12, location.HorizontalAccuracy);
        }
    }
}
