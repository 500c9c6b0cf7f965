namespace Fendemex.Log.Slf4Net
{
    /// <summary>
    /// Ordered from least to most verbose: a logger at a level writes every entry whose level
    /// compares at or below it.
    /// </summary>
    public enum LogLevel
    {
        Fatal,

        Error,

        Warn,

        Info,

        Debug,
    }
}
