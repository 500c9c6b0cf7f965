using System;
using System.Threading.Tasks;
using Fendemex.Log.Slf4Net;
using Fendemex.Mobile.Squad.BusinessLogic.Voip;
using Stubs.Voice;

namespace Fendemex.Mobile.Squad.Android.Services
{
    /// <summary>
    /// Incoming calls through the voice client: ready once registered with the gateway's token,
    /// pending while a call rings, then connecting and connected when accepted; a call that ends
    /// brings it back to ready.
    /// </summary>
    public class VoipService : IVoipService
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(VoipService));

        private VoiceCall call;

        public VoipService()
        {
            // Invites arrive through the client's static event, so every instance of this service
            // reacts to every invite.
            VoiceClient.CallInvite += OnCallInvite;
        }

        public event EventHandler<VoipStateEventArgs> StateChanged;

        public VoipState State { get; private set; }

        public string CallerId { get; private set; }

        public Task<bool> InitializeAsync(string token)
        {
            var registered = VoiceClient.Register(token);
            log.DebugFormat("InitializeAsync; registered='{0}'", registered);
            // While a call exists, re-registering leaves the state alone, so a pending or
            // connected call is not reported as Ready or Offline.
            if (call == null)
            {
                SetState(registered ? VoipState.Ready : VoipState.Offline, null);
            }

            return Task.FromResult(registered);
        }

        public void AcceptCall()
        {
            // Accept, reject and hang up do nothing when no call is pending or active.
            call?.Accept();
        }

        public void RejectCall()
        {
            call?.Reject();
        }

        public void HangUpCall()
        {
            call?.Disconnect();
        }

        private void OnCallInvite(object sender, VoiceCall invite)
        {
            // A second call while one is going on is turned away.
            if (call != null)
            {
                invite.Reject();
                return;
            }

            // The call is stored before StateChanged fires, so a handler that accepts at once
            // reaches it.
            call = invite;
            invite.StateChanged += OnCallStateChanged;
            SetState(VoipState.Pending, invite.From);
        }

        private void OnCallStateChanged(object sender, EventArgs args)
        {
            var changed = (VoiceCall)sender;
            switch (changed.State)
            {
                case CallState.Connecting:
                    SetState(VoipState.Connecting, changed.From);
                    break;

                case CallState.Connected:
                    SetState(VoipState.Connected, changed.From);
                    break;

                case CallState.Disconnected:
                    // The handler is removed and the call cleared before the state is raised, so a
                    // listener reacting to Ready sees no call and the next invite is taken.
                    changed.StateChanged -= OnCallStateChanged;
                    call = null;
                    SetState(VoiceClient.IsRegistered ? VoipState.Ready : VoipState.Offline, null);
                    break;
            }
        }

        /// <summary>
        /// Both properties are set before the event fires; CallerId is null whenever no call is in
        /// progress.
        /// </summary>
        private void SetState(VoipState state, string callerId)
        {
            State = state;
            CallerId = callerId;
            log.DebugFormat("StateChanged; state='{0}', callerId='{1}'", state, callerId);
            StateChanged?.Invoke(this, new VoipStateEventArgs(state, callerId));
        }
    }
}
