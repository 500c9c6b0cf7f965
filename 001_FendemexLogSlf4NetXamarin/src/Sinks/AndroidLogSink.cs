/*
 * Forwards log entries to the Android system log, translating the library's levels into Android
 * log priorities and using the logger name as the tag. Android's Log.WriteLine formats the text
 * only when there are arguments. An exception is appended to the message text.
 */
using System;
using Android.Util;

namespace Fendemex.Log.Slf4Net.Xamarin.Sinks
{
    public class AndroidLogSink : ILogSink
    {
        /// <summary>
        /// Fatal has no direct Android counterpart and becomes Assert. A level outside these five
        /// throws ArgumentException, which XamarinLogger catches and reports through Trace.
        /// </summary>
        private LogPriority ConvertToLogPriority(LogLevel logLevel)
        {
            switch (logLevel)
            {
                case LogLevel.Debug:
                    return LogPriority.Debug;

                case LogLevel.Info:
                    return LogPriority.Info;

                case LogLevel.Warn:
                    return LogPriority.Warn;

                case LogLevel.Error:
                    return LogPriority.Error;

                case LogLevel.Fatal:
                    return LogPriority.Assert;

                default:
                    throw new ArgumentException($"LogLevel {logLevel} is not supported", nameof(logLevel));
            }
        }

        public void WriteLogEntry(LogLevel level, string name, string format, params object[] args)
        {
            // Without arguments the text is passed unformatted, so braces in a plain message are
            // not treated as placeholders.
            if (args == null || args.Length == 0)
            {
                global::Android.Util.Log.WriteLine(ConvertToLogPriority(level), name, format);
                return;
            }

            global::Android.Util.Log.WriteLine(ConvertToLogPriority(level), name, format, args);
        }

        public void WriteLogEntry(LogLevel level, string name, string message, Exception exception)
        {
            if (exception != null)
            {
                // The exception's ToString output, which includes its type, message and stack
                // trace, goes on the line after the message.
                message += Environment.NewLine + exception;
            }

            global::Android.Util.Log.WriteLine(ConvertToLogPriority(level), name, message);
        }
    }
}
