// Stand-in for Android.Content.Context, Intent and Android.Content.PM: a component's handle to
// the system, which here is the phone stand-in (Stubs.Android.Phone).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Stubs.Android;

namespace Android.Content
{
    public abstract class Context
    {
        public const string NotificationService = "notification";
        public const string PowerService = "power";

        private static readonly NotificationManager notificationManager = new NotificationManager();

        public virtual string PackageName => Phone.PackageName;

        public PackageManager PackageManager { get; } = new PackageManager();

        public Context ApplicationContext => Application.Context;

        public Resources Resources => Phone.Resources;

        public object GetSystemService(string name)
        {
            switch (name)
            {
                case NotificationService:
                    return notificationManager;
                case PowerService:
                    return new PowerManager();
                default:
                    // Any other name gives null in this stub, while Android also returns services
                    // such as the alarm, connectivity or vibrator ones.
                    return null;
            }
        }

        public virtual void StartActivity(Intent intent) => Phone.StartActivity(this, intent);

        public ComponentName StartService(Intent service) => Phone.StartService(service);

        /// <summary>
        /// This stub starts the service as StartService does, and nothing requires the service to
        /// call StartForeground soon after, unlike Android 8 and later, which stops a service that
        /// fails to.
        /// </summary>
        public ComponentName StartForegroundService(Intent service) => Phone.StartService(service);

        public bool StopService(Intent service) => Phone.StopService(service);
    }

    public class ComponentName
    {
        public ComponentName(string package, string className)
        {
            PackageName = package;
            ClassName = className;
        }

        public string PackageName { get; }

        public string ClassName { get; }
    }

    [Flags]
    public enum ActivityFlags
    {
        GrantReadUriPermission = 0x1,
        NewTask = 0x10000000,
    }

    public class ActivityNotFoundException : Exception
    {
        public ActivityNotFoundException(string message) : base(message)
        {
        }
    }

    public class Intent
    {
        public const string ActionSend = "android.intent.action.SEND";
        public const string ActionSendMultiple = "android.intent.action.SEND_MULTIPLE";
        public const string ExtraEmail = "android.intent.extra.EMAIL";
        public const string ExtraSubject = "android.intent.extra.SUBJECT";
        public const string ExtraText = "android.intent.extra.TEXT";
        public const string ExtraStream = "android.intent.extra.STREAM";

        private readonly Dictionary<string, object> extras = new Dictionary<string, object>();

        public Intent()
        {
        }

        public Intent(string action)
        {
            Action = action;
        }

        public Intent(string action, Android.Net.Uri uri)
        {
            Action = action;
            Data = uri;
        }

        public Intent(Context packageContext, Type type)
        {
            ComponentType = type;
        }

        public string Action { get; private set; }

        public Android.Net.Uri Data { get; }

        public string Type { get; private set; }

        public ActivityFlags Flags { get; private set; }

        /// <summary>The app's own component the intent names, or null for an intent other apps answer.</summary>
        public Type ComponentType { get; }

        public IReadOnlyDictionary<string, object> Extras => extras;

        public Intent SetAction(string action)
        {
            Action = action;
            return this;
        }

        public Intent SetType(string type)
        {
            Type = type;
            return this;
        }

        public Intent PutExtra(string name, string value) => Put(name, value);

        public Intent PutExtra(string name, string[] value) => Put(name, value);

        public Intent PutExtra(string name, IParcelable value) => Put(name, value);

        public Intent PutParcelableArrayListExtra(string name, IList<IParcelable> value) => Put(name, value.ToList());

        public Intent AddFlags(ActivityFlags flags)
        {
            Flags |= flags;
            return this;
        }

        public Intent SetFlags(ActivityFlags flags)
        {
            Flags = flags;
            return this;
        }

        public ComponentName ResolveActivity(PackageManager packageManager)
        {
            // This stub resolves only by Action against the phone's installed apps and returns the
            // action as the class name. Type, data and ComponentType play no part here, whereas
            // Android matches intent filters and resolves an explicit component too.
            return Action != null && Phone.Apps.TryGetValue(Action, out var app) ? new ComponentName(app, Action) : null;
        }

        public override string ToString()
        {
            return $"Intent {{ act={Action}{(Data != null ? " dat=" + Data : "")}{(Type != null ? " typ=" + Type : "")} flg=0x{(int)Flags:x}{(ComponentType != null ? " cmp=" + ComponentType.FullName : "")} }}";
        }

        private Intent Put(string name, object value)
        {
            extras[name] = value;
            return this;
        }
    }
}

namespace Android.Content.PM
{
    [Flags]
    public enum ConfigChanges
    {
        Orientation = 0x80,
        ScreenSize = 0x400,
    }

    public enum LaunchMode
    {
        Multiple = 0,
        SingleTop = 1,
        SingleTask = 2,
        SingleInstance = 3,
    }

    public enum ScreenOrientation
    {
        Unspecified = -1,
        Landscape = 0,
        Portrait = 1,
    }

    public enum Permission
    {
        Denied = -1,
        Granted = 0,
    }

    [Flags]
    public enum PackageInfoFlags
    {
    }

    public class PackageInfo
    {
        public string VersionName { get; internal set; }

        public int VersionCode { get; internal set; }
    }

    public class PackageManager
    {
        public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags)
        {
            if (packageName != Phone.PackageName)
            {
                // This stub throws a plain Exception whose message names the error, so code that
                // catches Android's PackageManager.NameNotFoundException type will not catch it.
                throw new Exception("NameNotFoundException: " + packageName);
            }

            return new PackageInfo { VersionName = Phone.VersionName, VersionCode = Phone.VersionCode };
        }
    }
}

namespace Android.Content.Res
{
    /// <summary>The package's resources by id, each a name such as "drawable/icon.png" and its content.</summary>
    public class Resources
    {
        private readonly IDictionary<int, KeyValuePair<string, Func<System.IO.Stream>>> entries;

        internal Resources(IDictionary<int, KeyValuePair<string, Func<System.IO.Stream>>> entries)
        {
            this.entries = entries;
        }

        public System.IO.Stream OpenRawResource(int id)
        {
            if (!entries.TryGetValue(id, out var entry))
            {
                // This stub throws a plain Exception, so code that catches Android's
                // Resources.NotFoundException type will not catch it.
                throw new Exception($"Resources.NotFoundException: Resource ID #0x{id:x}");
            }

            return entry.Value();
        }

        /// <summary>Opens a resource by its reference name, e.g. "xml/file_paths".</summary>
        internal System.IO.Stream Open(string name)
        {
            return entries.Values.First(e => System.IO.Path.ChangeExtension(e.Key, null) == name).Value();
        }
    }
}
