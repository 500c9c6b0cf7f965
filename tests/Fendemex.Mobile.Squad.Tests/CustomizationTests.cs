/*
 * Runs the customization tab end to end: it boots with a saved pager, opens the terminal startup
 * category, edits its text, saves, and then reads the pager stub's memory to check the new value.
 * Each UI step runs on the main thread through OnMain. Between steps, WaitFor polls, because
 * loading categories and writing to the pager happen asynchronously.
 */
using System.Linq;
using System.Text;
using Fendemex.Mobile.Squad.Android.Tests;
using Fendemex.Mobile.Squad.UI;
using Fendemex.Mobile.Squad.UI.Controls;
using Fendemex.Mobile.Squad.UI.Customization;
using Xamarin.Forms;
using Xunit;

namespace Fendemex.Mobile.Squad.Tests
{
    public class CustomizationTests : AppTest
    {
        private const int StartupTextBlock = 0x3210;

        /// <summary>
        /// Decodes the block's bytes as ASCII and trims trailing NUL padding, so the block can be
        /// longer than its text and still compare equal to "Squad 7".
        /// </summary>
        private string StartupText => Encoding.ASCII.GetString(Pager.Uart.Block(StartupTextBlock).Data).TrimEnd('\0');

        [Fact]
        public void ReadsACategoryFromThePagerAndWritesAChangedValue()
        {
            BootWithSavedPager();
            WaitFor(() => Settings.PagerSerial == Pager.SerialNumber, "the pager to be ready");
            var detail = (NavigationPage)((MainPage)MainPage).Detail;
            var tabs = (TabPage)detail.RootPage;
            var page = tabs.Children.OfType<CustomizationPage>().Single();
            var viewModel = (CustomizationViewModel)page.BindingContext;
            OnMain(() => tabs.CurrentPage = page);
            // Tapping before the view model has finished loading would find no startup item, so
            // this waits until IsBusy is false and at least one category is present.
            WaitFor(() => !viewModel.IsBusy && viewModel.Items.Any(), "the pager's categories");

            OnMain(() => ((CustomListView)page.Content).ItemTappedCommand.Execute(viewModel.Items.OfType<TerminalStartupViewModel>().Single()));

            WaitFor(() => detail.CurrentPage is TerminalStartupPage, "the startup page");
            var editor = detail.CurrentPage.Descendants().OfType<Editor>().Single();
            // "Fendemex" is the startup text the pager stub holds before the edit.
            Assert.Equal("Fendemex", editor.Text);
            OnMain(() =>
            {
                editor.Text = "Squad 7";
                // The Save toolbar item belongs to the customization page, so the startup page is
                // popped before Save is activated.
                detail.PopAsync(false);
            });
            OnMain(() => ((IMenuItemController)page.ToolbarItems.Single(x => x.Text == "Save")).Activate());
            // The write reaches the pager asynchronously, so the block is polled rather than
            // checked once.
            WaitFor(() => StartupText == "Squad 7", "the new text in the pager");
        }
    }
}
