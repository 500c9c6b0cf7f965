/*
 * Code-behind for the melody assignment detail page, whose constructor only loads its compiled
 * XAML.
 */
using Xamarin.Forms.Xaml;

namespace Fendemex.Mobile.Squad.UI.Customization
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TerminalMelodyAssignmentDetailPage
    {
        public TerminalMelodyAssignmentDetailPage()
        {
            this.InitializeComponent();
        }
    }
}
