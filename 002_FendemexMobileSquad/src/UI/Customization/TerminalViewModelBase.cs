/*
 * Base for each customization section of a terminal configuration. It holds the section's
 * permission category and access, a display name and a loaded flag, and defines the cycle of
 * LoadFrom, editing, SaveTo, then AcceptChanges or RejectChanges. Subclasses create their editable
 * fields with CreateTrackableValue, which broadcasts a settings-changed message, and use
 * ShouldSave to pick which fields to write.
 */
using System;
using System.ComponentModel;
using Fendemex.Mobile.Squad.BusinessLogic.Customization.Permissions;
using Fendemex.Mobile.Squad.UI.Common;
using Xamarin.Forms;
using Fendemex.ComLibrary.Phoenix.Settings;

namespace Fendemex.Mobile.Squad.UI.Customization
{
    internal abstract class TerminalViewModelBase : ViewModelBase
    {
        private string _displayName;
        private bool _isLoaded;

        protected TerminalViewModelBase(Category category, AccessType access, string displayName)
        {
            DisplayName = displayName;
            Category = category;
            Access = access;
        }

        protected TerminalViewModelBase(Permission permission, string displayName) : this(permission.Category,
            permission.Access, displayName)
        {
        }

        public abstract bool CanSave { get; }

        /// <summary>
        /// The collection gives access to the other sections, for example through Get&lt;T&gt;.
        /// </summary>
        public abstract void LoadFrom(Configuration configuration, TerminalViewModelCollection viewModels);
        public abstract void SaveTo(Configuration configuration, bool changesOnly = true);

        public abstract void AcceptChanges();
        public abstract void RejectChanges();

        public Category Category { get; }
        public AccessType Access { get; }

        public string DisplayName
        {
            get => _displayName;
            protected set
            {
                if (string.Equals(_displayName, value, StringComparison.Ordinal))
                    return;
                _displayName = value;
                OnPropertyChanged(nameof(DisplayName));
            }
        }

        public bool IsLoaded
        {
            get => _isLoaded;
            protected set
            {
                if (_isLoaded == value)
                    return;
                _isLoaded = value;
                OnPropertyChanged(nameof(IsLoaded));
            }
        }
        public bool CanEdit => Access.HasWriteAccess();
        public bool CanView => Access.HasReadAccess();

        protected bool ShouldSave<T>(TrackableValue<T> trackableValue, bool changesOnly)
        {
            // Absent values are never written. With changesOnly false, every present value is
            // written; with true, only values whose Value differs from Original are written.
            return trackableValue.HasValue && (!changesOnly || trackableValue.HasChanges);
        }

        protected TrackableValue<T> CreateTrackableValue<T>()
        {
            var trackableValue = new TrackableValue<T>();
            trackableValue.PropertyChanged += (_, args) =>
            {
                if (args.PropertyName == nameof(TrackableValue<T>.HasChanges))
                    MessagingCenter.Send<object>(this, "CUSTOMIZATION_SETTINGS_CHANGED");
            };
            return trackableValue;
        }
    }
}
