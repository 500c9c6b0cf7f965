/*
 * A page whose layout comes from its compiled XAML; the constructor loads that layout and gives an
 * empty back-button title to pages pushed on top of it.
 */
using Fendemex.Mobile.Squad.UI.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Fendemex.Mobile.Squad.UI.Customization
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TerminalMelodyDefinitionListPage : ContentPage
    {
        #region Constructor

        public TerminalMelodyDefinitionListPage()
        {
            InitializeComponent();

            NavigationPage.SetBackButtonTitle(this, string.Empty);
        }

        #endregion
    }
}
