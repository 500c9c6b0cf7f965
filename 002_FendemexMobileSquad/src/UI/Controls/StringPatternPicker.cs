/*
 * A View that exposes Title, Pattern and SymbolsSource as bindable properties; this class holds no
 * layout or behaviour of its own.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace Fendemex.Mobile.Squad.UI.Controls
{
    public class StringPatternPicker : View
    {
        public string Title
        {
            get => (string) GetValue(TitleProperty);
            set
            {
                // The comparison is ordinal, so values that differ only in case count as changes.
                if(String.Equals(Title, value, StringComparison.Ordinal))
                    return;
                
                // Only assignments made through this setter pass the equality guard; bindings
                // write through SetValue on the BindableProperty directly.
                SetValue(TitleProperty, value);
                OnPropertyChanged(nameof(Title));
            }
        }
        
        public string Pattern
        {
            get => (string) GetValue(PatternProperty);
            set
            {
                if(String.Equals(Pattern, value, StringComparison.Ordinal))
                    return;
                
                SetValue(PatternProperty, value);
                OnPropertyChanged(nameof(Pattern));
            }
        }
    
        public IEnumerable<char> SymbolsSource
        {
            get => (IEnumerable<char>) GetValue(SymbolsSourceProperty);
            set
            {
                // For a string this compares contents, but for most other collections it compares
                // references, so a new list with the same characters still counts as a change.
                if (Equals(SymbolsSource, value))
                    return;
                SetValue(SymbolsSourceProperty, value);
                OnPropertyChanged(nameof(SymbolsSource));
            }
        }
        
        /// <summary>
        /// All three are created without a default value, so each starts as null.
        /// </summary>
        public static readonly BindableProperty TitleProperty = BindableProperty.Create(
            nameof(Title),
            typeof(string),
            typeof(StringPatternPicker));
        
        public static readonly BindableProperty PatternProperty = BindableProperty.Create(
            nameof(Pattern),
            typeof(string),
            typeof(StringPatternPicker));
        
        public static readonly BindableProperty SymbolsSourceProperty = BindableProperty.Create(
            nameof(SymbolsSource), 
            typeof(IEnumerable<char>), 
            typeof(StringPatternPicker));
    }
}
