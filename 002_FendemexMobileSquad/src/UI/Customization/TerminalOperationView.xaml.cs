/*
 * Edits four on/off terminal settings (confirmation beep, key lock, key tone and key vibration),
 * each held in a trackable value. LoadFrom reads each one from its configuration path, and CanSave
 * reports whether any of the four has changes. SaveTo writes the values that ShouldSave selects
 * back to the same paths, and AcceptChanges or RejectChanges then applies Commit or Reset to all
 * four together.
 */
using Fendemex.ComLibrary.Phoenix.Settings;
using Fendemex.Mobile.Squad.BusinessLogic.Customization.Permissions;
using Xamarin.Forms;
using Fendemex.Mobile.Squad.UI.Common;

namespace Fendemex.Mobile.Squad.UI.Customization
{
	internal class TerminalOperationViewModel : TerminalViewModelBase
	{
		public TerminalOperationViewModel(Permission permission)
			: base(permission, Locale.Instance.customization_operation)
		{
			KeyTone = CreateTrackableValue<bool>();
			KeyLock = CreateTrackableValue<bool>();
			ConfirmationBeep = CreateTrackableValue<bool>();
			KeyVibration = CreateTrackableValue<bool>();
		}

		public TrackableValue<bool> ConfirmationBeep { get; }
		public TrackableValue<bool> KeyLock { get; }
		public TrackableValue<bool> KeyTone { get; }
		public TrackableValue<bool> KeyVibration { get; }

		public override bool CanSave => KeyTone.HasChanges || KeyLock.HasChanges || ConfirmationBeep.HasChanges || KeyVibration.HasChanges;

		public override void LoadFrom(Configuration configuration, TerminalViewModelCollection viewModels)
		{
			bool key_beep_enabled;
			// GetBool signals success by returning null, so HasValue is true only when the path
			// was read. Initialize still runs with whatever GetBool assigned to the out argument,
			// so a missing setting gets a value but is flagged as absent.
			ConfirmationBeep.HasValue = configuration.GetBool("/Configuration/Settings/MMI/Feedback/Beep", out key_beep_enabled) == null;
			ConfirmationBeep.Initialize(key_beep_enabled);

			bool key_lock_enabled;
			KeyLock.HasValue = configuration.GetBool("/Configuration/Settings/MMI/Keylock/Mode", out key_lock_enabled) == null;
			KeyLock.Initialize(key_lock_enabled);

			bool key_tone_enabled;
			KeyTone.HasValue = configuration.GetBool("/Configuration/Settings/MMI/Feedback/Click", out key_tone_enabled) == null;
			KeyTone.Initialize(key_tone_enabled);

			bool key_vibration_enabled;
			KeyVibration.HasValue = configuration.GetBool("/Configuration/Settings/MMI/Feedback/Vibration", out key_vibration_enabled) == null;
			KeyVibration.Initialize(key_vibration_enabled);

			// Set only after all four values have been initialized.
			IsLoaded = true;
		}

		/// <summary>
		/// ShouldSave decides for each value using the changesOnly flag, so one call may write
		/// none, some or all four paths.
		/// </summary>
		public override void SaveTo(Configuration configuration, bool changesOnly = true)
		{
			if (ShouldSave<bool>(ConfirmationBeep, changesOnly))
			{
				configuration.SetBool("/Configuration/Settings/MMI/Feedback/Beep", ConfirmationBeep.Value);
			}

			if (ShouldSave<bool>(KeyLock, changesOnly))
			{
				configuration.SetBool("/Configuration/Settings/MMI/Keylock/Mode", KeyLock.Value);
			}

			if (ShouldSave<bool>(KeyTone, changesOnly))
			{
				configuration.SetBool("/Configuration/Settings/MMI/Feedback/Click", KeyTone.Value);
			}

			if (ShouldSave<bool>(KeyVibration, changesOnly))
			{
				configuration.SetBool("/Configuration/Settings/MMI/Feedback/Vibration", KeyVibration.Value);
			}
		}

		public override void AcceptChanges()
		{
			ConfirmationBeep.Commit();
			KeyTone.Commit();
			KeyLock.Commit();
			KeyVibration.Commit();
		}

		public override void RejectChanges()
		{
			ConfirmationBeep.Reset();
			KeyTone.Reset();
			KeyLock.Reset();
			KeyVibration.Reset();
		}
	}
}
