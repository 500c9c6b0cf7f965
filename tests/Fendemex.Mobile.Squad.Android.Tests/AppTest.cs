using System;
using System.IO;
using System.Linq;
using Arendi.BleLibrary.Simulation;
using Fendemex.Mobile.Squad.BusinessLogic.Settings;
using Splat;
using Stubs.Android;
using Stubs.AndroidHost;
using Stubs.Server;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Fendemex.Mobile.Squad.Android.Tests
{
    /// <summary>
    /// A freshly installed app on a phone with network, a radio with simulated pagers and a
    /// server stand-in; Boot starts it as the launcher does, Dispose ends the process.
    /// </summary>
    public abstract class AppTest : IDisposable
    {
        protected static readonly TimeSpan Timeout = TimeSpan.FromSeconds(15);

        static AppTest()
        {
            Launcher.UseDataDirectory(Path.Combine(Path.GetTempPath(), "squad-android-tests", Guid.NewGuid().ToString("N")));
        }

        protected AppTest()
        {
            foreach (var file in Directory.GetFiles(Phone.DataDirectory, "*", SearchOption.AllDirectories))
            {
                File.Delete(file);
            }

            DeviceNetwork.Access = NetworkAccess.Internet;
            DeviceLocation.Position = null;
            Phone.AnswerAlert = null;
            Preferences.Set("BaseUrl", Server.Url + "/gateway");
        }

        protected ServerHandle Server { get; } = ServerApp.Start("http://127.0.0.1:0");

        protected SimulatedRadio Radio { get; } = new SimulatedRadio();

        protected SimulatedPager Pager => Radio.Pagers[0];

        protected static ISquadSettings Settings => Locator.Current.GetService<ISquadSettings>() ?? new SquadSettings();

        protected static Page MainPage => Xamarin.Forms.Application.Current.MainPage;

        /// <summary>Starts the app with the first pager saved as the selected one, as a previous run leaves it.</summary>
        protected void BootWithSavedPager()
        {
            _ = new SquadSettings { PagerUUID = Pager.Uuid, PagerName = Pager.Name };
            Boot();
        }

        protected void Boot()
        {
            Launcher.Boot(new SimulatedCentral(Radio));
        }

        protected static void WaitFor(Func<bool> condition, string what)
        {
            Assert.True(Launcher.WaitFor(condition, Timeout), "Timed out waiting for " + what);
        }

        /// <summary>Runs a user's action on the main thread and waits until the app is idle again.</summary>
        protected static void OnMain(Action action)
        {
            Phone.MainLooper.Invoke(action);
            Phone.MainLooper.WaitIdle();
        }

        /// <summary>Taps the row of the element with this automation id, as a finger on its gesture recognizer.</summary>
        protected static void Tap(Element page, string automationId)
        {
            OnMain(() =>
            {
                var row = (View)page.Descendants().OfType<VisualElement>().Single(e => e.AutomationId == automationId).Parent;
                var tap = row.GestureRecognizers.OfType<TapGestureRecognizer>().Single();
                tap.Command.Execute(tap.CommandParameter);
            });
        }

        public void Dispose()
        {
            Launcher.Shutdown();
            Server.Dispose();
        }
    }
}
