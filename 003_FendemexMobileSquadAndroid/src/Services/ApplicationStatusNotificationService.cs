/*
 * Android started service that keeps one ongoing foreground notification showing the current
 * application status. OnCreate resolves the settings and the status source from the Splat locator
 * and, on Android 8 and later, registers three notification channels. The first OnStartCommand
 * goes foreground and subscribes to "APPLICATION_STATUS_CHANGED" messages; each message rebuilds
 * the same notification through BuildLocalNotification. OnDestroy cancels the notification and
 * unsubscribes. The static Start and Stop methods start or stop the service from the application
 * context.
 */
using System;
using Android.App;
using Android.Content;
using Android.Media;
using Android.OS;
using Android.Graphics;
using Android.Runtime;
using Android.Support.V4.App;
using AndroidApp = Android.App.Application;
using Java.Lang;
using Splat;
using Fendemex.Log.Slf4Net;
using Fendemex.Mobile.Squad.BusinessLogic;
using Fendemex.Mobile.Squad.BusinessLogic.Settings;
using Xamarin.Forms;

namespace Fendemex.Mobile.Squad.Android.Services
{
    [Service]
    [Register("fendemex.mobile.squad.android.services.ApplicationStatusNotificationService")]
    public class ApplicationStatusNotificationService : Service
    {
        /// <summary>
        /// StartForeground, Notify and Cancel all use this id, so each status update replaces the
        /// one notification instead of adding another.
        /// </summary>
        const int ForegroundNotificationId = 10000;
        const string DefaultChannelId = "fendemex.mobile.squad.android";
        const string PagerChannelId = "fendemex.mobile.squad.android.pager";
        const string GatewayChannelId = "fendemex.mobile.squad.android.gateway";

        private static readonly ILog log = LogManager.GetLogger(typeof(ApplicationStatusNotificationService));

        /// <summary>
        /// Android calls OnStartCommand again for every start request while the service runs, and
        /// the foreground start and the subscription are needed only once.
        /// </summary>
        private bool isStarted = false;
        private NotificationManager notificationManager;
        private NotificationCompat.Builder notificationBuilder;
        private ISquadSettings squadSettings;
        private IApplicationStatus applicationStatus;

        public override IBinder OnBind(Intent intent)
        {
            return null;
        }

        public override void OnCreate()
        {
            log.Debug("OnCreate");
            base.OnCreate();

            // Both services must be registered in the locator before the service is created,
            // because the later code uses them without null checks.
            squadSettings = Locator.Current.GetService<ISquadSettings>();
            applicationStatus = Locator.Current.GetService<IApplicationStatus>();

            notificationManager = GetSystemService(Context.NotificationService) as NotificationManager;
            notificationBuilder = new NotificationCompat.Builder(this, DefaultChannelId);

            // Before Android 8 there are no channels. From Android 8 on, sound and vibration
            // belong to each channel, so the settings read here take effect when the channels are
            // created. The pre-8 branch of BuildLocalNotification applies them per notification
            // instead.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.O)
            {
                var audioAttributes = new AudioAttributes.Builder()
                    .SetUsage(AudioUsageKind.Notification)
                    .Build();

                var pagerChannel = new NotificationChannel(PagerChannelId, Locale.Instance.settings_notification_pager, NotificationImportance.High);
                // The default notification sound is used only when the pager sound setting is on;
                // a null URI makes the channel silent.
                pagerChannel.SetSound(squadSettings.NotifyPagerErrorSound ? RingtoneManager.GetDefaultUri(RingtoneType.Notification) : null, audioAttributes);
                pagerChannel.EnableVibration(squadSettings.NotifyPagerErrorVibrate);
                notificationManager.CreateNotificationChannel(pagerChannel);

                var gatewayChannel = new NotificationChannel(GatewayChannelId, Locale.Instance.settings_notification_gateway, NotificationImportance.High);
                gatewayChannel.SetSound(squadSettings.NotifyGatewayErrorSound ? RingtoneManager.GetDefaultUri(RingtoneType.Notification) : null, audioAttributes);
                gatewayChannel.EnableVibration(squadSettings.NotifyGatewayErrorVibrate);
                notificationManager.CreateNotificationChannel(gatewayChannel);

                // Low importance with sound and vibration turned off keeps routine status updates
                // quiet.
                var defaultChannel = new NotificationChannel(DefaultChannelId, Locale.Instance.settings_notification, NotificationImportance.Low);
                defaultChannel.SetSound(null, null);
                defaultChannel.EnableVibration(false);
                notificationManager.CreateNotificationChannel(defaultChannel);
            }
        }

        public override StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId)
        {
            log.DebugFormat("OnStartCommand; intent='{0}', flags='{1}', startId='{2}'", intent, flags, startId);

            // The initial notification passes the current status as both the new and the previous
            // status. No flag counts as changed, so the quiet default channel is chosen, with no
            // sound and no vibration.
            if (!isStarted)
            {
                StartForeground(ForegroundNotificationId, BuildLocalNotification(applicationStatus.Current, applicationStatus.Current));
                MessagingCenter.Subscribe(this, "APPLICATION_STATUS_CHANGED", (object sender, ApplicationStatusChangedEventArgs args) =>
                {
                    UpdateNotification(args);
                });
            }

            isStarted = true;
            return base.OnStartCommand(intent, flags, startId);
        }

        public override void OnDestroy()
        {
            log.Debug("OnDestroy");
            isStarted = false;
            (GetSystemService(Context.NotificationService) as NotificationManager)?.Cancel(ForegroundNotificationId);
            // Unsubscribes so that no later message reaches UpdateNotification after the fields
            // below are set to null.
            MessagingCenter.Unsubscribe<object, ApplicationStatusChangedEventArgs>(this, "APPLICATION_STATUS_CHANGED");

            notificationManager = null;
            notificationBuilder = null;
            squadSettings = null;
            applicationStatus = null;
            base.OnDestroy();
        }

        private void UpdateNotification(ApplicationStatusChangedEventArgs args)
        {
            log.DebugFormat("UpdateNotification; args='{0}'", args);
            notificationManager.Notify(ForegroundNotificationId, BuildLocalNotification(args.Current, args.Previous));
        }

        private Notification BuildLocalNotification(ApplicationStatus newStatus, ApplicationStatus previouStatus)
        {
            var notificationIntent = new Intent(this, typeof(SplashActivity));
            // Tapping the notification opens SplashActivity. CancelCurrent replaces any earlier
            // pending intent each time the notification is built.
            var contentIntent = PendingIntent.GetActivity(this, 0, notificationIntent, PendingIntentFlags.CancelCurrent);

            // A change means the flag flipped. PagerNotReachable false before and true now gives
            // true, and true before and false now also gives true.
            var isPagerStatusChanged = previouStatus.Is(ApplicationStatusFlag.PagerNotReachable) != newStatus.Is(ApplicationStatusFlag.PagerNotReachable);
            var isGatewayStatusChanged = previouStatus.Is(ApplicationStatusFlag.GatewayNotReachable) != newStatus.Is(ApplicationStatusFlag.GatewayNotReachable);

            // The one builder is reused on every call, so values set on it persist into later
            // notifications until they are overwritten. For this reason the pre-8 branch sets
            // sound and vibration on every call, null included.
            notificationBuilder
                .SetVisibility(1)
                .SetSmallIcon(newStatus.Is(ApplicationStatusFlag.Ready) ? Resource.Drawable.icon_background_24 : Resource.Drawable.icon_logo_red_24)
                .SetLargeIcon(BitmapFactory.DecodeResource(Resources, Resource.Drawable.ic_launcher))
                .SetContentTitle(newStatus.Title)
                .SetContentText(newStatus.Text)
                .SetContentIntent(contentIntent)
                .SetWhen(JavaSystem.CurrentTimeMillis())
                .SetOngoing(true);

            if (Build.VERSION.SdkInt >= BuildVersionCodes.O)
            {
                // Uses the pager channel when the pager state changed, otherwise the gateway
                // channel when the gateway state changed, and the quiet default channel when
                // nothing changed.
                notificationBuilder.SetChannelId(isPagerStatusChanged ? PagerChannelId : (isGatewayStatusChanged ? GatewayChannelId : DefaultChannelId));
            }
            else
            {
                // Before Android 8, sound is chosen per notification. It plays only when the
                // related setting is on and that state flipped, and the pager is checked before
                // the gateway.
                if (squadSettings.NotifyPagerErrorSound && isPagerStatusChanged)
                {
                    notificationBuilder.SetSound(RingtoneManager.GetDefaultUri(RingtoneType.Notification));
                }
                else if (squadSettings.NotifyGatewayErrorSound && isGatewayStatusChanged)
                {
                    notificationBuilder.SetSound(RingtoneManager.GetDefaultUri(RingtoneType.Notification));
                }
                else
                {
                    notificationBuilder.SetSound(null);
                }

                // Going unreachable gives {0,500,500,500,500,500}: no delay, then three 500 ms
                // pulses with 500 ms gaps. Recovering gives {0,250,250,250}: two 250 ms pulses.
                if (squadSettings.NotifyPagerErrorVibrate && isPagerStatusChanged)
                {
                    //timings, [waittime],[on],[off],[on],[off],...
                    notificationBuilder.SetVibrate(newStatus.Is(ApplicationStatusFlag.PagerNotReachable) ? new[] { 0L, 500L, 500L, 500L, 500L, 500L } : new[] { 0L, 250L, 250L, 250L });
                }
                else if (squadSettings.NotifyGatewayErrorVibrate && isGatewayStatusChanged)
                {
                    //timings, [waittime],[on],[off],[on],[off],...
                    notificationBuilder.SetVibrate(newStatus.Is(ApplicationStatusFlag.GatewayNotReachable) ? new[] { 0L, 500L, 500L, 500L, 500L, 500L } : new[] { 0L, 250L, 250L, 250L });
                }
                else
                {
                    // A null pattern clears any vibration left on the shared builder from an
                    // earlier build.
                    notificationBuilder.SetVibrate(null);
                }
            }

            return notificationBuilder.Build();
        }

        public static void Start()
        {
            var context = AndroidApp.Context;

            // From Android 8 on, StartForegroundService requires the service to call
            // StartForeground soon afterwards, which the first OnStartCommand does.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.O)
            {
                context.StartForegroundService(new Intent(context, typeof(ApplicationStatusNotificationService)));
            }
            else
            {
                context.StartService(new Intent(context, typeof(ApplicationStatusNotificationService)));
            }
        }

        public static void Stop()
        {
            var context = AndroidApp.Context;
            context.StopService(new Intent(context, typeof(ApplicationStatusNotificationService)));
        }
    }
}
