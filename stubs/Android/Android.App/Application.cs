// Stand-in for Android.App.Application, Activity and Service: the app's components, whose
// lifecycle methods the phone (Stubs.Android.Phone) calls on the main thread.
using System;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Stubs.Android;

namespace Android.App
{
    public class Application : Context
    {
        public Application(IntPtr javaReference, JniHandleOwnership transfer)
        {
        }

        /// <summary>The process's application object, set when the process creates it.</summary>
        public static Context Context { get; private set; }

        public virtual void OnCreate()
        {
        }

        /// <summary>Creates the package's [Application] class as a new process does, and calls OnCreate.</summary>
        public static Application Create(Type type)
        {
            var application = (Application)Activator.CreateInstance(type, IntPtr.Zero, JniHandleOwnership.DoNotTransfer);
            Context = application;
            application.OnCreate();
            return application;
        }
    }

    public class Activity : Context
    {
        public Intent Intent { get; internal set; }

        public bool IsFinishing { get; private set; }

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnStart()
        {
        }

        protected virtual void OnResume()
        {
        }

        protected virtual void OnPause()
        {
        }

        protected virtual void OnStop()
        {
        }

        protected virtual void OnDestroy()
        {
        }

        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
        }

        public void StartActivity(Type type)
        {
            StartActivity(new Intent(this, type));
        }

        public virtual void Finish()
        {
            IsFinishing = true;
            Phone.MainLooper.Post(() => Phone.Finish(this));
        }

        public void FinishAndRemoveTask()
        {
            Phone.Print("ActivityManager", "REMOVE TASK " + PackageName);
            FinishAffinity();
        }

        public void FinishAffinity()
        {
            foreach (var activity in Phone.Activities)
            {
                activity.IsFinishing = true;
                Phone.MainLooper.Post(() => Phone.Finish(activity));
            }
        }

        internal void Create()
        {
            // OnCreate always receives a null bundle in this stub, so no saved state is ever
            // restored, unlike Android, which passes the state saved before an activity is
            // recreated.
            OnCreate(null);
            OnStart();
            OnResume();
        }

        internal void Pause() => OnPause();

        internal void Stop() => OnStop();

        internal void Destroy() => OnDestroy();
    }

    public abstract class Service : Context
    {
        public abstract IBinder OnBind(Intent intent);

        public virtual void OnCreate()
        {
        }

        public virtual StartCommandResult OnStartCommand(Intent intent, [GeneratedEnum] StartCommandFlags flags, int startId)
        {
            return StartCommandResult.Sticky;
        }

        public virtual void OnDestroy()
        {
        }

        public void StartForeground(int id, Notification notification)
        {
            Phone.Print("ActivityManager", "FOREGROUND " + GetType().FullName);
            Phone.Notify(id, notification);
        }
    }

    public enum StartCommandResult
    {
        NotSticky = 2,
        Sticky = 1,
        RedeliverIntent = 3,
    }

    [Flags]
    public enum StartCommandFlags
    {
        Redelivery = 1,
        Retry = 2,
    }

    /// <summary>
    /// This stub's attribute has no properties, unlike Xamarin.Android's ApplicationAttribute and
    /// ServiceAttribute, which take manifest settings such as Label or Name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ApplicationAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ServiceAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }

        public string Icon { get; set; }

        public string Theme { get; set; }

        public bool MainLauncher { get; set; }

        public bool NoHistory { get; set; }

        public ScreenOrientation ScreenOrientation { get; set; }

        public ConfigChanges ConfigurationChanges { get; set; }

        public LaunchMode LaunchMode { get; set; }
    }
}
