using Fendemex.Mobile.Squad.UI.Terminals;
using Xunit;

namespace Fendemex.Mobile.Squad.Tests
{
    public class TerminalsViewModelTests
    {
        /// <summary>
        /// The list view sets a null selection when its items are cleared.
        /// </summary>
        [Fact]
        public void ClearedPagerListSelectsNothing()
        {
            using (new TestApp())
            {
                var viewModel = new TerminalsViewModel();

                viewModel.SelectedPager = null;

                Assert.Null(viewModel.SelectedPager);
            }
        }
    }
}
