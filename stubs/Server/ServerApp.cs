// Stand-in for the backend that 006's Gateway calls: the seven gateway endpoints answered from
// in-memory state, plus two test endpoints (POST test/HybridAlerts hands in a pending hybrid alert,
// POST test/Redirect sets or clears the organisation URL change redirect).
// Start: dotnet run --project stubs/Server -- --urls http://127.0.0.1:5080 (without --urls it
// takes a free loopback port); the app's BaseUrl is then http://127.0.0.1:5080/gateway.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace Stubs.Server
{
    public static class ServerApp
    {
        public static void Main(string[] args)
        {
            var builder = WebApplication.CreateBuilder(args);
            if (string.IsNullOrEmpty(builder.Configuration["urls"]))
            {
                builder.WebHost.UseUrls("http://127.0.0.1:0");
            }

            builder.Logging.AddFilter("Microsoft.AspNetCore", LogLevel.Warning);

            Build(builder, new ServerState()).Run();
        }

        /// <summary>
        /// Starts the server in-process on <paramref name="url"/> (port 0 takes a free port; the
        /// handle's Url tells which) and returns once it listens.
        /// </summary>
        public static ServerHandle Start(string url)
        {
            var builder = WebApplication.CreateBuilder();
            builder.WebHost.UseUrls(url);
            builder.Logging.ClearProviders();
            var state = new ServerState();
            var app = Build(builder, state);
            app.StartAsync().GetAwaiter().GetResult();
            return new ServerHandle(app, state, app.Urls.First());
        }

        private static WebApplication Build(WebApplicationBuilder builder, ServerState state)
        {
            builder.Services.ConfigureHttpJsonOptions(options => options.SerializerOptions.PropertyNamingPolicy = null);
            var app = builder.Build();

            // The base URL may carry any prefix (".../gateway", ".../org/gateway/"): it moves to
            // PathBase, and the last two segments are the endpoint.
            app.Use((context, next) =>
            {
                var segments = context.Request.Path.Value.Trim('/').Split('/');
                if (segments.Length > 2)
                {
                    context.Request.PathBase = context.Request.PathBase.Add("/" + string.Join("/", segments[..^2]));
                    context.Request.Path = "/" + string.Join("/", segments[^2..]);
                }

                return next(context);
            });
            app.Use((context, next) =>
            {
                var location = state.RedirectTo;
                if (location == null || context.Request.Path.StartsWithSegments("/test", StringComparison.OrdinalIgnoreCase))
                {
                    return next(context);
                }

                context.Response.StatusCode = StatusCodes.Status302Found;
                context.Response.Headers.Location = location.EndsWith("/") ? location : location + "/";
                context.Response.Headers["S-Caused-By"] = "OrganizationUrlChange";
                return Task.CompletedTask;
            });
            app.UseRouting();

            app.MapGet("Log/Ping", () => Results.Json("ping ok"));
            app.MapPost("Mobile/Register", (Registration r) =>
            {
                if (string.IsNullOrEmpty(r.SerialNumber) || string.IsNullOrEmpty(r.DeviceId))
                {
                    return Error(ApiErrorCodes.General_UnknownError, "SerialNumber and DeviceId are required");
                }

                state.Registrations[(r.SerialNumber, r.DeviceId)] = r;
                return Success();
            });
            app.MapPost("Mobile/Unregister", (Unregistration r) =>
                state.Registrations.TryRemove((r.SerialNumber, r.DeviceId), out _)
                    ? Success()
                    : Error(ApiErrorCodes.Security_UserNotFound, "No registration for this serial number and device"));
            app.MapPost("pager/UpdatePagerRequestState", (RequestStateUpdate r) =>
            {
                if (r.State == 0)
                {
                    return Error(ApiErrorCodes.General_UnknownError, "State is required");
                }

                state.RequestStates[r.RequestId] = r.State;
                return Success();
            });
            app.MapPost("pager/feedback", (Feedback f) =>
            {
                if (string.IsNullOrEmpty(f.PagerSerialNumber))
                {
                    return Error(ApiErrorCodes.Security_UserNotFound, "PagerSerialNumber is required");
                }

                state.Feedback.Enqueue(f);
                return Success();
            });
            app.MapGet("pager/LoadPendingHybridAlerts", (HttpRequest request) =>
            {
                string userKey = request.Query["UserKey"];
                string fromText = request.Query["FromDate"];
                var from = DateTime.MinValue;
                if (!string.IsNullOrEmpty(fromText) && !TryParseDate(fromText, out from))
                {
                    return Results.BadRequest("FromDate not understood");
                }

                var excluded = new HashSet<long>(request.Query["ExcludeRequests"].Select(x => long.Parse(x, CultureInfo.InvariantCulture)));
                var alerts = state.PendingAlerts
                    .Where(a => a.UserKey == userKey && !excluded.Contains(a.Id) && ToUtc(a.SentTime) > from)
                    .OrderBy(a => ToUtc(a.SentTime))
                    .Select(a => new { a.AddressId, a.Message, a.Id, SentTime = ToUtc(a.SentTime) });
                return Results.Json(int.TryParse(request.Query["Total"], out int total) ? alerts.Take(total) : alerts);
            });
            app.MapPost("Voip/GetToken", (VoipTokenRequest r) =>
                Results.Json(string.IsNullOrEmpty(r.SerialNumber) ? null : $"voip-{r.SerialNumber}-{Guid.NewGuid():N}"));

            app.MapPost("test/HybridAlerts", (PendingAlert a) =>
            {
                state.PendingAlerts.Enqueue(a);
                return Success();
            });
            app.MapPost("test/Redirect", (RedirectSetting r) =>
            {
                state.RedirectTo = r.Location;
                return Success();
            });
            return app;
        }

        private static ApiResult Success() => new ApiResult(true, null, ApiErrorCodes.None);

        private static ApiResult Error(ApiErrorCodes code, string message) => new ApiResult(false, message, code);

        private static DateTime ToUtc(DateTime time) =>
            time.Kind == DateTimeKind.Local ? time.ToUniversalTime() : DateTime.SpecifyKind(time, DateTimeKind.Utc);

        /// <summary>
        /// FromDate is the client's DateTime.ToString() in its current culture, without a time zone
        /// (the client sends UTC). A dotted date is day first (de-DE); otherwise the server's
        /// current culture, then the invariant one.
        /// </summary>
        private static bool TryParseDate(string text, out DateTime date)
        {
            const DateTimeStyles styles = DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal;
            return DateTime.TryParseExact(text, new[] { "d.M.yyyy H:mm:ss", "d.M.yyyy H:mm" }, CultureInfo.InvariantCulture, styles, out date)
                || DateTime.TryParse(text, CultureInfo.CurrentCulture, styles, out date)
                || DateTime.TryParse(text, CultureInfo.InvariantCulture, styles, out date);
        }
    }

    /// <summary>
    /// A running in-process server: its State, and Url, the address it listens on (e.g.
    /// http://127.0.0.1:54321, without the gateway path). Disposing stops it.
    /// </summary>
    public sealed class ServerHandle : IAsyncDisposable, IDisposable
    {
        private readonly WebApplication app;

        public ServerState State { get; }

        public string Url { get; }

        internal ServerHandle(WebApplication app, ServerState state, string url)
        {
            this.app = app;
            this.State = state;
            this.Url = url;
        }

        public async ValueTask DisposeAsync()
        {
            await this.app.StopAsync().ConfigureAwait(false);
            await this.app.DisposeAsync().ConfigureAwait(false);
        }

        public void Dispose() => this.DisposeAsync().AsTask().GetAwaiter().GetResult();
    }
}
