/*
 * Opens the system notification settings screen for this app on Android 8 and later. The task
 * result reports whether the screen was started.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Media;
using Android.OS;
using AndroidSupport = Android.Support.V4.Content;
using AndroidApp = Android.App.Application;
using AndroidSupportV4App = Android.Support.V4.App;
using Fendemex.Log.Slf4Net;
using Fendemex.Mobile.Squad.BusinessLogic;
using Fendemex.Mobile.Squad.BusinessLogic.Notification;
using Fendemex.Mobile.Squad.Core.Extensions;
using Uri = Android.Net.Uri;

namespace Fendemex.Mobile.Squad.Android.Services
{
    public class LocalNotificationService : ILocalNotificationService
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(LocalNotificationService));

        public bool SettingsSupported
        {
            // The APP_NOTIFICATION_SETTINGS action with the package extra is used only from
            // Android 8 (API 26) on.
            get { return Build.VERSION.SdkInt >= BuildVersionCodes.O; }
        }

        public Task<bool> OpenSettingsAsync()
        {
            try
            {
                if (SettingsSupported)
                {
                    var intent = new Intent();
                    intent.SetAction("android.settings.APP_NOTIFICATION_SETTINGS");

                    // for Android 8 or later
                    intent.PutExtra("android.provider.extra.APP_PACKAGE", MainActivity.Instance.PackageName);

                    // The screen is started from MainActivity.Instance. A missing instance, or any
                    // exception while starting, is caught and logged, and the method then returns
                    // false.
                    AndroidSupport.ContextCompat.StartActivity(MainActivity.Instance, intent, null);

                    return Task.FromResult(true);
                }
            }

            catch (Exception e)
            {
                log.Warn($"ShowNotificationSettings failed; exception='{e.GetFullMessage()}'");
            }

            // Also reached below Android 8, so false covers both the unsupported case and failure.
            return Task.FromResult(false);
        }
    }
}
