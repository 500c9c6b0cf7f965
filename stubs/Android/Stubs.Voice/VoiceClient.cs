// Stand-in for the voice-call SDK the phone-side VoIP service wraps: a client registered with an
// access token receives incoming calls, which can be accepted, rejected or hung up; the host
// rings it.
using System;
using Stubs.Android;

namespace Stubs.Voice
{
    public enum CallState
    {
        Ringing,
        Connecting,
        Connected,
        Disconnected,
    }

    public sealed class VoiceCall
    {
        internal VoiceCall(string from)
        {
            From = from;
        }

        public event EventHandler StateChanged;

        public string From { get; }

        public CallState State { get; private set; }

        public void Accept()
        {
            if (State == CallState.Ringing)
            {
                Set(CallState.Connecting);
                Set(CallState.Connected);
            }
        }

        public void Reject() => Disconnect();

        /// <summary>Ends the call from either side.</summary>
        public void Disconnect()
        {
            if (State != CallState.Disconnected)
            {
                Set(CallState.Disconnected);
            }
        }

        private void Set(CallState state)
        {
            State = state;
            Phone.Print("Voice", $"call from {From}: {state}");
            StateChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    public static class VoiceClient
    {
        private static string accessToken;

        /// <summary>Raised when a call rings this client.</summary>
        public static event EventHandler<VoiceCall> CallInvite;

        public static bool IsRegistered => accessToken != null;

        /// <summary>Registers the client for incoming calls with the backend's access token; an empty token is refused.</summary>
        public static bool Register(string token)
        {
            accessToken = string.IsNullOrEmpty(token) ? null : token;
            Phone.Print("Voice", IsRegistered ? "registered for incoming calls" : "registration refused: no access token");
            return IsRegistered;
        }

        /// <summary>The host's side: a caller rings the client; null when no client is registered to take it.</summary>
        public static VoiceCall Ring(string from)
        {
            if (!IsRegistered)
            {
                return null;
            }

            var call = new VoiceCall(from);
            Phone.Print("Voice", $"call from {from}: {call.State}");
            CallInvite?.Invoke(null, call);
            return call;
        }

        /// <summary>A new process starts unregistered and without listeners.</summary>
        internal static void Reset()
        {
            accessToken = null;
            CallInvite = null;
        }
    }
}
