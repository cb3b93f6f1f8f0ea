namespace telnorix.Base.Interfaces
{
    /// <summary>
    /// A log target, exported through MEF.
    /// </summary>
    public interface ILogger
    {
        void LogMessage(MessageLevel level, string message);

        void LogMessage(string source, MessageLevel level, string message);
    }
}
