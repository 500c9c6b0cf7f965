/*
 * Code-behind for a Xamarin.Forms page whose controls are declared in XAML compiled at build time.
 */
using Xamarin.Forms.Xaml;

namespace Fendemex.Mobile.Squad.UI.Customization
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TerminalDisplayPage : Xamarin.Forms.ContentPage
    {
        public TerminalDisplayPage()
        {
            // Builds the XAML-declared controls; without it the page stays empty.
            InitializeComponent();
        }
    }
}
