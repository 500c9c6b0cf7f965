/*
 * Contract for a pager's feedback service: an event for incoming feedback and an asynchronous send
 * of a FeedbackStatus, along with the IService flags.
 */
using System;
using System.Threading.Tasks;

namespace Fendemex.Mobile.Squad.Bluetooth.Services.Feedback
{
	public interface IFeedbackService : IService
	{
		#region - Public Events -

		event EventHandler<FeedbackEventArgs> FeedbackReceived;

        #endregion

        #region - Public Methods -

        Task SendStatusAsync(FeedbackStatus status);

        #endregion
    }
}
