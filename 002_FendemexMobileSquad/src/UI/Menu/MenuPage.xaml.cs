/*
 * Loads the menu page's compiled XAML layout and, on iOS only, sets a burger image as the page
 * icon.
 */
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Fendemex.Mobile.Squad.UI.Menu
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MenuPage : ContentPage
    {
        public MenuPage ()
        {
            InitializeComponent();

            // Running after InitializeComponent, this overrides any icon the XAML sets; other
            // platforms keep that icon.
            if (Device.RuntimePlatform == Device.iOS)
                IconImageSource = ImageSource.FromFile("burger.png");
        }
    }
}
