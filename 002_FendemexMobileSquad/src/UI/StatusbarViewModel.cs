/*
 * Keeps a bindable text and height in step with the application status. It reads the current
 * status from the Splat service locator at construction, then re-applies each status-change
 * message on the main thread. Dispose must be called to remove the messaging subscription.
 */
using System;
using Splat;
using Fendemex.Mobile.Squad.BusinessLogic;
using Fendemex.Mobile.Squad.UI.Common;
using Xamarin.Forms;

namespace Fendemex.Mobile.Squad.UI
{
	internal class StatusbarViewModel : ViewModelBase, IDisposable
	{
		double height;
		string text;
		
		public StatusbarViewModel()
		{
			MessagingCenter.Subscribe<object, ApplicationStatusChangedEventArgs>(this, "APPLICATION_STATUS_CHANGED",
				(_, args) => { Device.BeginInvokeOnMainThread(() => { Refresh(args.Current); }); });

			Refresh(Locator.Current.GetService<IApplicationStatus>().Current);
		}

		public double Height
		{
			get
			{
				return height;
			}
			set
			{
				if (height == value)
				{
					return;
				}

				height = value;

				OnPropertyChanged();
			}
		}

		public string Text
		{
			get
			{
				return text;
			}
			set
			{
				if (string.Equals(text, value, StringComparison.Ordinal))
				{
					return;
				}

				text = value;

				OnPropertyChanged();
			}
		}

		void Refresh(ApplicationStatus applicationStatus)
		{
			Text = applicationStatus.Text;

			// A Ready status collapses the bar to zero height, and any other status shows it at a
			// height of 20.
			Height = applicationStatus.Status == ApplicationStatusFlag.Ready ? 0 : 20;
		}

		public void Dispose()
		{
			MessagingCenter.Unsubscribe<object, ApplicationStatusChangedEventArgs>(this, "APPLICATION_STATUS_CHANGED");
		}
	}
}
