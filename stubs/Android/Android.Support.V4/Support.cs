// Stand-in for the Android support library v4 (ActivityCompat, NotificationCompat,
// ContextCompat, FileProvider) as far as the app calls it.
using System;
using System.IO;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Stubs.Android;

namespace Android.Support.V4.App
{
    public static class ActivityCompat
    {
        public static void RequestPermissions(Activity activity, string[] permissions, int requestCode)
        {
            Phone.RequestPermissions(activity, permissions, requestCode);
        }
    }

    public static class NotificationCompat
    {
        public class Builder
        {
            private readonly string channelId;
            private int visibility;
            private int smallIcon;
            private Bitmap largeIcon;
            private string title;
            private string text;
            private PendingIntent contentIntent;
            private long when;
            private bool ongoing;
            private string channel;
            private Android.Net.Uri sound;
            private long[] vibrate;

            public Builder(Context context, string channelId)
            {
                this.channelId = channelId;
            }

            public Builder SetVisibility(int value) { visibility = value; return this; }

            public Builder SetSmallIcon(int icon) { smallIcon = icon; return this; }

            public Builder SetLargeIcon(Bitmap icon) { largeIcon = icon; return this; }

            public Builder SetContentTitle(string value) { title = value; return this; }

            public Builder SetContentText(string value) { text = value; return this; }

            public Builder SetContentIntent(PendingIntent intent) { contentIntent = intent; return this; }

            public Builder SetWhen(long value) { when = value; return this; }

            public Builder SetOngoing(bool value) { ongoing = value; return this; }

            public Builder SetChannelId(string value) { channel = value; return this; }

            public Builder SetSound(Android.Net.Uri value) { sound = value; return this; }

            public Builder SetVibrate(long[] pattern) { vibrate = pattern; return this; }

            public Notification Build()
            {
                return new Notification
                {
                    ChannelId = channel ?? channelId,
                    Visibility = visibility,
                    SmallIcon = smallIcon,
                    LargeIcon = largeIcon,
                    Title = title,
                    Text = text,
                    ContentIntent = contentIntent,
                    When = when,
                    Ongoing = ongoing,
                    Sound = sound,
                    Vibrate = vibrate,
                };
            }
        }
    }
}

namespace Android.Support.V4.Content
{
    public static class ContextCompat
    {
        public static void StartActivity(Context context, Intent intent, Bundle options)
        {
            // The options bundle is ignored here, while the support library passes it on to the
            // platform's startActivity where the API level allows.
            context.StartActivity(intent);
        }
    }

    public static class FileProvider
    {
        /// <summary>
        /// Gives a content URI for a file under a directory the manifest's provider shares, e.g.
        /// content://&lt;package&gt;.fileprovider/files/runtime.log; other files or authorities throw.
        /// </summary>
        public static Android.Net.Uri GetUriForFile(Context context, string authority, Java.IO.File file)
        {
            if (!Phone.FileProviders.TryGetValue(authority, out var roots))
            {
                throw new ArgumentException("Couldn't find meta-data for provider with authority " + authority);
            }

            var path = file.AbsolutePath;
            var separator = System.IO.Path.DirectorySeparatorChar;
            var root = roots.FirstOrDefault(r => path.StartsWith(r.Value.TrimEnd(separator) + separator, StringComparison.Ordinal));
            if (root.Value == null)
            {
                throw new ArgumentException("Failed to find configured root that contains " + path);
            }

            // Path parts go into the URI unencoded, unlike the support library's FileProvider,
            // which URI-encodes the root name and each segment; a file named a b.log keeps its
            // space here.
            var uri = $"content://{authority}/{root.Key}/{path.Substring(root.Value.TrimEnd(separator).Length + 1).Replace(separator, '/')}";
            Phone.Share(uri, path);
            return Android.Net.Uri.Parse(uri);
        }
    }
}
