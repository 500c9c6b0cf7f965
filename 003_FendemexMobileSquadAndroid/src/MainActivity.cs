/*
 * Hosts the Xamarin.Forms app in one single-task Android activity. OnCreate sets the tab and
 * toolbar layouts, runs the base create, publishes the activity as Instance, initializes
 * Essentials and Forms, starts the bootstrapper and loads App. It then asks for location
 * permissions and for exemption from battery optimizations. Permission results go to Essentials,
 * the Forms main page is disposed on destroy, and Finish closes the whole task.
 */
using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Net;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Android.Widget;
using Fendemex.Log.Slf4Net;
using Fendemex.Mobile.Squad.Core.Extensions;
using Fendemex.Mobile.Squad.Shared;
using System;
using Xamarin.Essentials;
using Xamarin.Forms.Platform.Android;
using Uri = Android.Net.Uri;
using XF = Xamarin.Forms;

namespace Fendemex.Mobile.Squad.Android
{
    [Activity(Label = "s.QUAD", Icon = "@drawable/ic_launcher", Theme = "@style/MainTheme", ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation, LaunchMode = LaunchMode.SingleTask)]
    public class MainActivity : FormsAppCompatActivity
    {
		private static readonly ILog log = LogManager.GetLogger(typeof(MainActivity));

        protected override void OnCreate(Bundle bundle)
        {
            log.DebugFormat("OnCreate; bundle='{0}'", bundle);
            // Set before base.OnCreate so the Forms activity uses these layouts when it builds its
            // views.
            TabLayoutResource = Resource.Layout.Tabs;
            ToolbarResource = Resource.Layout.Toolbar;

            base.OnCreate(bundle);

            // Set before the Forms app loads, so code run during LoadApplication can already reach
            // this activity.
            Instance = this;

            Xamarin.Essentials.Platform.Init(this, bundle);
            XF.Forms.Init(this, bundle);
            Bootstrapper.Start();

            LoadApplication(new App());

            // Both requests run only after App is loaded. The location answer comes back through
            // OnRequestPermissionsResult.
            RequestLocationPermission();
            RequestExemptionFromBatteryOptimizations();
        }

        internal static MainActivity Instance { get; private set; }

        private void RequestLocationPermission()
        {
            // Coarse and fine location are requested together under request code 0.
            global::Android.Support.V4.App.ActivityCompat.RequestPermissions(this, new[] { Manifest.Permission.AccessCoarseLocation, Manifest.Permission.AccessFineLocation }, 0);
        }

        private void RequestExemptionFromBatteryOptimizations()
        {
            // The battery optimization APIs exist from Android 6.0 (M). Older versions skip this
            // step entirely.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.M)
            {
                // The request is made only while the package is not yet exempt, so the dialog does
                // not reopen once the exemption is granted.
                if (GetSystemService(PowerService) is PowerManager pm && !pm.IsIgnoringBatteryOptimizations(ApplicationContext.PackageName))
                {
                    try
                    {
                        // The package: URI scopes the system dialog to this app.
                        Intent intent = new Intent(Settings.ActionRequestIgnoreBatteryOptimizations, Uri.Parse("package:" + ApplicationContext.PackageName));
                        global::Android.Support.V4.Content.ContextCompat.StartActivity(this, intent, null);
                    }
                    catch (ActivityNotFoundException ex)
                    {
                        log.WarnFormat("RequestExemptionFromBatteryOptimizations; action='{0}', error='{1}'", nameof(Settings.ActionRequestIgnoreBatteryOptimizations), ex.GetFullMessage());
                        // If no activity handles the direct request, the code falls back to the
                        // general settings list and a toast asks the user to exempt the app by
                        // hand.
                        try
                        {
                            global::Android.Support.V4.Content.ContextCompat.StartActivity(this, new Intent(Settings.ActionIgnoreBatteryOptimizationSettings), null);
                            Toast.MakeText(this, Locale.Instance.batteryoptimization_error_manual, ToastLength.Long).Show();
                        }
                        catch (ActivityNotFoundException ex2)
                        {
                            // If neither screen exists, a toast is the only result and the
                            // exemption stays unset.
                            log.WarnFormat("RequestExemptionFromBatteryOptimizations; action='{0}', error='{1}'", nameof(Settings.ActionIgnoreBatteryOptimizationSettings), ex2.GetFullMessage());
                            Toast.MakeText(this, Locale.Instance.batteryoptimization_error_all, ToastLength.Long).Show();
                        }
                    }
                }
            }
        }

        protected override void OnDestroy()
        {
            log.Debug("OnDestroy");
            (Xamarin.Forms.Application.Current.MainPage as IDisposable)?.Dispose();
            // The main page is disposed here, before the base teardown runs, when it implements
            // IDisposable.
            base.OnDestroy();
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
            // Essentials needs the result to complete its own pending permission requests.
            Xamarin.Essentials.Platform.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }

        public override void Finish()
        {
            // Because Finish is overridden, any call to it closes the whole task.
            // FinishAndRemoveTask exists only from Lollipop; older versions fall back to
            // FinishAffinity.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
            {
                FinishAndRemoveTask();
            }
            else
            {
                FinishAffinity();
            }
        }
    }
}
