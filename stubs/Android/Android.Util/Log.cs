// Stand-in for Android.Util.Log: writes each line to the console as logcat shows it.
using System;

namespace Android.Util
{
    public enum LogPriority
    {
        Verbose = 2,
        Debug = 3,
        Info = 4,
        Warn = 5,
        Error = 6,
        Assert = 7,
    }

    public static class Log
    {
        public static int WriteLine(LogPriority priority, string tag, string msg)
        {
            string line = $"{priority.ToString()[0]}/{tag}: {msg}";
            Console.WriteLine(line);
            // Returns the line's character count, not Android's count of bytes written.
            return line.Length;
        }

        public static int WriteLine(LogPriority priority, string tag, string format, params object[] args)
        {
            return WriteLine(priority, tag, args != null && args.Length > 0 ? string.Format(format, args) : format);
        }
    }
}
