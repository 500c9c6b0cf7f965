/*
 * Code-behind for the feedback list page.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Fendemex.Mobile.Squad.UI.Feedback
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class FeedbackListPage : ContentPage
	{
		public FeedbackListPage ()
		{
			InitializeComponent ();
		    // Pages pushed above this one show a back button without text.
		    NavigationPage.SetBackButtonTitle(this, string.Empty);
		}
	}
}
