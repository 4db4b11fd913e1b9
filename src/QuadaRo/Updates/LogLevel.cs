/*
 * Log writes an entry only on an exact level match, or when the setting is All or the entry is
 * Error.
 */
namespace QuadaRo.Updates
{
    public enum LogLevel
    {
        None,
        All,
        Debug,
        Info,
        Error
    }
}
