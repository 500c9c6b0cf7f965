// The program's start: boots the app on the phone stand-in and keeps it running until standard
// input closes or Ctrl+C, answering the dialogs the app shows with the lines typed.
// Options: --base-url URL    the app's BaseUrl preference (e.g. the server stand-in's address)
//          --data DIR        the app's private files folder (default ~/.squad-phone)
//          --simulated-radio a central over the simulated radio, registered before first use
//          --location LAT,LON the phone's position
using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Arendi.BleLibrary.Simulation;
using Stubs.Android;
using Xamarin.Essentials;

namespace Stubs.AndroidHost
{
    public static class Program
    {
        private static TaskCompletionSource<string> pendingAnswer;

        public static int Main(string[] args)
        {
            string Option(string name) => args.SkipWhile(a => a != name).Skip(1).FirstOrDefault();

            Launcher.UseDataDirectory(Option("--data") ?? System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".squad-phone"));
            if (Option("--base-url") != null)
            {
                Preferences.Set("BaseUrl", Option("--base-url"));
            }

            if (Option("--location") != null)
            {
                var parts = Option("--location").Split(',').Select(p => double.Parse(p, CultureInfo.InvariantCulture)).ToArray();
                DeviceLocation.Position = new Location(parts[0], parts[1], DateTimeOffset.UtcNow);
            }

            Phone.AnswerAlert = alert => Ask($"'y' for [{alert.Accept}], anything else for [{alert.Cancel}]") == "y";
            Phone.AnswerActionSheet = sheet => Ask("the button's text") ?? sheet.Cancel;

            var exit = new ManualResetEventSlim();
            Console.CancelKeyPress += (sender, e) =>
            {
                e.Cancel = true;
                exit.Set();
            };
            new Thread(() =>
            {
                string line;
                while ((line = Console.ReadLine()) != null)
                {
                    pendingAnswer?.TrySetResult(line.Trim());
                }

                pendingAnswer?.TrySetResult(null);
                exit.Set();
            }) { IsBackground = true }.Start();

            Launcher.Boot(args.Contains("--simulated-radio") ? new SimulatedCentral(SimulatedRadio.Default) : null);
            exit.Wait();
            Launcher.Shutdown();
            return 0;
        }

        /// <summary>The next line typed answers the dialog on screen.</summary>
        private static string Ask(string hint)
        {
            var answer = new TaskCompletionSource<string>();
            pendingAnswer = answer;
            Phone.Print("Dialog", "type " + hint);
            return answer.Task.Result;
        }
    }
}
