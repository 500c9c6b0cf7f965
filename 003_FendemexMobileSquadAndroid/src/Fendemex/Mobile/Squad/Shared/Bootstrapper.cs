/*
 * Wires the app together at startup. The telemetry class sends identities, errors and events to
 * App Center. The static bootstrapper sets telemetry, unlocks the Bluetooth library, sets up
 * logging, then registers the services with Splat's Locator, creates the SQLite tables, builds the
 * business-logic managers and hooks service events. Initialize must run first, because each later
 * step resolves what an earlier one registered. Start and Stop then switch the running session on
 * and off through the same locator and settings. Most events reach the UI as Xamarin.Forms
 * MessagingCenter messages keyed by fixed strings.
 */
using Arendi.BleLibrary.Android;
using Arendi.BleLibrary.Local;
using Splat;
using SQLite;
using Fendemex.Log.Slf4Net;
using Fendemex.Log.Slf4Net.Xamarin;
using Fendemex.Log.Slf4Net.Xamarin.Sinks;
using Fendemex.Mobile.Squad.Android.Services;
using Fendemex.Mobile.Squad.Bluetooth;
using Fendemex.Mobile.Squad.Bluetooth.Extensions;
using Fendemex.Mobile.Squad.Bluetooth.Pagers;
using Fendemex.Mobile.Squad.Bluetooth.Utility;
using Fendemex.Mobile.Squad.BusinessLogic;
using Fendemex.Mobile.Squad.BusinessLogic.Feedback;
using Fendemex.Mobile.Squad.BusinessLogic.Hybrid;
using Fendemex.Mobile.Squad.BusinessLogic.Location;
using Fendemex.Mobile.Squad.BusinessLogic.Notification;
using Fendemex.Mobile.Squad.BusinessLogic.Server;
using Fendemex.Mobile.Squad.BusinessLogic.Settings;
using Fendemex.Mobile.Squad.BusinessLogic.Voip;
using Fendemex.Mobile.Squad.Core;
using Fendemex.Mobile.Squad.Core.Extensions;
using Fendemex.Mobile.Squad.Core.Logs;
using Fendemex.Mobile.Squad.Server.Gateway;
using Fendemex.Mobile.Squad.Server.Gateway.Handler;
using Fendemex.Mobile.Squad.Server.Network;
using Fendemex.Mobile.Squad.Shared;
using Fendemex.Mobile.Squad.UI.Common;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using LogLevel = Fendemex.Log.Slf4Net.LogLevel;

namespace Fendemex.Mobile.Squad.Shared
{
    /// <summary>
    /// Starting the SDK happens in the constructor, so each new instance calls AppCenter.Start
    /// again with the Analytics and Crashes modules and enables both.
    /// </summary>
    public class AppCenterTelemetryProvider : ITelemetryProvider
    {
        #region Public Constructors

        public AppCenterTelemetryProvider()
        {
            Microsoft.AppCenter.AppCenter.Start("YOUR_APPCENTER_APP_SECRET", typeof(Microsoft.AppCenter.Analytics.Analytics), typeof(Microsoft.AppCenter.Crashes.Crashes));
            Microsoft.AppCenter.Crashes.Crashes.SetEnabledAsync(enabled: true);
            Microsoft.AppCenter.Analytics.Analytics.SetEnabledAsync(enabled: true);
        }

        #endregion Public Constructors

        #region Public Methods

        /// <summary>
        /// UserId is set first and each data pair is copied after it, so a data key named UserId
        /// replaces the given id; a null dictionary sends only the id.
        /// </summary>
        public void Identify(string userId, Dictionary<string, string> data = null)
        {
            Microsoft.AppCenter.CustomProperties customProperties = new Microsoft.AppCenter.CustomProperties();
            customProperties.Set("UserId", userId);

            if (data != null)
            {
                foreach (var keyValuePair in data)
                {
                    customProperties.Set(keyValuePair.Key, keyValuePair.Value);
                }
            }

            Microsoft.AppCenter.AppCenter.SetCustomProperties(customProperties);
        }

        /// <summary>
        /// A null dictionary is replaced with a new one; otherwise the caller's own dictionary gets
        /// the Severity entry added in place, and Dictionary.Add throws if it already holds a
        /// Severity key.
        /// </summary>
        public void Report(Exception exception, SeverityLevel severityLevel, Dictionary<string, string> data)
        {
            data = data ?? new Dictionary<string, string>();
            data.Add("Severity", severityLevel.ToString());
            Microsoft.AppCenter.Crashes.Crashes.TrackError(exception, data);
        }

        /// <summary>
        /// The dictionary is passed through unchanged, null included.
        /// </summary>
        public void Track(string eventName, Dictionary<string, string> data)
        {
            Microsoft.AppCenter.Analytics.Analytics.TrackEvent(eventName, data);
        }

        #endregion Public Methods
    }

    public static class Bootstrapper
    {
        #region Private Fields

        /// <summary>
        /// Log file in the app's personal folder, written by the file log sink and also handed to
        /// the email service.
        /// </summary>
        private static readonly string runtimelogPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "runtime.log");

        /// <summary>
        /// One database path is shared by the table setup, every async connection made by the
        /// locator and the email service.
        /// </summary>
        private static readonly string databasePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "sqlite.db");

        /// <summary>
        /// Passed to KeyManager.Unlock in Initialize, before the locator is filled and so before
        /// any Bluetooth service can be resolved.
        /// </summary>
        private static readonly byte[] bleLibraryLicenseKey = new byte[] { 0x00 };

        #endregion Private Fields

        #region Public Methods

        /// <summary>
        /// Order matters: telemetry and logging come first so later steps can report; the locator
        /// must be filled before the managers and event hooks resolve services from it; the tables
        /// are created before any repository is built.
        /// </summary>
        public static void Initialize()
        {
            Telemetry.SetTelemetryProvider(new AppCenterTelemetryProvider());

            // Unlock Bluetouth Library
            KeyManager.Unlock(bleLibraryLicenseKey);

            // Debug-level output goes both to the Android log and to runtime.log, and the provider
            // is set before any service is built.
            var logProvider = new XamarinLogProvider(new ILogSink[] { new AndroidLogSink(), new FileLogSink(runtimelogPath) })
            {
                Level = LogLevel.Debug
            };

            logProvider.RegisterWithArendiLibrary();
            LogManager.SetLogProvider(logProvider);

            InitializeLocator();
            InitializeDatabase();
            InitializeBusinessLogic();
            InitializeStatePersistence();
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Lazy singletons are built on first resolve and then reused, while the Register entries
        /// below call their factory on every resolve, so each GetService of ISquadSettings,
        /// SQLiteAsyncConnection or IGateway yields a new object.
        /// </summary>
        private static void InitializeLocator()
        {
            Locator.CurrentMutable.RegisterLazySingleton(() => CentralFactory.GetCentral(), typeof(ICentral));
            Locator.CurrentMutable.RegisterLazySingleton(() => new BluetoothTweakService(), typeof(IBluetoothTweak));
            Locator.CurrentMutable.RegisterLazySingleton(() => new LocationService(), typeof(ILocationService));
            Locator.CurrentMutable.RegisterLazySingleton(() => new VoipService(), typeof(IVoipService));
            Locator.CurrentMutable.RegisterLazySingleton(() => new PushNotificationService(), typeof(IPushNotificationService));
            Locator.CurrentMutable.RegisterLazySingleton(() => new LocalNotificationService(), typeof(ILocalNotificationService));
            Locator.CurrentMutable.RegisterLazySingleton(() => new ApplicationService(), typeof(IApplication));
            Locator.CurrentMutable.RegisterLazySingleton(() => new EmailService(databasePath, runtimelogPath), typeof(IEmailService));

            Locator.CurrentMutable.RegisterLazySingleton(() => new BluetoothManager(), typeof(IBluetoothManager));
            Locator.CurrentMutable.RegisterLazySingleton(() => new PagerManager(), typeof(IPagerManager));
            Locator.CurrentMutable.RegisterLazySingleton(() => new Network(), typeof(INetwork));

            // Each repository is a singleton that resolves a connection once and keeps it, so the
            // two repositories hold separate SQLiteAsyncConnection instances.
            Locator.CurrentMutable.RegisterLazySingleton(() => new FeedbackRepository(Locator.Current.GetService<SQLiteAsyncConnection>()), typeof(IFeedbackRepository));
            Locator.CurrentMutable.RegisterLazySingleton(() => new HybridRepository(Locator.Current.GetService<SQLiteAsyncConnection>()), typeof(IHybridRepository));

            Locator.CurrentMutable.Register(() => new BitmapManipulationService(), typeof(IBitmapManipulator));
            Locator.CurrentMutable.Register(() => new BackgroundTaskService(), typeof(IBackgroundTask));
            Locator.CurrentMutable.Register(() => new SQLiteAsyncConnection(databasePath), typeof(SQLiteAsyncConnection));
            Locator.CurrentMutable.Register(() => new NavigationService(), typeof(INavigationService));
            Locator.CurrentMutable.Register(() => new DialogService(), typeof(IDialogService));

            Locator.CurrentMutable.Register(() => new SquadSettings(), typeof(ISquadSettings));

            // The gateway settings hold delegates, so BaseUrl and PagerSerial are read from
            // settings on each use rather than fixed here, and the redirect handler writes the URL
            // it is given back to BaseUrl.
            Locator.CurrentMutable.Register(() => new Gateway(new GatewaySettings(() => Locator.Current.GetService<ISquadSettings>().BaseUrl, () => Locator.Current.GetService<ISquadSettings>().PagerSerial), new IErrorHandler[]
                {
                    new RedirectErrorHandler(x => Locator.Current.GetService<ISquadSettings>().BaseUrl = x),
                    new ConnectivityErrorHandler(null)
                }), typeof(IGateway));
        }

        /// <summary>
        /// A short-lived synchronous connection is used and disposed before returning; CreateTable
        /// leaves an existing table in place, so this runs on each launch.
        /// </summary>
        private static void InitializeDatabase()
        {
            using (var connection = new SQLiteConnection(databasePath))
            {
                connection.CreateTable<FeedbackItemDto>();
                connection.CreateTable<MessageItemDto>();
            }
        }

        /// <summary>
        /// RegisterConstant builds each manager now rather than on demand, so resolving their
        /// dependencies here also creates lazy singletons such as the pager manager and push
        /// notification service; the first five are registered under their own class type, the
        /// status observer under IApplicationStatus.
        /// </summary>
        private static void InitializeBusinessLogic()
        {
            Locator.CurrentMutable.RegisterConstant(new PagerRegistrationManager(
                Locator.Current.GetService<IPagerManager>(),
                Locator.Current.GetService<IPushNotificationService>(),
                Locator.Current.GetService<INetwork>(),
                Locator.Current.GetService<IGateway>(),
                Locator.Current.GetService<ISquadSettings>(),
                Locator.Current.GetService<IApplication>()));

            Locator.CurrentMutable.RegisterConstant(new LocationManager(
                Locator.Current.GetService<IPagerManager>(),
                Locator.Current.GetService<ILocationService>()));

            Locator.CurrentMutable.RegisterConstant(new FeedbackManager(
                Locator.Current.GetService<IPagerManager>(),
                Locator.Current.GetService<IFeedbackRepository>(),
                Locator.Current.GetService<IGateway>(),
                Locator.Current.GetService<INetwork>(),
                Locator.Current.GetService<ISquadSettings>()));

            // HybridManager and its push notification helper each resolve IGateway and
            // ISquadSettings separately, and since those are per-resolve registrations they
            // receive distinct instances.
            Locator.CurrentMutable.RegisterConstant(new HybridManager(
                Locator.Current.GetService<IPagerManager>(),
                Locator.Current.GetService<IHybridRepository>(),
                new HybridPushNotificationService(
                    Locator.Current.GetService<IPushNotificationService>(),
                    Locator.Current.GetService<IGateway>(),
                    Locator.Current.GetService<ISquadSettings>()),
                Locator.Current.GetService<IGateway>(),
                Locator.Current.GetService<ISquadSettings>()));

            Locator.CurrentMutable.RegisterConstant(new VoipManager(
                Locator.Current.GetService<IVoipService>(),
                Locator.Current.GetService<IPushNotificationService>(),
                Locator.Current.GetService<IGateway>(),
                Locator.Current.GetService<ISquadSettings>()));

            Locator.CurrentMutable.RegisterConstant(new ApplicationStatusObserver(
                Locator.Current.GetService<IBluetoothManager>(),
                Locator.Current.GetService<IPagerManager>(),
                Locator.Current.GetService<INetwork>()), typeof(IApplicationStatus));
        }

        /// <summary>
        /// The services hooked here are lazy singletons, so they are the same instances the rest of
        /// the app resolves; settings is resolved once and captured, so every handler writes
        /// through that one instance.
        /// </summary>
        private static void InitializeStatePersistence()
        {
            var settings = Locator.Current.GetService<ISquadSettings>();
            var bluetoothManager = Locator.Current.GetService<IBluetoothManager>();
            var network = Locator.Current.GetService<INetwork>();
            var pushNotificationService = Locator.Current.GetService<IPushNotificationService>();
            var pagerManager = Locator.Current.GetService<IPagerManager>();
            // Weak keys record pagers that already carry handlers, so reselecting a pager adds no
            // second set, and the table itself does not keep a pager alive.
            var attachedPagers = new ConditionalWeakTable<object, object>();

            bluetoothManager.StateChanged += (sender, args) =>
            {
                MessagingCenter.Send(sender, "BLUETOOTH_STATE_CHANGED", args);
            };

            network.ConnectivityChanged += (sender, args) =>
            {
                MessagingCenter.Send(sender, "NETWORK_CONNECTIVITY_CHANGED", args);
            };

            pushNotificationService.RegistrationChanged += (sender, args) =>
            {
                // Keeps the latest push registration token in settings.
                settings.PushDeviceId = args.Token;
            };

            pagerManager.PagerDiscovered += (sender, args) =>
            {
                MessagingCenter.Send(sender, "PAGER_DISCOVERED", args);
            };

            pagerManager.SelectedPagerChanged += (sender, args) =>
            {
                // Clearing the selection passes a null pager, which stores a null UUID and name;
                // Start then sees an empty name and skips reconnecting.
                settings.PagerUUID = args.Pager?.Uuid?.Value;
                settings.PagerName = args.Pager?.Name;

                // Example: select pager A and its handlers attach; select B and A's handlers
                // return early; select A again and the table finds A, so nothing new is attached.
                if (args.Pager != null && !attachedPagers.TryGetValue(args.Pager, out _))
                {
                    attachedPagers.Add(args.Pager, null);

                    // Handlers are added once per pager and only pass on events while that pager
                    // is the selected one.
                    args.Pager.ModeChanged += (sernder2, args2) =>
                    {
                        if (!ReferenceEquals(args.Pager, pagerManager.SelectedPager)) return;
                        MessagingCenter.Send(sernder2, "PAGER_MODE_CHANGED", args2);
                    };

                    args.Pager.StateChanged += (sender2, args2) =>
                    {
                        if (!ReferenceEquals(args.Pager, pagerManager.SelectedPager)) return;
                        // Serial and id are stored only once the selected pager reports Ready, and
                        // the gateway reads PagerSerial from settings on each use.
                        if (args2.NewState == PagerState.Ready)
                        {
                            settings.PagerSerial = args.Pager.Serialnumber;
                            settings.PagerId = args.Pager.PagerId;
                        }

                        MessagingCenter.Send(sender2, "PAGER_STATE_CHANGED", args2);
                    };
                }

                // Sent after any handlers for the new pager are attached, so receivers also get
                // its later mode and state messages.
                MessagingCenter.Send(sender, "SELECTED_PAGER_CHANGED", args);
            };
        }

        /// <summary>
        /// Needs Initialize to have run, since every service used here comes from the locator.
        /// </summary>
        public static void Start()
        {
            var settings = Locator.Current.GetService<ISquadSettings>();
            var pagerManager = Locator.Current.GetService<IPagerManager>();

            settings.DisableAutostart = false;

            ApplicationStatusNotificationService.Start();

            var utcNow = DateTime.UtcNow;

            // Example: with 7 keep days at noon UTC, the cutoff passed is noon UTC seven days
            // earlier; neither cleanup is awaited, so Start carries on while they run.
            Locator.Current.GetService<IFeedbackRepository>()
                .CleanupAsync(utcNow.AddDays(-1 * settings.FeedbackRepositoryKeepForDays), TimeSpan.FromSeconds(settings.FeedbackForwardTimeoutInSeconds))
                .WithErrorReporting();

            Locator.Current.GetService<IHybridRepository>()
                .CleanupAsync(utcNow.AddDays(-1 * settings.HybridRepositoryKeepForDays), TimeSpan.FromSeconds(settings.HybridForwardTimeoutInSeconds))
                .WithErrorReporting();

            // Reconnects when no pager is selected or the selected one is not active, and only if
            // an earlier selection saved a pager name.
            if (pagerManager.SelectedPager?.IsActive != true && !String.IsNullOrEmpty(settings.PagerName))
            {
                pagerManager.ConnectToPager(new Uuid(settings.PagerUUID), settings.PagerName);
            }

            Locator.Current.GetService<IPushNotificationService>().Register();
        }

        /// <summary>
        /// Undoes Start for the session: DisableAutostart is set again, the status notification
        /// stops and the pager connection is dropped.
        /// </summary>
        public static void Stop()
        {
            Locator.Current.GetService<ISquadSettings>().DisableAutostart = true;
            ApplicationStatusNotificationService.Stop();
            Locator.Current.GetService<IPagerManager>().DisconnectFromPager();
        }

        #endregion Private Methods
    }
}
