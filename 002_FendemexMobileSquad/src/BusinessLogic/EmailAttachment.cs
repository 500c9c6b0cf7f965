/*
 * Describes a file to attach to an email by its path and MIME type, and rejects blank values. Two
 * subclasses fix the path and type for the SQLite database and the runtime log.
 */
using System;
using System.IO;

namespace Fendemex.Mobile.Squad.BusinessLogic
{
    public class EmailAttachment
    {
        #region Properties

        public string FileName { get; }

        public string FilePath { get; }

        public string ContentType { get; }

        #endregion

        #region Constructors

        public EmailAttachment(string filePath, string contentType)
        {
            // Whitespace-only values are rejected too, and are reported as ArgumentNullException.
            if (string.IsNullOrWhiteSpace(filePath))
            {
                throw new ArgumentNullException(nameof(filePath));
            }

            if (string.IsNullOrWhiteSpace(contentType))
            {
                throw new ArgumentNullException(nameof(contentType));
            }

            FilePath = filePath;
            // Path.GetFileName keeps only the last segment, so "logs/runtime.log" gives
            // "runtime.log". The subclasses pass bare names, so their FilePath and FileName are
            // equal.
            FileName = Path.GetFileName(filePath);
            ContentType = contentType;
        }

        #endregion

        #region Methods

        public override string ToString()
        {
            return FilePath + " (" + ContentType + ")";
        }

        #endregion
    }

    public class DatabaseEmailAttachment : EmailAttachment
    {
        public DatabaseEmailAttachment() : base("sqlite.db", "application/x-sqlite3")
        {
        }
    }

    public class RuntimelogAttachment : EmailAttachment
    {
        public RuntimelogAttachment() : base("runtime.log", "text/plain")
        {
        }
    }
}
