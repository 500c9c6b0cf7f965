/*
 * Appends timestamped log lines to one text file and keeps its size bounded. After each write, and
 * once at construction if the file already exists, a file over the size limit is cut down to its
 * newest part. Both interface overloads build a single line and funnel into the string overload.
 * That overload holds a lock across the append and the compaction, so calls on one instance do not
 * interleave them.
 */
using System;
using System.IO;

namespace Fendemex.Log.Slf4Net.Xamarin.Sinks
{
    public class FileLogSink : ILogSink
    {
        private readonly object fileAccessLock = new object();
        private readonly string filePath;
        private readonly int maxFileSizeKb;
        /// <summary>
        /// Percentage of the file dropped from the front when compacting, limited to 10 through 90.
        /// </summary>
        private readonly int compactByPercent;

        public FileLogSink(string filePath, int maxFileSizeKb = 1000, int compactByPercent = 50)
        {
            if (string.IsNullOrEmpty(filePath))
            {
                throw new ArgumentNullException(nameof(filePath));
            }

            if (maxFileSizeKb < 1)
            {
                throw new ArgumentException(string.Format("{0} must be greater than zero.", maxFileSizeKb), nameof(maxFileSizeKb));
            }

            if (compactByPercent < 10 || compactByPercent > 90)
            {
                throw new ArgumentException(string.Format("{0} must be between 10 and 90 percent.", compactByPercent), nameof(compactByPercent));
            }

            this.filePath = filePath;
            this.maxFileSizeKb = maxFileSizeKb;
            this.compactByPercent = compactByPercent;

            if (File.Exists(filePath))
            {
                // Trims a log left oversized by an earlier run before the first write.
                CompactLogFileIfNecessary();
            }
        }

        public void WriteLogEntry(string message)
        {
            lock (fileAccessLock)
            {
                File.AppendAllText(filePath, message + Environment.NewLine);

                CompactLogFileIfNecessary();
            }
        }

        private void CompactLogFileIfNecessary()
        {
            long fileSizeBytes = new FileInfo(filePath).Length;

            // For example, maxFileSizeKb 1000 gives a limit of 1,024,000 bytes. With
            // compactByPercent 50, a 1,100,000-byte file is read from offset 550,000, keeping its
            // last 550,000 bytes.
            if (fileSizeBytes > maxFileSizeKb*1024)
            {
                string logFileContent;

                using (FileStream fileStream = File.OpenRead(filePath))
                {
                    using (var streamReader = new StreamReader(fileStream))
                    {
                        // The reader has not read anything yet, so moving the underlying stream
                        // first makes ReadToEnd start at the cut point.
                        fileStream.Seek(fileSizeBytes*(100 - compactByPercent)/100, SeekOrigin.Begin);
                        logFileContent = streamReader.ReadToEnd();
                    }
                }

                File.WriteAllText(filePath, logFileContent);
            }
        }

        public void WriteLogEntry(LogLevel level, string name, string format, params object[] args)
        {
            string message = args != null && args.Length > 0
                                 ? String.Format(format, args)
                                 : format;

            // Line layout is a round-trip UTC timestamp, the logger name, the upper-cased level,
            // then the message.
            WriteLogEntry(String.Format("{0:O} {1} {2}: {3}", DateTime.UtcNow, name, level.ToString().ToUpper(), message));
        }

        public void WriteLogEntry(LogLevel level, string name, string message, Exception exception)
        {
            if (exception != null)
            {
                message += Environment.NewLine + exception;
            }

            WriteLogEntry(String.Format("{0:O} {1} {2}: {3}", DateTime.UtcNow, name, level.ToString().ToUpper(), message));
        }
    }
}
