/*
 * Defines a Xamarin.Forms content page whose layout comes entirely from its compiled XAML markup.
 */
namespace Fendemex.Mobile.Squad.UI.Customization {
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    [global::Xamarin.Forms.Xaml.XamlCompilationAttribute(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class TerminalStartupPage : global::Xamarin.Forms.ContentPage {
        
        public TerminalStartupPage() {
            // Builds the controls declared in XAML; named elements stay unset until this call
            // runs.
            this.InitializeComponent();
        }
    }
}
