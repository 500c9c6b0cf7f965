/*
 * Tracks an edited Value against an Original so that bindings can show HasChanges. Initialize sets
 * both, Commit copies Value into Original, and Reset copies Original back into Value. For example,
 * after Initialize(5) and Value = 7, HasChanges is true; Commit then makes it false, while Reset
 * would instead return Value to 5.
 */
using System.ComponentModel;

namespace Fendemex.Mobile.Squad.UI.Common
{
    public class TrackableValue<T> : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected T Original
        {
            get => _original;
            set
            {
                if (Equals(_original, value)) return;
                _original = value;
                // HasChanges is derived from Original and Value, so it is announced from both
                // setters.
                OnPropertyChanged(nameof(HasChanges));
                OnPropertyChanged(nameof(Original));
            }
        }

        private T _original;
        private T _value;
        private bool _hasValue;

        public T Value
        {
            get => _value;
            set
            {
                if (Equals(_value, value)) return;
                _value = value;
                OnPropertyChanged(nameof(HasChanges));
                OnPropertyChanged(nameof(Value));
            }
        }

        /// <summary>
        /// This being true implies that there is an original value to compare to.
        /// </summary>
        public bool HasValue
        {
            get => _hasValue;
            set
            {
                if (_hasValue == value)
                    return;

                _hasValue = value;
                // Turning HasValue off resets both Original and Value to default(T).
                OnHasValueChanged();
                OnPropertyChanged(nameof(HasValue));
            }
        }

        public bool HasChanges => !Equals(Value, Original);

        protected void OnHasValueChanged()
        {
            if(!HasValue)
                Initialize(default(T));
        }

        public void Initialize(T value)
        {
            Original = value;
            Value = value;
        }

        public void Commit()
        {
            Original = Value;
        }

        public void Reset()
        {
            Value = Original;
        }

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
