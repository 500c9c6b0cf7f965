/*
 * Code-behind for the terminals tab page: it builds the page from its compiled XAML and, on iOS
 * only, assigns the tab icon from an image file.
 */
using Fendemex.Mobile.Squad.Bluetooth.Extensions;
using Fendemex.Mobile.Squad.Bluetooth.Pagers;
using Fendemex.Mobile.Squad.Core.Extensions;
using Fendemex.Mobile.Squad.UI.Common;
using Fendemex.Mobile.Squad.UI.MySquad;
using Fendemex.Mobile.Squad.UI.Terminals;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Fendemex.Mobile.Squad.UI.Terminals
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TerminalsPage : ContentPage
    {
        public TerminalsPage()
        {
            InitializeComponent();

            // On other platforms IconImageSource keeps whatever value InitializeComponent left it
            // with.
            if (Device.RuntimePlatform == Device.iOS)
            {
                IconImageSource = ImageSource.FromFile("Tab_Terminals.png");
            }
        }
    }
}
