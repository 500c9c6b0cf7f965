/*
 * Loads a compiled XAML control template; the constructor only builds its markup-defined template
 * content.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Fendemex.Mobile.Squad.UI
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class StatusbarControlTemplate : ControlTemplate
	{
		public StatusbarControlTemplate()
		{
			InitializeComponent();
		}
	}
}
