/*
 * Code-behind for a Xamarin.Forms page whose XAML layout is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Fendemex.Mobile.Squad.UI.Settings
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AnalysisReportPage : ContentPage
    {
        public AnalysisReportPage()
        {
            // Builds the XAML-declared content; named elements are null until this runs.
            InitializeComponent();
        }
    }
}
