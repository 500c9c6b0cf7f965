/*
 * Severity of a reported exception, from Critical as zero to Information.
 */
namespace Fendemex.Mobile.Squad.Core.Logs
{
    public enum SeverityLevel
    {
        Critical,

        Error,

        Warning,

        Information,
    }
}
