/*
 * Shows a Xamarin.Forms page whose toolbar gains or loses a Save item as the bound view model's
 * CanSave value changes. OnBindingContextChanged moves the PropertyChanged subscription from the
 * old view model to the new one, and the handler builds the Save item once, then adds or removes
 * that same instance.
 */
using System;
using System.ComponentModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Fendemex.Mobile.Squad.UI.Customization
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomizationPage : ContentPage
    {
        private CustomizationViewModel vm;

        /// <summary>
        /// Created the first time CanSave is true and kept afterwards, so its Clicked handler is
        /// attached only once.
        /// </summary>
        private ToolbarItem saveToolbarItem;

        public CustomizationPage()
        {
            InitializeComponent();

            NavigationPage.SetBackButtonTitle(this, "");
            if (Device.RuntimePlatform == "iOS")
            {
                IconImageSource = ImageSource.FromFile("configuration.png");
            }
        }

        private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(CustomizationViewModel.CanSave))
            {
                if (vm.CanSave)
                {
                    if (saveToolbarItem == null)
                    {
                        saveToolbarItem = new ToolbarItem
                        {
                            IconImageSource = ImageSource.FromFile("configuration_save.png"),
                            Text = "Save"
                        };
                        // The lambda reads the vm field when clicked, so it runs the command of
                        // whichever view model is current.
                        saveToolbarItem.Clicked += (s, args) => vm.WriteCommand.Execute(null);
                    }

                    // Prevents a duplicate Save item when CanSave is reported true repeatedly.
                    if (!ToolbarItems.Contains(saveToolbarItem))
                    {
                        ToolbarItems.Add(saveToolbarItem);
                    }
                }
                else
                {
                    if (saveToolbarItem != null && ToolbarItems.Contains(saveToolbarItem))
                    {
                        ToolbarItems.Remove(saveToolbarItem);
                    }
                }
            }
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            if (vm != null)
            {
                // Detaching the previous view model stops it from toggling this page's toolbar
                // after the binding context is replaced.
                vm.PropertyChanged -= OnViewModelPropertyChanged;
            }

            // A null binding context yields null, which skips the subscription below; any other
            // non-CustomizationViewModel type makes this cast throw.
            vm = (CustomizationViewModel) BindingContext;

            if (vm != null)
            {
                vm.PropertyChanged += OnViewModelPropertyChanged;
            }
        }
    }
}
