/*
 * Declares the enums and service contracts shared by the business logic and the UI, leaving
 * platform work such as app info, email, push, VoIP, location, navigation and bitmap handling to
 * implementers. The feedback and hybrid repositories share one shape: add or update a DTO, query
 * by one or more status values, list everything, and clean up by a cutoff date with an optional
 * forward timeout. The enums carry no behaviour themselves, but their numeric values matter
 * wherever they are stored, compared or combined.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Fendemex.Mobile.Squad.Bluetooth.Services.Location;
using Xamarin.Forms;
namespace Fendemex.Mobile.Squad.BusinessLogic
{
    /// <summary>
    /// Every value above zero except GatewayNotReachable includes bit 1. For example, BluetoothOff
    /// (3 = 1|2) also tests true for HasFlag(PagerNotReachable), and combining BluetoothOff with
    /// BluetoothNotPermitted yields 7. GatewayNotReachable (1024) shares no bits with the others.
    /// </summary>
    [Flags]
    public enum ApplicationStatusFlag
    {
        /// <summary>
        /// Because Ready is zero, HasFlag(Ready) returns true for any value, so readiness has to be
        /// checked by comparing the whole value with Ready.
        /// </summary>
        Ready = 0,
        PagerNotReachable = 1,
        BluetoothOff = 3,
        BluetoothNotPermitted = 5,
        BluetoothNotSupported = 9,
        PagerInactive = 17,
        PagerNotSelected = 33,
        GatewayNotReachable = 1024
    }
    public interface IApplication
    {
        string GetCompany();

        string GetCopyright();

        string GetConfiguration();

        string GetVersion();

        string GetProductName();

        string GetRuntimePlatform();

        void CloseApp();
    }
    public interface IApplicationStatus
    {
        ApplicationStatus Current { get; }
    }
    public interface IEmailService
    {
        bool CanSendEmail { get; }

        void SendEmail(EmailMessage email);
    }
}
namespace Fendemex.Mobile.Squad.BusinessLogic.Customization.Permissions
{
    /// <summary>
    /// Byte-backed flags: Read | Write gives 3 for full access, and None means no access.
    /// </summary>
    [Flags]
    public enum AccessType : byte
    {
        None = 0,
        Read = 1,
        Write = 2
    }
    public enum Category
    {
        Startup,
        Display,
        Operation,
        MelodyAssignment,
        MelodyDefinition
    }
}
namespace Fendemex.Mobile.Squad.BusinessLogic.Feedback
{
    public enum FeedbackStatus
    {
        None,
        Queued,
        Delivered,
        Timeout
    }
    public interface IFeedbackRepository
    {
        Task<bool> AddAsync(FeedbackItemDto feedbackItem);
        Task<bool> UpdateAsync(FeedbackItemDto feedbackItem);

        /// <summary>
        /// Takes a params array so callers can ask for several states in one call, e.g.
        /// GetAsync(FeedbackStatus.Queued, FeedbackStatus.Timeout).
        /// </summary>
        Task<IEnumerable<FeedbackItemDto>> GetAsync(params FeedbackStatus[] status);

        Task<IEnumerable<FeedbackItemDto>> GetAllAsync();

        Task<int> CleanupAsync(DateTime cleanupDate, TimeSpan? forwardTimeout = null);
    }
}
namespace Fendemex.Mobile.Squad.BusinessLogic.Hybrid
{
    public interface IHybridRepository
    {
        Task<bool> AddAsync(MessageItemDto messageItem);
        Task<bool> UpdateAsync(MessageItemDto messageItem);

        Task<IEnumerable<MessageItemDto>> GetAsync(params MessageStatus[] status);

        Task<IEnumerable<MessageItemDto>> GetAllAsync();

        Task<int> CleanupAsync(DateTime cleanupDate, TimeSpan? forwardTimeout = null);
    }
    /// <summary>
    /// Values 0 to 3 line up with FeedbackStatus member for member, and Error adds 4, so the
    /// numbering of the shared members must stay aligned if either enum changes.
    /// </summary>
    public enum MessageStatus
    {
        None,
        Queued,
        Delivered,
        Timeout,
        /// <summary>
        /// The last send to the pager failed; the message is tried again until it expires.
        /// </summary>
        Error
    }
}
namespace Fendemex.Mobile.Squad.BusinessLogic.Location
{
    public interface ILocationService
    {
        Task<LocationItem> RequestLocation();
    }
}
namespace Fendemex.Mobile.Squad.BusinessLogic.Notification
{
    public interface ILocalNotificationService
    {
        bool SettingsSupported { get; }

        Task<bool> OpenSettingsAsync();
    }
    public interface IPushNotificationService
    {
        event EventHandler<RegistrationEventArgs> RegistrationChanged;

        event EventHandler<ReceivedEventArgs> Received;

        void Register();
    }
    public static class NotificationType
    {
        /// <summary>
        /// Declared const rather than static readonly, so the values are compiled into calling code
        /// and can serve as switch case labels.
        /// </summary>
        public const string HybridAlertEvent = "HyAl";

        public const string VoipCallEvent = "VoIP";
    }
}
namespace Fendemex.Mobile.Squad.BusinessLogic.Settings
{
    public interface ISquadSettings
    {
        string BaseUrl { get; set; }

        string PushDeviceId { get; set; }

        string PagerSerial { get; set; }

        string PagerId { get; set; }

        string PagerUUID { get; set; }

        string PagerName { get; set; }

        bool NotifyPagerErrorSound { get; set; }

        bool NotifyPagerErrorVibrate { get; set; }

        bool NotifyGatewayErrorSound { get; set; }

        bool NotifyGatewayErrorVibrate { get; set; }

        /// <summary>
        /// The hybrid and feedback settings come in parallel groups of forward timeout, retry delay
        /// and keep period. By name, the first two are in seconds and the last is in days.
        /// </summary>
        int HybridForwardTimeoutInSeconds { get; set; }

        int HybridRetryDelayInSeconds { get; set; }

        int HybridRepositoryKeepForDays { get; set; }

        int FeedbackForwardTimeoutInSeconds { get; set; }

        int FeedbackRetryDelayInSeconds { get; set; }

        int FeedbackRepositoryKeepForDays { get; set; }

        bool DisableAutostart { get; set; }
    }
}
namespace Fendemex.Mobile.Squad.BusinessLogic.Voip
{
    public interface IVoipService
    {
        event EventHandler<VoipStateEventArgs> StateChanged;

        VoipState State { get; }

        string CallerId { get; }

        Task<bool> InitializeAsync(string token);

        void AcceptCall();

        void RejectCall();

        void HangUpCall();
    }
    /// <summary>
    /// States are ordered from Offline (0) to Connected (4). Inserting or reordering members
    /// changes the stored numeric values and any ordered comparison on them.
    /// </summary>
    public enum VoipState
    {
        Offline,
        Ready,
        Pending,
        Connecting,
        Connected
    }
}
namespace Fendemex.Mobile.Squad.UI.Common
{
    /// <summary>
    /// Extends IDisposable, so whoever creates an instance owns it and must dispose it when done
    /// with the bitmap.
    /// </summary>
    public interface IBitmapManipulator : IDisposable
    {
        int Width { get; }

        int Height { get; }

        void CreateNewBitmap(int width, int height);

        void SetPixel(int x, int y, Color color);

        Color GetPixel(int x, int y);

        Stream ToPngStream();
    }
    public interface IDialogService
    {
        Task DisplayAlertAsync(string title, string message, string cancel);

        Task<bool> DisplayAlertAsync(string title, string message, string accept, string cancel);

        Task<string> DisplayActionSheetAsync(string title, string cancel, string destruction, params string[] options);
    }
    public interface INavigationService
    {
        /// <summary>
        /// Every navigation method defaults animated to false, so calls made through this interface
        /// run without animation unless a caller passes true.
        /// </summary>
        Task PushAsync(Page page, bool animated = false);

        Task PopAsync(bool animated = false);

        Task PushModalAsync(Page page, bool animated = false);

        Task PopModalAsync(bool animated = false);

        /// <summary>
        /// The Page constraint lets a caller select a tab by its page type alone, without holding a
        /// page instance.
        /// </summary>
        void SetCurrentTab<TTab>() where TTab : Page;
    }
}
