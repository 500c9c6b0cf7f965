using System;
using System.Collections.Generic;
using Fendemex.Log.Slf4Net;
using Fendemex.Mobile.Squad.BusinessLogic.Notification;
using Fendemex.Mobile.Squad.Core.Extensions;
using Stubs.Push;

namespace Fendemex.Mobile.Squad.Android.Services
{
    /// <summary>
    /// Push messages for this installation through the push transport: Register reports the
    /// installation's token, and every data message arrives as Received.
    /// </summary>
    public class PushNotificationService : IPushNotificationService
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(PushNotificationService));

        public event EventHandler<RegistrationEventArgs> RegistrationChanged;

        public event EventHandler<ReceivedEventArgs> Received;

        public PushNotificationService()
        {
            PushTransport.MessageReceived += OnMessageReceived;
        }

        /// <summary>
        /// Returns at once; the token is reported through RegistrationChanged when the transport
        /// gives it, or as not registered when it fails.
        /// </summary>
        public async void Register()
        {
            try
            {
                var token = await PushTransport.GetTokenAsync().ConfigureAwait(false);
                log.DebugFormat("Register; token='{0}'", token);
                RegistrationChanged?.Invoke(this, new RegistrationEventArgs(true, token));
            }
            catch (Exception e)
            {
                log.WarnFormat("Register failed; error='{0}'", e.GetFullMessage());
                RegistrationChanged?.Invoke(this, new RegistrationEventArgs(false, null));
            }
        }

        private void OnMessageReceived(object sender, IDictionary<string, string> data)
        {
            var args = new ReceivedEventArgs(data);
            log.DebugFormat("OnMessageReceived; args='{0}'", args);
            Received?.Invoke(this, args);
        }
    }
}
