/*
 * Mutable email draft holding recipients, subject, body and attachments, with a ToString for
 * logging.
 */
using Fendemex.Mobile.Squad.Core.Extensions;

using System.Collections.Generic;

namespace Fendemex.Mobile.Squad.BusinessLogic
{
    public class EmailMessage
    {
        #region Properties

        public string Message { get; set; }

        public List<EmailAttachment> Attachments { get; set; }

        public List<string> Recipients { get; set; }

        public string Subject { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Construction never leaves Subject, Message or either list null. A null or whitespace
        /// 'to' adds no recipient, so new EmailMessage() starts with an empty Recipients list.
        /// </summary>
        public EmailMessage(string to = null, string subject = null, string message = null)
        {
            Recipients = new List<string>();
            Attachments = new List<EmailAttachment>();

            Subject = subject ?? string.Empty;
            Message = message ?? string.Empty;

            if (!string.IsNullOrWhiteSpace(to))
            {
                Recipients.Add(to);
            }
        }

        #endregion

        #region Methods

        public override string ToString()
        {

            // Both lists are joined with ", " through ToCustomString.
            return string.Format(
                "EmailMessage; Recipients='{0}', Subject='{1}', Message='{2}', Attachments='{3}'",
                Recipients.ToCustomString(x => x, ", "),
                Subject,
                Message,
                Attachments.ToCustomString(x => x, ", "));
        }

        #endregion
    }
}
