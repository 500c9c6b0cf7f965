/*
 * Launcher activity shown with the splash theme; it immediately starts MainActivity. NoHistory
 * keeps it off the back stack, so Back does not return to it.
 */
using Android.App;
using Android.Content.PM;

namespace Fendemex.Mobile.Squad.Android
{
    [Activity(Label = "s.QUAD", 
        Theme = "@style/SplashTheme",
        MainLauncher = true,
        NoHistory = true,
        ScreenOrientation=ScreenOrientation.Portrait)]
    public class SplashActivity : Activity
    {
        protected override void OnCreate(global::Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            StartActivity(typeof(MainActivity));
        }
    }
}
