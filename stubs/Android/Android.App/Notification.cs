// Stand-in for Android.App notifications: the notification manager posts to the phone's
// notification shade (Stubs.Android.Phone), which prints each notification.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Media;
using Stubs.Android;

namespace Android.App
{
    public class Notification
    {
        public string ChannelId { get; internal set; }

        public int SmallIcon { get; internal set; }

        public Bitmap LargeIcon { get; internal set; }

        public string Title { get; internal set; }

        public string Text { get; internal set; }

        public PendingIntent ContentIntent { get; internal set; }

        public long When { get; internal set; }

        public bool Ongoing { get; internal set; }

        public int Visibility { get; internal set; }

        public Android.Net.Uri Sound { get; internal set; }

        public long[] Vibrate { get; internal set; }

        public override string ToString()
        {
            return $"{Title}: {Text} (channel {ChannelId}, icon {SmallIcon}{(Ongoing ? ", ongoing" : "")}{(Sound != null ? ", sound " + Sound : "")}{(Vibrate != null ? ", vibrate " + string.Join("/", Vibrate) : "")})";
        }
    }

    public enum NotificationImportance
    {
        None = 0,
        Min = 1,
        Low = 2,
        Default = 3,
        High = 4,
    }

    public class NotificationChannel
    {
        public NotificationChannel(string id, string name, NotificationImportance importance)
        {
            if (name == null)
            {
                throw new ArgumentNullException(nameof(name));
            }

            Id = id;
            Name = name;
            Importance = importance;
        }

        public string Id { get; }

        public string Name { get; }

        public NotificationImportance Importance { get; }

        public Android.Net.Uri Sound { get; private set; }

        public bool Vibration { get; private set; }

        public void SetSound(Android.Net.Uri sound, AudioAttributes audioAttributes)
        {
            // audioAttributes is ignored in this stub, whereas Android keeps them on the channel
            // together with the sound.
            Sound = sound;
        }

        public void EnableVibration(bool vibration)
        {
            Vibration = vibration;
        }
    }

    public class NotificationManager
    {
        private static readonly Dictionary<string, NotificationChannel> channels = new Dictionary<string, NotificationChannel>();

        public void CreateNotificationChannel(NotificationChannel channel)
        {
            lock (channels)
            {
                // As on Android, a channel keeps the sound and vibration it was first created with.
                if (!channels.ContainsKey(channel.Id))
                {
                    channels[channel.Id] = channel;
                    Phone.Print("Notification", $"channel {channel.Id} '{channel.Name}' (sound {channel.Sound?.ToString() ?? "none"}, vibration {channel.Vibration})");
                }
            }
        }

        public void Notify(int id, Notification notification) => Phone.Notify(id, notification);

        public void Cancel(int id) => Phone.CancelNotification(id);
    }

    [Flags]
    public enum PendingIntentFlags
    {
        OneShot = 0x40000000,
        NoCreate = 0x20000000,
        CancelCurrent = 0x10000000,
        UpdateCurrent = 0x08000000,
        Immutable = 0x04000000,
    }

    public class PendingIntent
    {
        private PendingIntent(Intent intent)
        {
            Intent = intent;
        }

        public Intent Intent { get; }

        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags)
        {
            // requestCode and flags are ignored and a new PendingIntent always comes back, unlike
            // Android, where NoCreate gives null when no matching intent exists and matching
            // intents share one PendingIntent.
            return new PendingIntent(intent);
        }
    }
}
