/*
 * Code-behind for a Xamarin.Forms page whose layout comes from its compiled paired XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Fendemex.Mobile.Squad.UI.Customization
{
  [XamlCompilation(XamlCompilationOptions.Compile)]
  public partial class TerminalMelodyDefinitionDetailPage : ContentPage
  {
    public TerminalMelodyDefinitionDetailPage()
    {
      // Builds the XAML-declared controls; without this call the page shows nothing.
      this.InitializeComponent();
    }
  }
}
