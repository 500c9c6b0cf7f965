/*
 * Contract each sink fulfils: a format string with arguments, or a message with an optional
 * exception.
 */
using System;

namespace Fendemex.Log.Slf4Net.Xamarin.Sinks
{
    public interface ILogSink
    {
        void WriteLogEntry(LogLevel level, string name, string format, params object[] args);

        void WriteLogEntry(LogLevel level, string name, string message, Exception exception);
    }
}
