using System;
using Splat;
using Fendemex.Mobile.Squad.BusinessLogic;
using Fendemex.Mobile.Squad.BusinessLogic.Notification;
using Fendemex.Mobile.Squad.BusinessLogic.Settings;
using Fendemex.Mobile.Squad.UI.Common;

namespace Fendemex.Mobile.Squad.UI.Settings
{
	/// <summary>
	/// Notification view model.
	/// </summary>
	internal class NotificationViewModel : ViewModelBase, IDisposable
	{
		ISquadSettings squadSettings;
		ILocalNotificationService localNotificationService;
		IDialogService dialogService;
		IApplication application;


		/// <summary>
		/// Initializes a new instance of the <see cref="NotificationViewModel"/> class.
		/// </summary>
		public NotificationViewModel()
		{
			// Services are resolved from the Splat locator here, so they must be registered before
			// this view model is built; the lines below read squadSettings straight away.
			squadSettings = Locator.Current.GetService<ISquadSettings>();
			localNotificationService = Locator.Current.GetService<ILocalNotificationService>();
			dialogService = Locator.Current.GetService<IDialogService>();
			application = Locator.Current.GetService<IApplication>();

			// Setting the properties here also runs their change handlers, which write each value
			// straight back into the settings store. No one has subscribed to PropertyChanged yet,
			// so nothing is notified.
			NotifyPagerErrorSound = squadSettings.NotifyPagerErrorSound;
			NotifyPagerErrorVibrate = squadSettings.NotifyPagerErrorVibrate;

			NotifyGatewayErrorSound = squadSettings.NotifyGatewayErrorSound;
			NotifyGatewayErrorVibrate = squadSettings.NotifyGatewayErrorVibrate;
		}


		/// <summary>
		/// Gets the open settings tapped command.
		/// </summary>
		/// <value>The open settings tapped command.</value>
		public System.Windows.Input.ICommand OpenSettingsTappedCommand
		{
			get
			{
				// A new command object is returned on every read of this property, so a binding
				// gets whatever instance it read at that moment.
				return new Xamarin.Forms.Command(async () =>
				{
					bool ret = await localNotificationService.OpenSettingsAsync();
					// A false result means the phone's notification settings could not be opened,
					// and the user is told so in a dialog.
					if (!ret)
					{
						await dialogService.DisplayAlertAsync(application.GetProductName(), Locale.Instance.settings_notification_error_open_ios, Locale.Instance.dialog_ok);
					}
				});
			}
		}


		#region Properties

		#region NotifyPagerErrorSound

		/// <summary>
		/// Sets or gets property.
		/// </summary>
		bool notifyPagerErrorSound;
		public bool NotifyPagerErrorSound
		{
			get
			{
				return notifyPagerErrorSound;
			}
			set
			{
				// The early return keeps an unchanged value from being written to the settings or
				// raising PropertyChanged.
				if (notifyPagerErrorSound == value)
					return;

				notifyPagerErrorSound = value;
				// The new choice is saved before listeners are notified, so a handler for the
				// change already sees it stored.
				OnNotifyPagerErrorSoundChanged();
				OnPropertyChanged("NotifyPagerErrorSound");
			}
		}

		/// <summary>
		/// Stores the property in the settings.
		/// </summary>
		protected void OnNotifyPagerErrorSoundChanged()
		{
			squadSettings.NotifyPagerErrorSound = NotifyPagerErrorSound;
		}

		#endregion

		#region NotifyPagerErrorVibrate

		/// <summary>
		/// Sets or gets property.
		/// </summary>
		bool notifyPagerErrorVibrate;
		public bool NotifyPagerErrorVibrate
		{
			get
			{
				return notifyPagerErrorVibrate;
			}
			set
			{
				if (notifyPagerErrorVibrate == value)
					return;

				notifyPagerErrorVibrate = value;
				OnNotifyPagerErrorVibrateChanged();
				OnPropertyChanged("NotifyPagerErrorVibrate");
			}
		}

		/// <summary>
		/// Stores the property in the settings.
		/// </summary>
		protected void OnNotifyPagerErrorVibrateChanged()
		{
			squadSettings.NotifyPagerErrorVibrate = NotifyPagerErrorVibrate;
		}

		#endregion

		#region NotifyGatewayErrorSound

		/// <summary>
		/// Sets or gets property.
		/// </summary>
		bool notifyGatewayErrorSound;
		public bool NotifyGatewayErrorSound
		{
			get
			{
				return notifyGatewayErrorSound;
			}
			set
			{
				if (notifyGatewayErrorSound == value)
					return;

				notifyGatewayErrorSound = value;
				OnNotifyGatewayErrorSoundChanged();
				OnPropertyChanged("NotifyGatewayErrorSound");
			}
		}

		/// <summary>
		/// Stores the property in the settings.
		/// </summary>
		protected void OnNotifyGatewayErrorSoundChanged()
		{
			squadSettings.NotifyGatewayErrorSound = NotifyGatewayErrorSound;
		}

		#endregion

		#region NotifyGatewayErrorVibrate

		/// <summary>
		/// Sets or gets property.
		/// </summary>
		bool notifyGatewayErrorVibrate;
		public bool NotifyGatewayErrorVibrate
		{
			get
			{
				return notifyGatewayErrorVibrate;
			}
			set
			{
				if (notifyGatewayErrorVibrate == value)
					return;

				notifyGatewayErrorVibrate = value;
				OnNotifyGatewayErrorVibrateChanged();
				OnPropertyChanged("NotifyGatewayErrorVibrate");
			}
		}

		/// <summary>
		/// Stores the property in the settings.
		/// </summary>
		protected void OnNotifyGatewayErrorVibrateChanged()
		{
			squadSettings.NotifyGatewayErrorVibrate = NotifyGatewayErrorVibrate;
		}

		#endregion 

		#endregion Properties


		/// <summary>
		/// Releases the references to the services.
		/// </summary>
		public void Dispose()
		{
			// After disposal the commands and setters will fail on these null references, so the
			// view model must not be used again.
			squadSettings = null;
			localNotificationService = null;
			dialogService = null;
			application = null;
		}
	}
}
