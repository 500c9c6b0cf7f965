/*
 * Sends email through an installed Android mail app. It builds an ACTION_SEND intent, or
 * ACTION_SEND_MULTIPLE when there are several attachments, typed message/rfc822. It then checks
 * that some activity can handle the intent and fills in recipients, subject, text and attachment
 * URIs. The activity is started from the application context. Database and runtime log attachments
 * map to the paths given at construction, and all attachment files are shared as FileProvider
 * content URIs.
 */
using System;
using System.Linq;
using System.IO;
using Android.Content;
using Android.OS;
using AndroidApp = Android.App.Application;
using AndroidUri = Android.Net.Uri;
using Fendemex.Mobile.Squad.BusinessLogic;
using AndroidFileProvider = Android.Support.V4.Content.FileProvider;
using Fendemex.Log.Slf4Net;
using Fendemex.Mobile.Squad.Core.Extensions;

namespace Fendemex.Mobile.Squad.Android.Services
{
    public class EmailService : IEmailService
    {
        private readonly string databasePath;
        private readonly string runtimelogPath;

        public EmailService(string databasePath, string runtimelogPath) 
        {
            this.databasePath = databasePath;
            this.runtimelogPath = runtimelogPath;
        }

        public bool CanSendEmail
        {
            // Checks with a bare send intent that has no message, so the answer does not depend on
            // any attachments.
            get { return CanSend(ResolveSendIntent()); }
        }

        public void SendEmail(EmailMessage email)
        {
            if (email == null)
            {
                throw new ArgumentNullException(nameof(email));
            }

            Intent intent = ResolveSendIntent(email);

            // When no app can handle the intent, nothing is sent and no exception or result
            // reports it.
            if (CanSend(intent))
            {
                if (email.Recipients.Any())
                {
                    intent.PutExtra(Intent.ExtraEmail, email.Recipients.ToArray());
                }

                intent.PutExtra(Intent.ExtraSubject, email.Subject);
                intent.PutExtra(Intent.ExtraText, email.Message);

                if (email.Attachments.Count > 0)
                {
                    // Each attachment becomes a content URI. One URI is passed as a single
                    // parcelable and several as a list, matching the action chosen in
                    // ResolveSendIntent.
                    var attachments = email.Attachments.Select(ResolveAttachment).Cast<IParcelable>().ToList();

                    if (attachments.Count > 1)
                    {
                        intent.PutParcelableArrayListExtra(Intent.ExtraStream, attachments);
                    }
                    else
                    {
                        intent.PutExtra(Intent.ExtraStream, attachments[0]);
                    }

                    // Lets the receiving mail app read the shared content URIs.
                    intent.AddFlags(ActivityFlags.GrantReadUriPermission);
                }

                // Needed because the activity is started from the application context, not from an
                // activity. Added to the read grant above, which setting the flags would drop.
                intent.AddFlags(ActivityFlags.NewTask);

                AndroidApp.Context.StartActivity(intent);
            }
        }

        private bool CanSend(Intent emailIntent)
        {
            return emailIntent.ResolveActivity(AndroidApp.Context.PackageManager) != null;
        }

        private Intent ResolveSendIntent(EmailMessage email = null)
        {
            string action = Intent.ActionSend;

            // use SEND_MULTIPLE for attachments -> more than one per attachment needed!
            if (email != null && email.Attachments.Count > 1)
            {
                action = Intent.ActionSendMultiple;
            }

            var intent = new Intent(action);
            intent.SetType("message/rfc822"); // only show email apps
            return intent;
        }

        private AndroidUri ResolveAttachment(EmailAttachment attachment)
        {
            string filePath = null;
            // Database and runtime log attachments ignore their own path and use the one given to
            // the constructor; every other type uses FilePath.
            if (attachment is DatabaseEmailAttachment)
            {
                filePath = databasePath;
            }
            else if (attachment is RuntimelogAttachment)
            {
                filePath = runtimelogPath;
            }
            else
            {
                filePath = attachment.FilePath;
            }

            // The authority is the package name plus ".fileprovider", so package "com.example.app"
            // gives "com.example.app.fileprovider". A provider with that authority must be
            // declared in the manifest.
            return AndroidFileProvider.GetUriForFile(
                AndroidApp.Context,
                AndroidApp.Context.PackageName + ".fileprovider",
                new Java.IO.File(filePath));
        }
    }
}
