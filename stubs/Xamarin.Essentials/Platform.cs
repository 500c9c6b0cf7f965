// Stand-in for Xamarin.Essentials.Platform (Android): keeps the answers to the app's permission
// requests, which Geolocation checks.
using System.Collections.Concurrent;
using Android.App;
using Android.Content.PM;
using Android.OS;

namespace Xamarin.Essentials
{
    public static class Platform
    {
        static readonly ConcurrentDictionary<string, Permission> permissions = new ConcurrentDictionary<string, Permission>();

        /// <summary>
        /// Empty in this stub; in Essentials, Init records the activity as the current one.
        /// </summary>
        public static void Init(Activity activity, Bundle bundle)
        {
        }

        public static void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
            for (int i = 0; i < permissions.Length && i < grantResults.Length; i++)
            {
                Platform.permissions[permissions[i]] = grantResults[i];
            }
        }

        internal static bool IsGranted(string permission) =>
            permissions.TryGetValue(permission, out var result) && result == Permission.Granted;
    }
}
