/*
 * Event data pairing a VoipState with an optional caller id, which defaults to null, plus a
 * ToString for logging.
 */
using System;

namespace Fendemex.Mobile.Squad.BusinessLogic.Voip
{
    public class VoipStateEventArgs : EventArgs
    {
        public VoipState State { get; }

        public string CallerId { get; }

        public VoipStateEventArgs(VoipState state, string callerId = null)
        {
            State = state;
            CallerId = callerId;
        }

        public override string ToString()
        {
            return $"State='{State}', CallerId='{CallerId}'";
        }
    }
}
