using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Fendemex.Mobile.Squad.UI.Customization;
using Xunit;

namespace Fendemex.Mobile.Squad.Tests
{
    public class CustomizationTests
    {
        const int StartupTextBlock = 0x3210;

        /// <summary>
        /// The tab is not visible, so reading an item pushes no page.
        /// </summary>
        [Fact]
        public async Task ReadsACategoryFromThePagerAndWritesAChangedValue()
        {
            using (var app = new TestApp())
            {
                await app.ConnectPagerAsync();
                var viewModel = new CustomizationViewModel();

                viewModel.RefreshCommand.Execute(null);
                await TestApp.Until(() => !viewModel.IsBusy && viewModel.Items.Any());
                var startup = viewModel.Items.OfType<TerminalStartupViewModel>().Single();

                viewModel.ItemTappedCommand.Execute(startup);
                await TestApp.Until(() => !viewModel.IsBusy && startup.IsLoaded);
                Assert.Empty(app.Dialogs.Messages);
                Assert.Equal("Fendemex", startup.StartupText.Value);

                startup.StartupText.Value = "Squad 7";
                Assert.True(viewModel.CanSave);
                viewModel.WriteCommand.Execute(null);
                await TestApp.Until(() => !viewModel.IsBusy && !startup.CanSave);

                Assert.Empty(app.Dialogs.Messages);
                var text = app.SimulatedPager.Uart.Block(StartupTextBlock).Data;
                Assert.Equal("Squad 7", Encoding.ASCII.GetString(text).TrimEnd('\0'));
            }
        }
    }
}
