namespace telnorix.Base
{
    /// <summary>
    /// Severity of a message handed to the loggers.
    /// </summary>
    public enum MessageLevel
    {
        Debug,
        Info,
        Warn,
        Warning = Warn,
        Error,
        ErrorMessage,
        Fatal
    }
}
