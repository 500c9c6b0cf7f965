/*
 * Checks the hybrid alert flow. An alert pushed through the push stub and a pending alert queued
 * on the server stub both reach the pager, get stored in the local repository, and are reported to
 * the server as received. A second test opens the hybrid log from the menu and checks that tapping
 * an entry opens a detail page bound to that same item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fendemex.Mobile.Squad.Android.Tests;
using Fendemex.Mobile.Squad.BusinessLogic.Hybrid;
using Fendemex.Mobile.Squad.UI;
using Fendemex.Mobile.Squad.UI.Controls;
using Fendemex.Mobile.Squad.UI.Hybrid;
using Splat;
using Stubs.Push;
using Stubs.Server;
using Xamarin.Forms;
using Xunit;

namespace Fendemex.Mobile.Squad.Tests
{
    public class HybridManagerTests : AppTest
    {
        /// <summary>
        /// Server stub request-state value that these tests count as received.
        /// </summary>
        private const int Received = 1;

        /// <summary>
        /// Blocks on the repository task and sorts by Id, so assertions do not depend on storage
        /// order.
        /// </summary>
        private static List<MessageItemDto> Stored => Locator.Current.GetService<IHybridRepository>().GetAllAsync().Result.OrderBy(x => x.Id).ToList();

        /// <summary>Starts with the saved pager ready and pushes a fire alarm (request 42).</summary>
        private void PushAlarmToReadyPager()
        {
            BootWithSavedPager();
            WaitFor(() => Settings.PagerSerial == Pager.SerialNumber, "the pager to be ready");
            // As the assertions show, "R" becomes the stored Id 42, "I" becomes the pager address
            // identifier 1001, and "M" becomes the message content.
            PushTransport.DeliverAsync(new Dictionary<string, string> { ["E"] = "HyAl", ["M"] = "Fire alarm", ["R"] = "42", ["I"] = "1001" }).Wait();
        }

        [Fact]
        public void SendsPushAndPendingAlertsToThePagerAndReportsThemOnce()
        {
            // The alert with request 41 is queued before boot, so it is already pending when the
            // pager becomes ready.
            Server.State.PendingAlerts.Enqueue(new PendingAlert(Pager.SerialNumber, "2001", "Pending alert", 41, DateTime.UtcNow.AddMinutes(-1)));

            PushAlarmToReadyPager();

            // Reporting follows delivery, so this waits until both stored entries show Delivered
            // as their reported status before asserting.
            WaitFor(() => Stored.Count(x => x.ReportedStatus == MessageStatus.Delivered) == 2, "both alerts reported in the database");
            Assert.Equal(new long[] { 41, 42 }, Stored.Select(x => x.Id));
            Assert.All(Stored, x => Assert.Equal(MessageStatus.Delivered, x.Status));
            Assert.Equal(new[] { 41L, 42L }, Server.State.RequestStates.Where(x => x.Value == Received).Select(x => x.Key).OrderBy(x => x));
            // Ordering by address identifier puts 1001 before 2001 whatever order the pager
            // received them in.
            Assert.Equal(
                new[] { ("1001", "Fire alarm"), ("2001", "Pending alert") },
                Pager.Messages.Select(x => (x.AddressIdentifier, x.Content)).OrderBy(x => x.Item1));
        }

        [Fact]
        public void HybridLogShowsAnAlertsDetails()
        {
            PushAlarmToReadyPager();
            WaitFor(() => Stored.Any(), "the alert in the database");
            var main = (MainPage)MainPage;
            var detail = (NavigationPage)main.Detail;

            Tap(main.Master, "lblMenuProtocolHybrid");

            // IsType confirms that the menu tap navigated to the hybrid list before its content is
            // cast.
            var list = (CustomListView)Assert.IsType<HybridListPage>(detail.CurrentPage).Content;
            WaitFor(() => list.ItemsSource != null, "the hybrid list");
            var item = list.ItemsSource.Cast<MessageItemDto>().Single();
            OnMain(() => list.ItemTappedCommand.Execute(item));
            // Same checks that the detail page is bound to the tapped instance itself, not an
            // equal copy.
            Assert.Same(item, Assert.IsType<HybridDetailPage>(detail.CurrentPage).BindingContext);
        }
    }
}
