using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Fendemex.Mobile.Squad.UI.MySquad
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MySquadPage : ContentPage
    {
        /// <summary>
        /// Shows the selected pager, a hint and the one action button of MySquadViewModel.
        /// </summary>
        public MySquadPage()
        {
            InitializeComponent();
        }
    }
}
