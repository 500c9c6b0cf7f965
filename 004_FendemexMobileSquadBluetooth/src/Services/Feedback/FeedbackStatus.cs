/*
 * The explicit values fix each member's number, whatever the order of the members.
 */
namespace Fendemex.Mobile.Squad.Bluetooth.Services.Feedback
{
	public enum FeedbackStatus
	{
		Queued = 0,

		SentSuccessfully = 1,

		InvalidData = 176,

		ConnectionError = 177
	}
}
