/*
 * Xamarin.Forms content page whose layout comes from XAML compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Fendemex.Mobile.Squad.UI.Hybrid
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HybridDetailPage : ContentPage
    {
        public HybridDetailPage()
        {
            // Loads the XAML-declared layout into this page.
            InitializeComponent();
        }
    }
}
