/*
 * Reports a push registration change, whether the device is registered and its token, which
 * PagerRegistrationManager sends to the server.
 */
namespace Fendemex.Mobile.Squad.BusinessLogic.Notification
{
    using System;

    public class RegistrationEventArgs : EventArgs
    {
        public bool IsRegistered { get; }

        public string Token { get; }

        public RegistrationEventArgs(bool isRegistered, string token)
        {
            this.IsRegistered = isRegistered;
            this.Token = token;
        }
    }
}
