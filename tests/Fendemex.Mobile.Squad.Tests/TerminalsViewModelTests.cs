/*
 * Checks that setting the terminals view model's selected pager to null, as the list view does
 * when its items are cleared, leaves the selection null.
 */
using System.Linq;
using Fendemex.Mobile.Squad.Android.Tests;
using Fendemex.Mobile.Squad.UI;
using Fendemex.Mobile.Squad.UI.Terminals;
using Xamarin.Forms;
using Xunit;

namespace Fendemex.Mobile.Squad.Tests
{
    public class TerminalsViewModelTests : AppTest
    {
        /// <summary>
        /// The list view sets a null selection when its items are cleared.
        /// </summary>
        [Fact]
        public void ClearedPagerListSelectsNothing()
        {
            Boot();
            var tabs = (TabPage)((NavigationPage)((MainPage)MainPage).Detail).RootPage;
            var viewModel = (TerminalsViewModel)tabs.Children.OfType<TerminalsPage>().Single().BindingContext;

            // The assignment runs on the main thread, where the list view's own binding update
            // would set it.
            OnMain(() => viewModel.SelectedPager = null);

            Assert.Null(viewModel.SelectedPager);
        }
    }
}
