/*
 * Implements the logging interface on top of the sinks. Each public call first checks the current
 * threshold through the level function, and only then passes the entry to every sink in turn.
 * Plain messages use the ToString of the supplied object, format calls hand the format and
 * arguments on unformatted, and exception calls pass the exception along. A failure in one sink is
 * written to Trace and neither stops the remaining sinks nor reaches the caller.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Fendemex.Log.Slf4Net.Xamarin.Sinks;

namespace Fendemex.Log.Slf4Net.Xamarin
{
    internal class XamarinLogger : ILog
    {
        private readonly string name;
        /// <summary>
        /// Evaluated on every check rather than stored, so the threshold can change after the
        /// logger is created.
        /// </summary>
        private readonly Func<LogLevel> logLevelFunc;
        private readonly ICollection<ILogSink> logSinks;

        /// <summary>
        /// Requires a non-empty name and at least one sink; the collection is kept by reference.
        /// </summary>
        public XamarinLogger(string name, Func<LogLevel> logLevelFunc, ICollection<ILogSink> logSinks)
        {
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentNullException(nameof(name));
            }

            if (logLevelFunc == null)
            {
                throw new ArgumentNullException(nameof(logLevelFunc));
            }

            if (logSinks == null)
            {
                throw new ArgumentNullException(nameof(logSinks));
            }

            if (logSinks.Count < 1)
            {
                throw new ArgumentException("At least one log sink is required", nameof(logSinks));
            }

            this.name = name;
            this.logLevelFunc = logLevelFunc;
            this.logSinks = logSinks;
        }

        /// <summary>
        /// Each sink gets its own try block. An exception from one sink, such as the Android sink
        /// rejecting a level or a bad format string, is contained there, and the other sinks still
        /// receive the entry.
        /// </summary>
        private void WriteLogEntry(LogLevel level, string format, params object[] args)
        {
            foreach (ILogSink logSink in logSinks)
            {
                try
                {
                    logSink.WriteLogEntry(level, name, format, args);
                }
                catch (Exception e)
                {
                    // The report includes the raw format string, not the formatted text, followed
                    // by the caught exception.
                    Trace.WriteLine(String.Format("Failed to write log entry; level='{0}', name='{1}', message='{2}'",
                                                  level, name, format) + Environment.NewLine + e);
                }
            }
        }

        /// <summary>
        /// Same per-sink isolation as above, for the message-with-exception overload. A null
        /// exception is allowed, and sinks then write the message alone.
        /// </summary>
        private void WriteLogEntry(LogLevel level, string message, Exception exception)
        {
            foreach (ILogSink logSink in logSinks)
            {
                try
                {
                    logSink.WriteLogEntry(level, name, message, exception);
                }
                catch (Exception e)
                {
                    Trace.WriteLine(String.Format("Failed to write log entry; level='{0}', name='{1}', message='{2}'",
                                                  level, name, message) + Environment.NewLine + e);
                }
            }
        }

        /// <summary>
        /// Each level is enabled when the current threshold compares greater than or equal to it,
        /// so these checks rely on the ordering of the LogLevel values.
        /// </summary>
        public bool IsDebugEnabled => logLevelFunc() >= LogLevel.Debug;
        public bool IsInfoEnabled => logLevelFunc() >= LogLevel.Info;
        public bool IsWarnEnabled => logLevelFunc() >= LogLevel.Warn;
        public bool IsErrorEnabled => logLevelFunc() >= LogLevel.Error;
        public bool IsFatalEnabled => logLevelFunc() >= LogLevel.Fatal;

        public void Debug(object message)
        {
            if (IsDebugEnabled)
            {
                // With only a string, this call binds to the params overload with an empty
                // argument array. Sinks therefore write the text as is, and braces in it are not
                // parsed as placeholders.
                WriteLogEntry(LogLevel.Debug, message.ToString());
            }
        }

        public void Debug(object message, Exception exception)
        {
            if (IsDebugEnabled)
            {
                // With an exception argument this binds to the Exception overload, because an
                // exact parameter type is a better match than the params form.
                WriteLogEntry(LogLevel.Debug, message.ToString(), exception);
            }
        }

        public void DebugFormat(string format, object arg0)
        {
            if (IsDebugEnabled)
            {
                // The single argument is wrapped into a one-element array by the params call.
                WriteLogEntry(LogLevel.Debug, format, arg0);
            }
        }

        public void DebugFormat(string format, params object[] args)
        {
            if (IsDebugEnabled)
            {
                // The caller's array is passed on; a null or empty array makes the sinks use the
                // format string unformatted.
                WriteLogEntry(LogLevel.Debug, format, args);
            }
        }

        /// <summary>
        /// Info, Warn, Error and Fatal below follow the same pattern as Debug, differing only in
        /// the level checked and passed.
        /// </summary>
        public void Info(object message)
        {
            if (IsInfoEnabled)
            {
                WriteLogEntry(LogLevel.Info, message.ToString());
            }
        }

        public void Info(object message, Exception exception)
        {
            if (IsInfoEnabled)
            {
                WriteLogEntry(LogLevel.Info, message.ToString(), exception);
            }
        }

        public void InfoFormat(string format, object arg0)
        {
            if (IsInfoEnabled)
            {
                WriteLogEntry(LogLevel.Info, format, arg0);
            }
        }

        public void InfoFormat(string format, params object[] args)
        {
            if (IsInfoEnabled)
            {
                WriteLogEntry(LogLevel.Info, format, args);
            }
        }

        public void Warn(object message)
        {
            if (IsWarnEnabled)
            {
                WriteLogEntry(LogLevel.Warn, message.ToString());
            }
        }

        public void Warn(object message, Exception exception)
        {
            if (IsWarnEnabled)
            {
                WriteLogEntry(LogLevel.Warn, message.ToString(), exception);
            }
        }

        public void WarnFormat(string format, object arg0)
        {
            if (IsWarnEnabled)
            {
                WriteLogEntry(LogLevel.Warn, format, arg0);
            }
        }

        public void WarnFormat(string format, params object[] args)
        {
            if (IsWarnEnabled)
            {
                WriteLogEntry(LogLevel.Warn, format, args);
            }
        }

        public void Error(object message)
        {
            if (IsErrorEnabled)
            {
                WriteLogEntry(LogLevel.Error, message.ToString());
            }
        }

        public void Error(object message, Exception exception)
        {
            if (IsErrorEnabled)
            {
                WriteLogEntry(LogLevel.Error, message.ToString(), exception);
            }
        }

        public void ErrorFormat(string format, object arg0)
        {
            if (IsErrorEnabled)
            {
                WriteLogEntry(LogLevel.Error, format, arg0);
            }
        }

        public void ErrorFormat(string format, params object[] args)
        {
            if (IsErrorEnabled)
            {
                WriteLogEntry(LogLevel.Error, format, args);
            }
        }

        public void Fatal(object message)
        {
            if (IsFatalEnabled)
            {
                WriteLogEntry(LogLevel.Fatal, message.ToString());
            }
        }

        public void Fatal(object message, Exception exception)
        {
            if (IsFatalEnabled)
            {
                WriteLogEntry(LogLevel.Fatal, message.ToString(), exception);
            }
        }

        public void FatalFormat(string format, object arg0)
        {
            if (IsFatalEnabled)
            {
                WriteLogEntry(LogLevel.Fatal, format, arg0);
            }
        }

        public void FatalFormat(string format, params object[] args)
        {
            if (IsFatalEnabled)
            {
                WriteLogEntry(LogLevel.Fatal, format, args);
            }
        }
    }
}
