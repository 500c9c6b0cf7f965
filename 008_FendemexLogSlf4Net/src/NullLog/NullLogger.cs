/*
 * Implements the logger contract as a no-op: each level reports disabled and each write method
 * returns at once, so code that logs runs unchanged when nothing should be recorded.
 */
using System;

namespace Fendemex.Log.Slf4Net.NullLog
{
    /// <summary>
    /// Logger of <see cref="NullLogProvider"/>: every level is disabled and every entry is dropped.
    /// </summary>
    public class NullLogger : ILog
    {
        /// <summary>
        /// Returning false lets callers that test these guards skip building their messages
        /// altogether.
        /// </summary>
        public bool IsDebugEnabled => false;
        public bool IsInfoEnabled => false;
        public bool IsWarnEnabled => false;
        public bool IsErrorEnabled => false;
        public bool IsFatalEnabled => false;

        /// <summary>
        /// The bodies never read their arguments, so a null message, format or args array never
        /// throws here, and a malformed format string goes unnoticed because it is never parsed.
        /// </summary>
        public void Debug(object message) { }
        public void Debug(object message, Exception exception) { }
        public void DebugFormat(string format, object arg0) { }
        public void DebugFormat(string format, params object[] args) { }

        public void Info(object message) { }
        public void Info(object message, Exception exception) { }
        public void InfoFormat(string format, object arg0) { }
        public void InfoFormat(string format, params object[] args) { }

        public void Warn(object message) { }
        public void Warn(object message, Exception exception) { }
        public void WarnFormat(string format, object arg0) { }
        public void WarnFormat(string format, params object[] args) { }

        public void Error(object message) { }
        public void Error(object message, Exception exception) { }
        public void ErrorFormat(string format, object arg0) { }
        public void ErrorFormat(string format, params object[] args) { }

        public void Fatal(object message) { }
        public void Fatal(object message, Exception exception) { }
        public void FatalFormat(string format, object arg0) { }
        public void FatalFormat(string format, params object[] args) { }
    }
}
