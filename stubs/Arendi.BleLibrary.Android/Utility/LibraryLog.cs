// Stand-in for the logging hook of the Arendi library: where its log lines go.
using System;

namespace Arendi.BleLibrary.Utility
{
    public enum LibraryLogLevel
    {
        Error,
        Warning,
        Info,
        Debug,
    }

    public static class LibraryLog
    {
        /// <summary>
        /// Gets each log line of the library: its level, the full name of the type that wrote it,
        /// and the text. While null, the lines are dropped.
        /// </summary>
        public static Action<LibraryLogLevel, string, string> Handler { get; set; }

        internal static void Write(LibraryLogLevel level, Type source, string message) => Handler?.Invoke(level, source.FullName, message);
    }
}
