// Stand-in for the phone itself: the installed package (its manifest and resources), the main
// thread, the system's activity and service management, and what the screen shows
// (notifications, toasts, dialogs, other apps opened by intents), printed to the console.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Xamarin.Forms.Internals;

namespace Stubs.Android
{
    public static class Phone
    {
        private static readonly XNamespace AndroidNs = "http://schemas.android.com/apk/res/android";
        private static readonly object sync = new object();
        private static readonly List<Activity> activities = new List<Activity>();
        private static readonly Dictionary<Type, Service> services = new Dictionary<Type, Service>();
        private static readonly ConcurrentDictionary<int, Notification> notifications = new ConcurrentDictionary<int, Notification>();
        private static readonly ConcurrentQueue<Intent> intents = new ConcurrentQueue<Intent>();
        private static readonly ConcurrentQueue<Exception> crashes = new ConcurrentQueue<Exception>();
        private static readonly ConcurrentDictionary<string, string> contentFiles = new ConcurrentDictionary<string, string>();
        private static int startId;

        #region What the host sets

        /// <summary>API level of the phone; Android 10 by default.</summary>
        public static int SdkInt { get; set; } = 29;

        public static bool GrantPermissions { get; set; } = true;

        public static bool IgnoringBatteryOptimizations { get; set; }

        /// <summary>Intent actions that an installed app handles, with that app's name.</summary>
        public static IDictionary<string, string> Apps { get; } = new ConcurrentDictionary<string, string>();

        /// <summary>How the user answers an alert (true = accept); null leaves it open.</summary>
        public static Func<AlertArguments, bool> AnswerAlert { get; set; }

        /// <summary>The button the user taps on an action sheet; null leaves it open.</summary>
        public static Func<ActionSheetArguments, string> AnswerActionSheet { get; set; }

        #endregion

        #region The installed package

        public static string PackageName { get; private set; }

        public static string VersionName { get; private set; }

        public static int VersionCode { get; private set; }

        public static IReadOnlyCollection<string> DeclaredPermissions { get; private set; } = new string[0];

        /// <summary>File provider authority → the directories it shares (name, path), from the manifest and its xml resource.</summary>
        internal static IDictionary<string, KeyValuePair<string, string>[]> FileProviders { get; private set; } = new Dictionary<string, KeyValuePair<string, string>[]>();

        internal static Resources Resources { get; private set; }

        public static Looper MainLooper { get; private set; }

        #endregion

        #region What the screen shows

        public static IReadOnlyDictionary<int, Notification> Notifications => notifications;

        /// <summary>Intents that opened another app (mail, settings, browser), oldest first.</summary>
        public static IReadOnlyList<Intent> Intents => intents.ToList();

        public static IReadOnlyList<Exception> Crashes => crashes.ToList();

        public static IReadOnlyList<Activity> Activities
        {
            get { lock (sync) return activities.ToList(); }
        }

        public static IReadOnlyList<Service> Services
        {
            get { lock (sync) return services.Values.ToList(); }
        }

        #endregion

        /// <summary>
        /// Starts the app's process: installs the package given by its manifest and resources
        /// (id → name such as "drawable/ic_launcher.png" and content) and starts a main thread.
        /// </summary>
        public static void StartProcess(string manifestXml, IDictionary<int, KeyValuePair<string, Func<Stream>>> resources)
        {
            lock (sync)
            {
                activities.Clear();
                services.Clear();
            }

            notifications.Clear();
            while (intents.TryDequeue(out _)) { }
            while (crashes.TryDequeue(out _)) { }
            Resources = new Resources(resources);

            var manifest = XDocument.Parse(manifestXml).Root;
            PackageName = (string)manifest.Attribute("package");
            VersionName = (string)manifest.Attribute(AndroidNs + "versionName");
            VersionCode = (int?)manifest.Attribute(AndroidNs + "versionCode") ?? 1;
            DeclaredPermissions = manifest.Elements("uses-permission").Select(x => (string)x.Attribute(AndroidNs + "name")).ToList();
            // Only files-path entries become roots; cache-path, external-path and the provider's
            // other root tags are skipped, so files under them fail in FileProvider.GetUriForFile.
            FileProviders = manifest.Descendants("provider").ToDictionary(
                x => ((string)x.Attribute(AndroidNs + "authorities")),
                x => x.Elements("meta-data").Select(m => ((string)m.Attribute(AndroidNs + "resource"))?.TrimStart('@'))
                    .Where(name => name != null)
                    .SelectMany(name => XDocument.Load(Resources.Open(name)).Root.Elements("files-path"))
                    .Select(p => new KeyValuePair<string, string>((string)p.Attribute("name"), Path.GetFullPath(Path.Combine(DataDirectory, (string)p.Attribute("path") ?? "."))))
                    .ToArray());

            foreach (var app in new[] { Intent.ActionSend, Intent.ActionSendMultiple })
                Apps[app] = "Mail";
            foreach (var app in new[] { "android.settings.APP_NOTIFICATION_SETTINGS", global::Android.Provider.Settings.ActionRequestIgnoreBatteryOptimizations, global::Android.Provider.Settings.ActionIgnoreBatteryOptimizationSettings })
                Apps[app] = "Settings";
            Apps["android.intent.action.VIEW"] = "Browser";

            Stubs.Push.PushTransport.Reset();
            Stubs.Voice.VoiceClient.Reset();
            MainLooper = new Looper("main");
        }

        /// <summary>
        /// Ends the process: destroys the activities (top first) and the running services, then
        /// stops the main thread.
        /// </summary>
        public static void StopProcess()
        {
            var looper = MainLooper;
            if (looper == null || looper.IsQuit)
            {
                return;
            }

            looper.Invoke(() =>
            {
                foreach (var activity in Activities.Reverse())
                {
                    Finish(activity);
                }

                foreach (var service in Services)
                {
                    Stop(service.GetType());
                }
            });
            looper.Quit();
        }

        /// <summary>The app's private files folder (Android's /data/data/&lt;package&gt;/files).</summary>
        public static string DataDirectory => Environment.GetFolderPath(Environment.SpecialFolder.Personal);

        public static void Print(string source, string text)
        {
            Console.WriteLine($"[{source}] {text}");
        }

        internal static void Crash(Exception e)
        {
            // The crash is recorded and printed, but the main looper goes on running later work,
            // where Android would end the process.
            crashes.Enqueue(e);
            Print("AndroidRuntime", "FATAL EXCEPTION: main " + e);
        }

        #region Activities

        internal static void StartActivity(Context from, Intent intent)
        {
            if (intent.ComponentType != null)
            {
                MainLooper.Post(() => Launch(intent));
                return;
            }

            if (!(from is Activity) && (intent.Flags & ActivityFlags.NewTask) == 0)
            {
                throw new global::Android.Util.AndroidRuntimeException("Calling startActivity() from outside of an Activity context requires the FLAG_ACTIVITY_NEW_TASK flag.");
            }

            // Only the action picks the receiving app; data, type and categories play no part,
            // unlike Android's intent resolution, so any VIEW intent reaches Browser whatever its
            // URI.
            if (intent.Action == null || !Apps.TryGetValue(intent.Action, out var app))
            {
                throw new ActivityNotFoundException("No Activity found to handle " + intent);
            }

            intents.Enqueue(intent);
            Print(app, intent + Describe(intent));
        }

        /// <summary>What the receiving app sees of the extras; shared files only with a read grant.</summary>
        private static string Describe(Intent intent)
        {
            return string.Concat(intent.Extras.Select(extra =>
            {
                var values = extra.Value is System.Collections.IEnumerable list && !(extra.Value is string) ? list.Cast<object>() : new[] { extra.Value };
                return $"{Environment.NewLine}    {extra.Key}: " + string.Join(", ", values.Select(v => v is global::Android.Net.Uri uri ? Describe(uri, intent) : v));
            }));
        }

        private static string Describe(global::Android.Net.Uri uri, Intent intent)
        {
            var data = ReadContent(uri, intent);
            return data == null ? $"{uri} (permission denied)" : $"{uri} ({data.Length} bytes)";
        }

        /// <summary>Reads a shared file as the app receiving the intent does; null without a read grant.</summary>
        public static byte[] ReadContent(global::Android.Net.Uri uri, Intent intent)
        {
            if ((intent.Flags & ActivityFlags.GrantReadUriPermission) == 0 || !contentFiles.TryGetValue(uri.ToString(), out var path))
            {
                return null;
            }

            using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
            using (var copy = new MemoryStream())
            {
                stream.CopyTo(copy);
                return copy.ToArray();
            }
        }

        internal static void Share(string uri, string path)
        {
            contentFiles[uri] = path;
        }

        private static void Launch(Intent intent)
        {
            var previous = Activities.LastOrDefault();
            var activity = (Activity)Activator.CreateInstance(intent.ComponentType);
            activity.Intent = intent;
            Print("ActivityManager", "START " + intent.ComponentType.FullName);
            previous?.Pause();
            lock (sync) activities.Add(activity);
            activity.Create();
            if (previous != null)
            {
                previous.Stop();
                if (previous.GetType().GetCustomAttributes(typeof(ActivityAttribute), false).Cast<ActivityAttribute>().Any(a => a.NoHistory))
                {
                    lock (sync) activities.Remove(previous);
                    previous.Destroy();
                }
            }
        }

        internal static void Finish(Activity activity)
        {
            bool top;
            lock (sync)
            {
                top = activities.LastOrDefault() == activity;
                if (!activities.Remove(activity))
                {
                    return;
                }
            }

            Print("ActivityManager", "FINISH " + activity.GetType().FullName);
            if (top)
            {
                activity.Pause();
            }

            activity.Stop();
            activity.Destroy();
        }

        internal static void RequestPermissions(Activity activity, string[] permissions, int requestCode)
        {
            MainLooper.Post(() =>
            {
                // The answer ignores SdkInt and asks no user: a permission is granted only when
                // GrantPermissions is set and the manifest declares it, so one host switch decides
                // every permission together, where a user may grant some and deny others.
                var results = permissions.Select(p => GrantPermissions && DeclaredPermissions.Contains(p) ? Permission.Granted : Permission.Denied).ToArray();
                Print("Permission", string.Join(", ", permissions.Zip(results, (p, r) => $"{p}: {r}")));
                activity.OnRequestPermissionsResult(requestCode, permissions, results);
            });
        }

        #endregion

        #region Services

        internal static ComponentName StartService(Intent intent)
        {
            MainLooper.Post(() =>
            {
                Service service;
                lock (sync)
                {
                    services.TryGetValue(intent.ComponentType, out service);
                }

                if (service == null)
                {
                    service = (Service)Activator.CreateInstance(intent.ComponentType);
                    lock (sync) services[intent.ComponentType] = service;
                    Print("ActivityManager", "START SERVICE " + intent.ComponentType.FullName);
                    service.OnCreate();
                }

                // One counter numbers start requests for all services and is not reset by
                // StartProcess, while Android numbers each service's start requests separately.
                service.OnStartCommand(intent, 0, ++startId);
            });
            return new ComponentName(PackageName, intent.ComponentType.FullName);
        }

        internal static bool StopService(Intent intent)
        {
            MainLooper.Post(() => Stop(intent.ComponentType));
            // Always true, even when no such service runs, where Android's stopService gives
            // false; the stop itself happens later on the main thread.
            return true;
        }

        private static void Stop(Type type)
        {
            Service service;
            lock (sync)
            {
                if (!services.TryGetValue(type, out service))
                {
                    return;
                }

                services.Remove(type);
            }

            Print("ActivityManager", "STOP SERVICE " + type.FullName);
            service.OnDestroy();
        }

        #endregion

        #region Screen

        internal static void Notify(int id, Notification notification)
        {
            // No channel check is made, so every notification is recorded whatever SdkInt is,
            // while Android 8 and later refuse one whose channel was never created.
            notifications[id] = notification;
            Print("Notification", $"#{id} {notification}");
        }

        internal static void CancelNotification(int id)
        {
            if (notifications.TryRemove(id, out _))
            {
                Print("Notification", $"#{id} removed");
            }
        }

        internal static void Toast(string text)
        {
            Print("Toast", text);
        }

        /// <summary>Shows an alert a page raised; the host's answer comes as the user's tap would, later.</summary>
        public static void ShowAlert(AlertArguments alert)
        {
            Print("Dialog", $"{alert.Title}: {alert.Message} [{alert.Accept}] [{alert.Cancel}]");
            var answer = AnswerAlert;
            if (answer != null)
            {
                Task.Run(() => alert.SetResult(answer(alert)));
            }
        }

        public static void ShowActionSheet(ActionSheetArguments sheet)
        {
            Print("Dialog", $"{sheet.Title}: " + string.Join(" ", sheet.Buttons.Concat(new[] { sheet.Destruction, sheet.Cancel }).Where(b => b != null).Select(b => $"[{b}]")));
            var answer = AnswerActionSheet;
            if (answer != null)
            {
                Task.Run(() => sheet.SetResult(answer(sheet)));
            }
        }

        #endregion
    }
}
