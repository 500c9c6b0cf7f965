/*
 * Wraps one pager as a bindable list row. It mirrors the pager's active flag from ModeChanged
 * events and derives a status color from that flag and the row's selection. It also exposes
 * connect and disconnect commands, and selects a row through the owner's callback. Dispose
 * detaches the event handler.
 */
using System;
using System.Windows.Input;
using Fendemex.Mobile.Squad.Bluetooth.Pagers;
using Fendemex.Mobile.Squad.UI.Common;
using Xamarin.Forms;

namespace Fendemex.Mobile.Squad.UI.Terminals
{
	internal class TerminalsListItem : ViewModelBase, IDisposable
	{
		readonly Action<TerminalsListItem> selectPager;
		private bool isActive;
		private bool isSelectedPager;

		public TerminalsListItem(IPager pager, Action<TerminalsListItem> selectPager)
		{
			Pager = pager;
			IsActive = pager.IsActive;
			this.selectPager = selectPager;

			Pager.ModeChanged += OnPagerModeChanged;
		}

		public IPager Pager { get; }

		public bool IsActive
		{
			get
			{
				return isActive;
			}
			private set
			{
				if (isActive == value)
				{
					return;
				}

				isActive = value;

				// Raising changes for the command properties makes bindings fetch new Command
				// objects, whose CanExecute then reflects the new flag.
				OnPropertyChanged("StatusColor");
				OnPropertyChanged(nameof(ConnectCommand));
				OnPropertyChanged(nameof(DisconnectCommand));
				OnPropertyChanged();
			}
		}

		public bool IsSelectedPager
		{
			get
			{
				return isSelectedPager;
			}
			set
			{
				if (isSelectedPager == value)
				{
					return;
				}

				isSelectedPager = value;

				OnPropertyChanged("StatusColor");
				OnPropertyChanged("ConnectCommand");
				OnPropertyChanged();
			}
		}

		public Color StatusColor
		{
			get
			{
				if (!IsSelectedPager)
				{
					return Color.Transparent;
				}

				// Both colors are looked up by key in the application resources, so a missing key
				// makes the indexer throw.
				return IsActive
					? (Color)Application.Current.Resources["AccentColor"]
					: (Color)Application.Current.Resources["InactiveColor"];
			}
		}

		public ICommand ConnectCommand
		{
			get
			{
				return new Command(() =>
				{
					// A tap on an unselected row only selects it through the callback, while a tap
					// on the selected, inactive row establishes the connection.
					if (!IsSelectedPager)
					{
						selectPager(this);
					}
					else
					{
						if (!IsActive)
						{
							Pager.Establish();
						}
					}
				}, () =>
				{
					return !IsActive;
				});
			}
		}

		public ICommand DisconnectCommand
		{
			get
			{
				return new Command(() =>
				{
					if (IsActive)
					{
						Pager.Disconnect();
					}
				}, () =>
				{
					return IsActive;
				});
			}
		}

		void OnPagerModeChanged(object sender, PagerModeChangedEventArgs args)
		{
			IsActive = args.IsActive;
		}

		public void Dispose()
		{
			Pager.ModeChanged -= OnPagerModeChanged;
		}
	}
}
