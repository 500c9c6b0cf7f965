/*
 * Classifies VoipState values: Pending, Connecting and Connected count as busy, and only Connected
 * counts as an active call, so every active call is also busy.
 */
namespace Fendemex.Mobile.Squad.BusinessLogic.Voip
{
    public static class VoipStateExtensions
    {
        public static bool IsBusy(this VoipState state)
        {
            switch (state)
            {
                case VoipState.Pending:
                case VoipState.Connecting:
                case VoipState.Connected:
                    return true;
            }

            return false;
        }

        public static bool IsCallActive(this VoipState state)
        {
            return state == VoipState.Connected;
        }
    }
}
