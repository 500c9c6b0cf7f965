/*
 * Code-behind for the message list page: it loads the compiled XAML and blanks the back-button
 * text.
 */
using Splat;
using Fendemex.Mobile.Squad.BusinessLogic.Hybrid;
using Fendemex.Mobile.Squad.Extensions;
using Fendemex.Mobile.Squad.UI.Common;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Fendemex.Mobile.Squad.UI.Hybrid
{
    /// <summary>
    /// Liste mit allen Hybrid-Meldungen
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HybridListPage : ContentPage
    {
        /// <summary>
        /// Standard-Konstruktor
        /// </summary>
        public HybridListPage()
        {
            InitializeComponent();

            // The empty title applies to the back button shown on pages pushed on top of this one.
            NavigationPage.SetBackButtonTitle(this, string.Empty);
        }
    }
}
