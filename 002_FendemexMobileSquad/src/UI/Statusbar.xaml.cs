/*
 * Loads a compiled XAML content view; the constructor only builds its markup-defined layout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Fendemex.Mobile.Squad.UI
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class Statusbar : ContentView
	{
		public Statusbar()
		{
			InitializeComponent();
		}
	}
}
