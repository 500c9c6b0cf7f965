using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Arendi.BleLibrary.Local;
using Arendi.BleLibrary.Simulation;
using Fendemex.Mobile.Squad.Bluetooth;
using Fendemex.Mobile.Squad.Bluetooth.Extensions;
using Fendemex.Mobile.Squad.Bluetooth.Pagers;
using Fendemex.Mobile.Squad.BusinessLogic;
using Fendemex.Mobile.Squad.BusinessLogic.Feedback;
using Fendemex.Mobile.Squad.BusinessLogic.Hybrid;
using Fendemex.Mobile.Squad.BusinessLogic.Notification;
using Fendemex.Mobile.Squad.BusinessLogic.Server;
using Fendemex.Mobile.Squad.BusinessLogic.Settings;
using Fendemex.Mobile.Squad.Core;
using Fendemex.Mobile.Squad.Server.Gateway;
using Fendemex.Mobile.Squad.Server.Gateway.Handler;
using Fendemex.Mobile.Squad.Server.Network;
using Fendemex.Mobile.Squad.UI.Common;
using Splat;
using Stubs.Android;
using SQLite;
using Stubs.Server;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Fendemex.Mobile.Squad.Tests
{
    /// <summary>
    /// The app's business logic built the way 003's Bootstrapper.Initialize builds it (locator,
    /// database, managers, state persistence), over the stand-ins: a simulated radio with one
    /// pager, the server stand-in and the Essentials stand-in. Each test gets a new app in a new
    /// personal folder.
    /// </summary>
    internal sealed class TestApp : IDisposable
    {
        App app;

        public TestApp(IDictionary<string, int> preferences = null)
        {
            Folder = Path.Combine(Path.GetTempPath(), "squad-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            Environment.SetEnvironmentVariable("XDG_DOCUMENTS_DIR", Folder);
            DeviceNetwork.Access = NetworkAccess.Internet;

            Server = ServerApp.Start("http://127.0.0.1:0");
            Preferences.Set("BaseUrl", Server.Url + "/gateway");
            foreach (var preference in preferences ?? new Dictionary<string, int>())
            {
                Preferences.Set(preference.Key, preference.Value);
            }

            var databasePath = Path.Combine(Folder, "sqlite.db");
            Locator.SetLocator(new ModernDependencyResolver());

            // The licence check stays in force: the central over the simulated radio is
            // registered before anything asks for one.
            Locator.CurrentMutable.RegisterConstant(new SimulatedCentral(Radio), typeof(ICentral));
            Locator.CurrentMutable.RegisterConstant(Push, typeof(IPushNotificationService));
            Locator.CurrentMutable.RegisterConstant(new ApplicationInfo(), typeof(IApplication));
            Locator.CurrentMutable.RegisterConstant(Dialogs, typeof(IDialogService));
            Locator.CurrentMutable.RegisterLazySingleton(() => new BluetoothManager(), typeof(IBluetoothManager));
            Locator.CurrentMutable.RegisterLazySingleton(() => new PagerManager(), typeof(IPagerManager));
            Locator.CurrentMutable.RegisterLazySingleton(() => new Network(), typeof(INetwork));
            Locator.CurrentMutable.RegisterLazySingleton(() => new FeedbackRepository(Locator.Current.GetService<SQLiteAsyncConnection>()), typeof(IFeedbackRepository));
            Locator.CurrentMutable.RegisterLazySingleton(() => new HybridRepository(Locator.Current.GetService<SQLiteAsyncConnection>()), typeof(IHybridRepository));
            Locator.CurrentMutable.Register(() => new BackgroundTask(), typeof(IBackgroundTask));
            Locator.CurrentMutable.Register(() => new SQLiteAsyncConnection(databasePath), typeof(SQLiteAsyncConnection));
            Locator.CurrentMutable.Register(() => new NavigationService(), typeof(INavigationService));
            Locator.CurrentMutable.Register(() => new SquadSettings(), typeof(ISquadSettings));
            Locator.CurrentMutable.Register(() => new Gateway(new GatewaySettings(() => Locator.Current.GetService<ISquadSettings>().BaseUrl, () => Locator.Current.GetService<ISquadSettings>().PagerSerial), new IErrorHandler[]
                {
                    new RedirectErrorHandler(x => Locator.Current.GetService<ISquadSettings>().BaseUrl = x),
                    new ConnectivityErrorHandler(null)
                }), typeof(IGateway));

            using (var connection = new SQLiteConnection(databasePath))
            {
                connection.CreateTable<FeedbackItemDto>();
                connection.CreateTable<MessageItemDto>();
            }

            Locator.CurrentMutable.RegisterConstant(new PagerRegistrationManager(PagerManager, Push, Network, Gateway, Settings, Locator.Current.GetService<IApplication>()));
            Locator.CurrentMutable.RegisterConstant(new FeedbackManager(PagerManager, Locator.Current.GetService<IFeedbackRepository>(), Gateway, Network, Settings));
            Locator.CurrentMutable.RegisterConstant(new HybridManager(PagerManager, Locator.Current.GetService<IHybridRepository>(), new HybridPushNotificationService(Push, Gateway, Settings), Gateway, Settings));
            Locator.CurrentMutable.RegisterConstant(new ApplicationStatusObserver(Locator.Current.GetService<IBluetoothManager>(), PagerManager, Network), typeof(IApplicationStatus));

            InitializeStatePersistence();
        }

        public string Folder { get; }

        public SimulatedRadio Radio { get; } = new SimulatedRadio();

        public SimulatedPager SimulatedPager => Radio.Pagers[0];

        public ServerHandle Server { get; private set; }

        public PushService Push { get; } = new PushService();

        public DialogRecorder Dialogs { get; } = new DialogRecorder();

        public IPagerManager PagerManager => Locator.Current.GetService<IPagerManager>();

        public ISquadSettings Settings => Locator.Current.GetService<ISquadSettings>();

        public IApplicationStatus Status => Locator.Current.GetService<IApplicationStatus>();

        public IFeedbackRepository FeedbackRepository => Locator.Current.GetService<IFeedbackRepository>();

        public IHybridRepository HybridRepository => Locator.Current.GetService<IHybridRepository>();

        INetwork Network => Locator.Current.GetService<INetwork>();

        IGateway Gateway => Locator.Current.GetService<IGateway>();

        /// <summary>
        /// Selects the simulated pager as Bootstrapper.Start reconnects a saved one, and waits
        /// until it is ready.
        /// </summary>
        public async Task<IPager> ConnectPagerAsync()
        {
            var pager = PagerManager.ConnectToPager(new Uuid(SimulatedPager.Uuid), SimulatedPager.Name);
            await Until(() => pager.IsReady());
            return pager;
        }

        /// <summary>
        /// Shows the app's pages as MainActivity does (Forms.Init, then App) on the phone's main
        /// thread of the Android stand-in; the action runs there.
        /// </summary>
        public void OnUi(Action<App> action)
        {
            if (app == null)
            {
                Phone.StartProcess("<manifest package=\"com.example.squad\" />", new Dictionary<int, KeyValuePair<string, Func<Stream>>>());
                Phone.MainLooper.Invoke(() =>
                {
                    Forms.Init(null, null);
                    Application.Current = app = new App();
                });
            }

            Phone.MainLooper.Invoke(() => action(app));
        }

        /// <summary>
        /// The gateway goes away (server stopped, phone offline) until ReturnNetwork.
        /// </summary>
        public void LoseNetwork()
        {
            DeviceNetwork.Access = NetworkAccess.None;
            Server.Dispose();
        }

        public void ReturnNetwork()
        {
            Server = ServerApp.Start(Server.Url);
            DeviceNetwork.Access = NetworkAccess.Internet;
        }

        public static async Task Until(Func<bool> condition, int timeoutSeconds = 20)
        {
            var end = DateTime.UtcNow.AddSeconds(timeoutSeconds);
            while (!condition())
            {
                Assert.True(DateTime.UtcNow < end, "Condition not reached in time");
                await Task.Delay(50);
            }
        }

        public void Dispose()
        {
            if (app != null)
            {
                Phone.StopProcess();
            }

            PagerManager.DisconnectFromPager();
            Server.Dispose();
            DeviceNetwork.Access = null;
            try
            {
                Directory.Delete(Folder, true);
            }
            catch (IOException)
            {
            }
        }

        /// <summary>
        /// Bootstrapper.InitializeStatePersistence: device events to MessagingCenter, push token,
        /// pager UUID/name, and serial and id once the pager is ready.
        /// </summary>
        void InitializeStatePersistence()
        {
            var settings = Settings;
            Locator.Current.GetService<IBluetoothManager>().StateChanged += (sender, args) => MessagingCenter.Send(sender, "BLUETOOTH_STATE_CHANGED", args);
            Network.ConnectivityChanged += (sender, args) => MessagingCenter.Send(sender, "NETWORK_CONNECTIVITY_CHANGED", args);
            Push.RegistrationChanged += (sender, args) => settings.PushDeviceId = args.Token;
            PagerManager.PagerDiscovered += (sender, args) => MessagingCenter.Send(sender, "PAGER_DISCOVERED", args);
            PagerManager.SelectedPagerChanged += (sender, args) =>
            {
                settings.PagerUUID = args.Pager?.Uuid?.Value;
                settings.PagerName = args.Pager?.Name;
                if (args.Pager != null)
                {
                    args.Pager.ModeChanged += (sender2, args2) => MessagingCenter.Send(sender2, "PAGER_MODE_CHANGED", args2);
                    args.Pager.StateChanged += (sender2, args2) =>
                    {
                        if (args2.NewState == PagerState.Ready)
                        {
                            settings.PagerSerial = args.Pager.Serialnumber;
                            settings.PagerId = args.Pager.PagerId;
                        }

                        MessagingCenter.Send(sender2, "PAGER_STATE_CHANGED", args2);
                    };
                }

                MessagingCenter.Send(sender, "SELECTED_PAGER_CHANGED", args);
            };
        }
    }

    /// <summary>
    /// The phone's push service as the tests drive it: Register hands out a token, Deliver a push
    /// with its data keys.
    /// </summary>
    internal sealed class PushService : IPushNotificationService
    {
        public const string Token = "push-token-1";

        public event EventHandler<RegistrationEventArgs> RegistrationChanged;

        public event EventHandler<ReceivedEventArgs> Received;

        public void Register() => RegistrationChanged?.Invoke(this, new RegistrationEventArgs(true, Token));

        public void Deliver(IDictionary<string, string> data) => Received?.Invoke(this, new ReceivedEventArgs(data));
    }

    /// <summary>
    /// What 003's ApplicationService tells about the app on Android.
    /// </summary>
    internal sealed class ApplicationInfo : IApplication
    {
        public string GetCompany() => "Company";

        public string GetCopyright() => "Copyright";

        public string GetConfiguration() => "Debug";

        public string GetVersion() => "1.0";

        public string GetProductName() => "Squad";

        public string GetRuntimePlatform() => "Android";

        public void CloseApp()
        {
        }
    }

    /// <summary>
    /// 003's BackgroundTaskService: runs the task as it is.
    /// </summary>
    internal sealed class BackgroundTask : IBackgroundTask
    {
        public Task RunAsync(Task task) => task;
    }

    /// <summary>
    /// Keeps the alerts the app raises instead of showing them.
    /// </summary>
    internal sealed class DialogRecorder : IDialogService
    {
        public List<string> Messages { get; } = new List<string>();

        public Task DisplayAlertAsync(string title, string message, string cancel)
        {
            Messages.Add(message);
            return Task.CompletedTask;
        }

        public Task<bool> DisplayAlertAsync(string title, string message, string accept, string cancel)
        {
            Messages.Add(message);
            return Task.FromResult(false);
        }

        public Task<string> DisplayActionSheetAsync(string title, string cancel, string destruction, params string[] options) =>
            Task.FromResult(cancel);
    }
}
