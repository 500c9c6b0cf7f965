/*
 * Backs a screen that composes an analysis report and sends it by email. Contact and Description
 * hold editable text, while IncludeDatabase and IncludeRuntimelog choose the attachments and
 * together decide CanSend. SendReportCommand builds the message from whatever values are current
 * when it runs, sends it through the email service, shows any exception in a dialog, then pops the
 * page.
 */
#region Using Directives

using System;
using System.Windows.Input;
using Splat;
using Fendemex.Mobile.Squad.BusinessLogic;
using Fendemex.Mobile.Squad.UI.Common;
using Xamarin.Forms;

#endregion

namespace Fendemex.Mobile.Squad.UI.Settings
{
    public class AnalysisReportViewModel : ViewModelBase
    {
        /// <summary>
        /// Both services are resolved from the Splat locator as the instance is created, before any
        /// command can run.
        /// </summary>
        private readonly INavigationService navigationService = Locator.Current.GetService<INavigationService>();
        private readonly IEmailService emailService = Locator.Current.GetService<IEmailService>();

        private string contact = "info@vendor.example";

        public string Contact
        {
            get => contact;
            set
            {
                // Ordinal comparison means unchanged text raises no change notification, so bound
                // views are not refreshed needlessly.
                if (string.Equals(contact, value, StringComparison.Ordinal))
                {
                    return;
                }

                contact = value;

                OnPropertyChanged(nameof(Contact));
            }
        }

        private string description;

        public string Description
        {
            get => description;
            set
            {
                if (string.Equals(description, value, StringComparison.Ordinal))
                {
                    return;
                }

                description = value;

                OnPropertyChanged(nameof(Description));
            }
        }

        private bool includeDatabase = true;

        public bool IncludeDatabase
        {
            get => includeDatabase;
            set
            {
                if (includeDatabase == value)
                {
                    return;
                }

                includeDatabase = value;

                // CanSend is computed, so each toggle must announce it. For example, with both
                // options on, clearing the database leaves CanSend true, and then clearing the
                // runtime log makes it false.
                OnPropertyChanged(nameof(CanSend));
                OnPropertyChanged(nameof(IncludeDatabase));
            }
        }

        private bool includeRuntimelog = true;

        public bool IncludeRuntimelog
        {
            get => includeRuntimelog;
            set
            {
                if (includeRuntimelog == value)
                {
                    return;
                }

                includeRuntimelog = value;

                OnPropertyChanged(nameof(CanSend));
                OnPropertyChanged(nameof(IncludeRuntimelog));
            }
        }

        public bool CanSend
            => IncludeDatabase || IncludeRuntimelog;

        /// <summary>
        /// A new Command is built on every read, and the command itself does not consult CanSend.
        /// </summary>
        public ICommand SendReportCommand
            => new Command(async () =>
            {
                // The subject carries the current UTC time in the round-trip "O" format.
                var email = new EmailMessage(Contact, $"s.QUAD Analysis Report {DateTime.UtcNow:O}", Description);

                if (IncludeDatabase)
                {
                    email.Attachments.Add(new DatabaseEmailAttachment());
                }

                if (IncludeRuntimelog)
                {
                    email.Attachments.Add(new RuntimelogAttachment());
                }

                try
                {
                    emailService.SendEmail(email);
                }
                catch (Exception ex)
                {
                    await Locator.Current.GetService<IDialogService>().DisplayAlertAsync(Locator.Current.GetService<IApplication>().GetProductName(), ex.Message,
                        Locale.Instance.dialog_ok);
                }

                // Runs after a send or a handled failure, so the page closes either way.
                await navigationService.PopAsync(false);
            });
    }
}
