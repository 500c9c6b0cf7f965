/*
 * Drives the analysis report from the app's menu and checks the one message/rfc822 intent the app
 * hands to Android. Its action and its stream extra depend on how many files are attached.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.Content;
using Fendemex.Mobile.Squad.UI;
using Fendemex.Mobile.Squad.UI.Settings;
using Stubs.Android;
using Xamarin.Forms;
using Xunit;
using AndroidUri = Android.Net.Uri;

namespace Fendemex.Mobile.Squad.Android.Tests
{
    public class AnalysisReportTests : AppTest
    {
        /// <summary>
        /// Detail is a navigation page, so CurrentPage is the screen on top.
        /// </summary>
        private static NavigationPage Detail => (NavigationPage)((MainPage)MainPage).Detail;

        /// <summary>Opens the report from the menu through About, fills it in and taps send.</summary>
        private static void SendReport(string description, bool database, bool runtimelog)
        {
            Tap(((MainPage)MainPage).Master, "lblMenuInfoAbout");
            OnMain(() => Detail.CurrentPage.Descendants().OfType<Button>().Single().Command.Execute(null));
            var report = Assert.IsType<AnalysisReportPage>(Detail.CurrentPage);
            OnMain(() =>
            {
                report.Descendants().OfType<Editor>().Single().Text = description;
                // In the page's order, the first switch picks the database and the second the
                // runtime log.
                var switches = report.Descendants().OfType<Switch>().ToList();
                switches[0].IsToggled = database;
                switches[1].IsToggled = runtimelog;
                report.Descendants().OfType<Button>().Single().Command.Execute(null);
            });
        }

        /// <summary>
        /// Opens the file with FileShare.ReadWrite so it can be read while the app still has it
        /// open for writing.
        /// </summary>
        private static byte[] ReadFile(string name)
        {
            using (var stream = new FileStream(Path.Combine(Phone.DataDirectory, name), FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var copy = new MemoryStream())
            {
                stream.CopyTo(copy);
                return copy.ToArray();
            }
        }

        [Fact]
        public void ReportSendsMailIntentWithContactTextAndReadableAttachments()
        {
            Boot();

            SendReport("The pager lost its link", database: true, runtimelog: true);

            var intent = Assert.Single(Phone.Intents.Where(i => i.Type == "message/rfc822"));
            Assert.Equal(Intent.ActionSendMultiple, intent.Action);
            Assert.Equal(new[] { "info@vendor.example" }, intent.Extras[Intent.ExtraEmail]);
            Assert.Equal("The pager lost its link", intent.Extras[Intent.ExtraText]);
            var attachments = ((IEnumerable<object>)intent.Extras[Intent.ExtraStream]).Cast<AndroidUri>().ToList();
            // Both files go out as a list of URIs, database first, matched by the last path
            // segment.
            Assert.Equal(new[] { "sqlite.db", "runtime.log" }, attachments.Select(uri => uri.ToString().Split('/').Last()));
            // Read through the intent, the database attachment must give exactly the file's bytes.
            Assert.Equal(ReadFile("sqlite.db"), Phone.ReadContent(attachments[0], intent));
            Assert.NotEmpty(Phone.ReadContent(attachments[1], intent));
            // After sending, the app is back on the About page.
            Assert.IsType<AboutPage>(Detail.CurrentPage);
        }

        [Fact]
        public void OneAttachmentGoesAsSingleStream()
        {
            Boot();

            SendReport("Log only", database: false, runtimelog: true);

            var intent = Assert.Single(Phone.Intents.Where(i => i.Type == "message/rfc822"));
            // With a single file, the action is ActionSend and the stream extra is one URI rather
            // than a list.
            Assert.Equal(Intent.ActionSend, intent.Action);
            var attachment = Assert.IsAssignableFrom<AndroidUri>(intent.Extras[Intent.ExtraStream]);
            Assert.EndsWith("/runtime.log", attachment.ToString());
            Assert.NotNull(Phone.ReadContent(attachment, intent));
        }
    }
}
