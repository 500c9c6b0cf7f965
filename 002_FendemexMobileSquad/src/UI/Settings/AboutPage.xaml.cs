using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Fendemex.Mobile.Squad.UI.Settings
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AboutPage : ContentPage
    {
        /// <summary>
        /// Shows product, version, company, copyright and gateway of AboutViewModel and leads to
        /// the analysis report.
        /// </summary>
        public AboutPage()
        {
            InitializeComponent();
        }
    }
}
