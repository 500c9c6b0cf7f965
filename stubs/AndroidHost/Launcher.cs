// Stand-in for the Android OS's part of starting the app, callable from tests: it starts the app's process
// (a fresh main thread and the process-wide state a new process has), creates the package's
// [Application] class and calls OnCreate, then starts the MainLauncher activity, as a tap on the
// app icon does. Shutdown destroys the activities and services and ends the process.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Android.App;
using Android.Content;
using Arendi.BleLibrary.Local;
using Fendemex.Log.Slf4Net;
using Splat;
using SQLite;
using Stubs.Android;
using Xamarin.Forms;
using AndroidApplication = Android.App.Application;

namespace Stubs.AndroidHost
{
    public static class Launcher
    {
        /// <summary>The installed package: the Android head's assembly.</summary>
        public static Assembly Package { get; } = typeof(Fendemex.Mobile.Squad.Android.Application).Assembly;

        /// <summary>
        /// Makes <paramref name="directory"/> the phone's home, so the app's private files folder
        /// (Personal, on Linux the home's Documents folder) lies in it; call before the first
        /// boot, since the app keeps its paths for the life of the process.
        /// </summary>
        public static void UseDataDirectory(string directory)
        {
            Environment.SetEnvironmentVariable("HOME", Path.GetFullPath(directory));
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Personal, Environment.SpecialFolderOption.DoNotVerify));
        }

        /// <summary>
        /// Starts the app as a new process. A given central is registered in Splat as the
        /// ICentral right after the app registers its own, so it is the one in use from the
        /// first lookup on; the licence check still runs and stays in force.
        /// </summary>
        public static void Boot(ICentral central = null)
        {
            Shutdown();
            StartNewProcess(central);

            var manifest = new StreamReader(Package.GetManifestResourceStream("AndroidManifest.xml")).ReadToEnd();
            Phone.StartProcess(manifest, LoadResources());

            var types = Package.GetTypes();
            var applicationType = types.Single(t => t.IsDefined(typeof(ApplicationAttribute), false));
            var launcherType = types.Single(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            Phone.MainLooper.Invoke(() =>
            {
                // Cleared by the first logger request; re-allowed just before the app sets its
                // provider, so work left from an earlier process cannot take it in between.
                typeof(LogManager).GetField("isSetLogPoviderAllowed", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, true);
                AndroidApplication.Create(applicationType);
            });
            Phone.MainLooper.Invoke(() => AndroidApplication.Context.StartActivity(new Intent(AndroidApplication.Context, launcherType).AddFlags(ActivityFlags.NewTask)));
            Phone.MainLooper.WaitIdle();
            if (Phone.Crashes.Count > 0)
            {
                throw new AggregateException("The app crashed while starting", Phone.Crashes);
            }
        }

        /// <summary>Ends the process: the activities and services are destroyed, the main thread stops.</summary>
        public static void Shutdown()
        {
            Phone.StopProcess();
        }

        /// <summary>Waits up to <paramref name="timeout"/> for a condition the app brings about in the background.</summary>
        public static bool WaitFor(Func<bool> condition, TimeSpan timeout)
        {
            var deadline = DateTime.UtcNow + timeout;
            while (!condition())
            {
                if (DateTime.UtcNow > deadline)
                {
                    return false;
                }

                Thread.Sleep(20);
            }

            return true;
        }

        /// <summary>
        /// A new process starts without the state the libraries keep in static fields: Splat's
        /// registrations, MessagingCenter's subscribers, the current
        /// Forms application and the pooled database connections.
        /// </summary>
        private static void StartNewProcess(ICentral central)
        {
            var resolver = new ModernDependencyResolver();
            Locator.SetLocator(resolver);
            typeof(MessagingCenter).GetMethod("ClearSubscribers", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            Xamarin.Forms.Application.ClearCurrent();
            SQLiteAsyncConnection.ResetPool();

            if (central != null)
            {
                var registered = false;
                resolver.ServiceRegistrationCallback(typeof(ICentral), null, _ =>
                {
                    if (!registered)
                    {
                        registered = true;
                        resolver.Register(() => central, typeof(ICentral), null);
                    }
                });
            }
        }

        /// <summary>
        /// The package's resources by id: each constant of the generated Resource class (e.g.
        /// Resource.Drawable.ic_launcher) with the file of that name the package carries.
        /// </summary>
        private static IDictionary<int, KeyValuePair<string, Func<Stream>>> LoadResources()
        {
            var files = Package.GetManifestResourceNames().Where(n => n.StartsWith("Resources/")).ToList();
            var resources = new Dictionary<int, KeyValuePair<string, Func<Stream>>>();
            var resourceClass = Package.GetTypes().Single(t => t.Name == "Resource" && !t.IsNested);
            foreach (var kind in resourceClass.GetNestedTypes())
            {
                foreach (var field in kind.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.IsLiteral && f.FieldType == typeof(int)))
                {
                    var name = kind.Name.ToLowerInvariant() + "/" + field.Name;
                    var file = files.FirstOrDefault(f => Path.ChangeExtension(f.Substring("Resources/".Length), null) == name);
                    if (file != null)
                    {
                        resources[(int)field.GetRawConstantValue()] = new KeyValuePair<string, Func<Stream>>(file.Substring("Resources/".Length), () => Package.GetManifestResourceStream(file));
                    }
                }
            }

            return resources;
        }
    }
}
