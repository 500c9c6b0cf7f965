/*
 * Edits the terminal's message display settings: font size, word wrap, smooth scrolling and a
 * custom line. LoadFrom reads each setting from a Configuration into a TrackableValue, and SaveTo
 * writes back the ones ShouldSave selects. AcceptChanges or RejectChanges then commits or resets
 * all four values. The font picker's options come from a capability list read inside LoadFrom, so
 * SupportedFont stays unset until a font size has been read.
 */
using Fendemex.Mobile.Squad.BusinessLogic.Customization.Permissions;
using Fendemex.Mobile.Squad.UI.Common;
using Fendemex.ComLibrary.Phoenix.Settings;
using System.Collections.Generic;
using System.Linq;

namespace Fendemex.Mobile.Squad.UI.Customization
{
    internal class TerminalDisplayViewModel : TerminalViewModelBase
    {
        private IList<PickerItem<byte>> _SupportedFont;

        public TerminalDisplayViewModel(Permission permission)
            : base(permission, Locale.Instance.customization_display)
        {
            this.Font = this.CreateTrackableValue<PickerItem<byte>>();
            this.WordWrap = this.CreateTrackableValue<bool>();
            this.ScrollMessage = this.CreateTrackableValue<bool>();
            this.UserLine = this.CreateTrackableValue<string>();
        }

        public IList<PickerItem<byte>> SupportedFont
        {
            get { return this._SupportedFont; }
            private set
            {
                // Skips both the assignment and the change notification when an equal list is
                // assigned again.
                if (object.Equals(this._SupportedFont, value)) return;
                this._SupportedFont = value;
                this.OnPropertyChanged();
            }
        }
        public TrackableValue<PickerItem<byte>> Font { get; }

        public TrackableValue<bool> WordWrap { get; }

        public TrackableValue<bool> ScrollMessage { get; }

        public TrackableValue<string> UserLine { get; }

        /// <summary>
        /// True as soon as any one of the four tracked values reports changes.
        /// </summary>
        public override bool CanSave
        {
            get
            {
                return
                    this.Font.HasChanges ||
                    this.WordWrap.HasChanges ||
                    this.ScrollMessage.HasChanges ||
                    this.UserLine.HasChanges;
            }
        }

        public override void LoadFrom(Configuration configuration, TerminalViewModelCollection viewModels)
        {
            byte selectedFontByte;
            // A null result from GetByte is taken as a successful read, and only then are the
            // options built and a font selected.
            this.Font.HasValue = configuration.GetByte("/Configuration/Settings/MMI/Message/Fontsize", out selectedFontByte) == null;
            if (this.Font.HasValue)
            {
                this.SupportedFont = this.BuildSupportedFont(configuration);
                // SingleOrDefault gives null when the stored byte is not among the options, and
                // throws if the options hold that byte more than once.
                this.Font.Initialize(this.SupportedFont.SingleOrDefault(x => x.Value == selectedFontByte));
            }

            bool wordWrap;
            // Unlike Font, the three values below are initialized even when their read fails,
            // using whatever the out parameter holds.
            this.WordWrap.HasValue = configuration.GetBool("/Configuration/Settings/MMI/Message/WordWrap", out wordWrap) == null;
            this.WordWrap.Initialize(wordWrap);

            bool smoothScrolling;
            this.ScrollMessage.HasValue = configuration.GetBool("/Configuration/Settings/MMI/Message/SmoothScrolling", out smoothScrolling) == null;
            this.ScrollMessage.Initialize(smoothScrolling);

            string customLine;
            this.UserLine.HasValue = configuration.GetString("/Configuration/Settings/MMI/CustomLine", out customLine) == null;
            this.UserLine.Initialize(customLine);

            // Set only after all four reads, so it stays false if any configuration call throws.
            this.IsLoaded = true;
        }

        public override void SaveTo(Configuration configuration, bool changesOnly = true)
        {
            // Writes the byte carried by the selected picker item.
            if (this.ShouldSave(this.Font, changesOnly))
                configuration.SetByte("/Configuration/Settings/MMI/Message/Fontsize", this.Font.Value.Value);
            if (this.ShouldSave(this.WordWrap, changesOnly))
                configuration.SetBool("/Configuration/Settings/MMI/Message/WordWrap", this.WordWrap.Value);
            if (this.ShouldSave(this.ScrollMessage, changesOnly))
                configuration.SetBool("/Configuration/Settings/MMI/Message/SmoothScrolling", this.ScrollMessage.Value);
            if (this.ShouldSave(this.UserLine, changesOnly))
                configuration.SetString("/Configuration/Settings/MMI/CustomLine", this.UserLine.Value);
        }

        /// <summary>
        /// This method and RejectChanges both cover all four tracked values, so a new setting must
        /// be added here, in RejectChanges, in CanSave and in SaveTo.
        /// </summary>
        public override void AcceptChanges()
        {
            this.Font.Commit();
            this.WordWrap.Commit();
            this.ScrollMessage.Commit();
            this.UserLine.Commit();
        }

        public override void RejectChanges()
        {
            this.Font.Reset();
            this.WordWrap.Reset();
            this.ScrollMessage.Reset();
            this.UserLine.Reset();
        }

        private IList<PickerItem<byte>> BuildSupportedFont(Configuration configuration)
        {
            byte[] supportedFont;
            // A non-null result means the capability could not be read, and the eight codes 0 to 7
            // are offered instead.
            if (configuration.GetBinary("/Configuration/Capabilities/MMI/Message/Fontsize/Supported", out supportedFont) != null)
                supportedFont = new byte[] { 0, 1, 2, 3, 4, 5, 6, 7 };

            return
                supportedFont
                .Select(x =>
                {
                    // The label is passed as a delegate, so the Locale text is fetched when the
                    // delegate runs rather than while the list is built.
                    return new PickerItem<byte>(x, () =>
                    {
                        switch (x)
                        {
                            case 0: return Locale.Instance.fontsize_standard;
                            case 1: return Locale.Instance.fontsize_standard_monospace;
                            case 2: return Locale.Instance.fontsize_big;
                            case 3: return Locale.Instance.fontsize_big_monospace;
                            case 4: return Locale.Instance.fontsize_small;
                            case 5: return Locale.Instance.fontsize_small_monospace;
                            case 6: return Locale.Instance.fontsize_standard_20x4;
                            case 7: return Locale.Instance.fontsize_standard_bold;
                            // A code outside 0 to 7, such as 9 from the capability list, gets the
                            // fontsize_unknown text formatted with 9.
                            default: return string.Format(Locale.Instance.fontsize_unknown, x);
                        }
                    });
                })
                .ToList();
        }
    }
}
