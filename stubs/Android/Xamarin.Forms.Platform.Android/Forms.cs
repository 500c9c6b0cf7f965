// Stand-in for Xamarin.Forms.Platform.Android: Forms.Init gives the served Xamarin.Forms its
// platform services on the phone's main thread; FormsAppCompatActivity runs the Forms
// application as the Android platform does (main page shown, start/sleep/resume, alerts and
// action sheets to the phone's screen); ColorExtensions convert colours.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.OS;
using Stubs.Android;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;

namespace Xamarin.Forms
{
    public static class Forms
    {
        private static readonly object dialogs = new object();

        public static bool IsInitialized { get; private set; }

        public static void Init(Activity activity, Bundle bundle)
        {
            Device.PlatformServices = new AndroidPlatformServices(Phone.MainLooper);
            // The idiom is fixed at Phone in this stub, whereas Xamarin.Forms on Android picks it
            // from the device and gives Tablet on a wide enough screen.
            Device.SetIdiom(TargetIdiom.Phone);
            DependencyService.Register<ISystemResourcesProvider, SystemResourcesProvider>();

            MessagingCenter.Unsubscribe<Page, AlertArguments>(dialogs, Page.AlertSignalName);
            MessagingCenter.Unsubscribe<Page, ActionSheetArguments>(dialogs, Page.ActionSheetSignalName);
            MessagingCenter.Subscribe<Page, AlertArguments>(dialogs, Page.AlertSignalName, (page, alert) => Phone.ShowAlert(alert));
            MessagingCenter.Subscribe<Page, ActionSheetArguments>(dialogs, Page.ActionSheetSignalName, (page, sheet) => Phone.ShowActionSheet(sheet));
            IsInitialized = true;
        }

        private sealed class SystemResourcesProvider : ISystemResourcesProvider
        {
            /// <summary>
            /// Gives an empty dictionary in this stub, unlike the Android platform, whose provider
            /// fills it with the Device.Styles entries such as TitleStyle and BodyStyle.
            /// </summary>
            public IResourceDictionary GetSystemResources() => new ResourceDictionary();
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : Activity
    {
        private Application application;
        private bool started;
        private bool paused;

        public static int TabLayoutResource { get; set; }

        public static int ToolbarResource { get; set; }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            // Inflates the tab and toolbar layouts, which must be in the package's resources.
            foreach (var layout in new[] { TabLayoutResource, ToolbarResource }.Where(id => id != 0))
            {
                Resources.OpenRawResource(layout).Dispose();
            }

            base.OnCreate(savedInstanceState);
        }

        /// <summary>
        /// Shows the application's main page: every page that enters it counts as rendered, so
        /// its alerts reach the screen and it receives Appearing when shown.
        /// </summary>
        protected void LoadApplication(Application application)
        {
            this.application = application ?? throw new ArgumentNullException(nameof(application));
            Application.SetCurrentApplication(application);
            application.DescendantAdded += (sender, args) => Render(args.Element);
            application.PropertyChanged += (sender, args) =>
            {
                if (args.PropertyName == nameof(Application.MainPage))
                {
                    Show(application.MainPage);
                }
            };
            Show(application.MainPage);
        }

        protected override void OnStart()
        {
            base.OnStart();
            if (application != null && !started)
            {
                started = true;
                application.SendStart();
            }
        }

        protected override void OnResume()
        {
            base.OnResume();
            if (application != null && paused)
            {
                paused = false;
                application.SendResume();
            }
        }

        protected override void OnPause()
        {
            if (application != null)
            {
                paused = true;
                application.SendSleep();
            }

            base.OnPause();
        }

        private static void Show(Page page)
        {
            if (page == null)
            {
                return;
            }

            Render(page);
            Phone.Print("Screen", $"{page.GetType().Name} '{page.Title}'");
            page.SendAppearing();
        }

        private static void Render(Element element)
        {
            foreach (var visual in new[] { element }.Concat(element.Descendants()).OfType<VisualElement>())
            {
                visual.IsPlatformEnabled = true;
            }
        }
    }

    public static class ColorExtensions
    {
        public static global::Android.Graphics.Color ToAndroid(this Color color)
        {
            int Part(double value) => (int)Math.Round(value * 255);
            return new global::Android.Graphics.Color((Part(color.A) << 24) | (Part(color.R) << 16) | (Part(color.G) << 8) | Part(color.B));
        }

        public static Color ToColor(this global::Android.Graphics.Color color)
        {
            return Color.FromRgba(color.R, color.G, color.B, color.A);
        }
    }

    /// <summary>Device services for the served Xamarin.Forms, run on the phone's main thread.</summary>
    internal sealed class AndroidPlatformServices : IPlatformServices
    {
        private static readonly HttpClient http = new HttpClient();
        private readonly Looper looper;

        public AndroidPlatformServices(Looper looper)
        {
            this.looper = looper;
        }

        public bool IsInvokeRequired => !looper.IsCurrentThread;

        public string RuntimePlatform => Device.Android;

        /// <summary>
        /// Fixed at Light in this stub, while Xamarin.Forms on Android follows the system's
        /// night-mode setting.
        /// </summary>
        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public void BeginInvokeOnMainThread(Action action) => looper.Post(action);

        public Ticker CreateTicker() => new AndroidTicker(looper);

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

        public string GetHash(string input) => GetMD5Hash(input);

        public string GetMD5Hash(string input)
        {
            using (var md5 = MD5.Create())
            {
                return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(input)).Select(b => b.ToString("x2")));
            }
        }

        /// <summary>Android's text sizes in scaled pixels.</summary>
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro: return 10;
                case NamedSize.Small: return 14;
                case NamedSize.Medium: return 17;
                case NamedSize.Large: return 22;
                case NamedSize.Body: return 16;
                case NamedSize.Caption: return 12;
                case NamedSize.Header: return 96;
                case NamedSize.Title: return 24;
                case NamedSize.Subtitle: return 16;
                default: return 14;
            }
        }

        public Color GetNamedColor(string name) => Color.Default;

        public async Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
        {
            var response = await http.GetAsync(uri, cancellationToken).ConfigureAwait(false);
            return response.IsSuccessStatusCode ? await response.Content.ReadAsStreamAsync().ConfigureAwait(false) : null;
        }

        /// <summary>
        /// Throws in this stub, while the Android platform returns the application's isolated
        /// storage.
        /// </summary>
        public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException("Isolated storage is not used by the app");

        /// <summary>Opens the URI in the app that views it, as Device.OpenUri does on Android.</summary>
        public void OpenUriAction(Uri uri)
        {
            Phone.StartActivity(global::Android.App.Application.Context, new global::Android.Content.Intent("android.intent.action.VIEW", global::Android.Net.Uri.Parse(uri.ToString())).SetFlags(global::Android.Content.ActivityFlags.NewTask));
        }

        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Timer timer = null;
            timer = new Timer(_ => looper.Post(() =>
            {
                if (!callback())
                {
                    timer.Dispose();
                }
            }), null, interval, interval);
        }

        public void QuitApplication()
        {
            foreach (var activity in Phone.Activities)
            {
                activity.Finish();
            }
        }

        /// <summary>Nothing is drawn on the stand-in's screen, so views measure as empty.</summary>
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest(new Size(0, 0));

        private sealed class AndroidTicker : Ticker
        {
            private readonly Looper looper;
            private Timer timer;

            public AndroidTicker(Looper looper)
            {
                this.looper = looper;
            }

            protected override void EnableTimer()
            {
                timer = new Timer(_ => looper.Post(() => SendSignals()), null, 16, 16);
            }

            protected override void DisableTimer()
            {
                timer?.Dispose();
                timer = null;
            }
        }
    }
}
