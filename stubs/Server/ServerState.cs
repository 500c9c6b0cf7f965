// Stand-in for the backend that 006's Gateway calls: what the server keeps in memory, and the
// request and response bodies as the client sends and reads them (PascalCase, enums as ints).
using System;
using System.Collections.Concurrent;

namespace Stubs.Server
{
    /// <summary>
    /// The numbers of 006's ApiErrorCodes that this server answers with.
    /// </summary>
    internal enum ApiErrorCodes
    {
        None = 0,
        General_UnknownError = 1,
        Security_UserNotFound = 5,
    }

    internal record ApiResult(bool IsSucceeded, string Message, ApiErrorCodes ErrorCode);

    /// <summary>
    /// Body of Mobile/Register; DeviceId is the phone's push token, Platform the MobilePlatform number.
    /// </summary>
    public record Registration(string SerialNumber, string PagerId, string DeviceId, int Platform, string AppVersion, bool UseVoipPush);

    public record Unregistration(string SerialNumber, string DeviceId);

    /// <summary>
    /// Body of pager/feedback.
    /// </summary>
    public record Feedback(string Payload, int Port, string Hostname, string PagerSerialNumber);

    /// <summary>
    /// Body of pager/UpdatePagerRequestState; State is the PagerRequestStates number.
    /// </summary>
    public record RequestStateUpdate(int State, long RequestId);

    public record VoipTokenRequest(string SerialNumber, bool SupportIncomingCalls, bool SupportOutgoingCalls);

    /// <summary>
    /// A hybrid alert handed to the server for the pager whose serial is UserKey.
    /// </summary>
    public record PendingAlert(string UserKey, string AddressId, string Message, long Id, DateTime SentTime);

    public record RedirectSetting(string Location);

    public sealed class ServerState
    {
        private volatile string redirectTo;

        /// <summary>
        /// Keyed by serial number and device id; a repeated registration replaces the earlier one.
        /// </summary>
        public ConcurrentDictionary<(string SerialNumber, string DeviceId), Registration> Registrations { get; } = new();

        public ConcurrentQueue<Feedback> Feedback { get; } = new();

        /// <summary>
        /// The last state reported for each request id.
        /// </summary>
        public ConcurrentDictionary<long, int> RequestStates { get; } = new();

        /// <summary>
        /// Served by pager/LoadPendingHybridAlerts. A SentTime without a time zone counts as UTC,
        /// as the client's FromDate does.
        /// </summary>
        public ConcurrentQueue<PendingAlert> PendingAlerts { get; } = new();

        /// <summary>
        /// While set, every gateway endpoint answers 302 with S-Caused-By: OrganizationUrlChange
        /// and this Location (a "/" is added if missing). Null answers normally.
        /// </summary>
        public string RedirectTo
        {
            get => this.redirectTo;
            set => this.redirectTo = value;
        }
    }
}
