/*
 * Maps each MessageLevel to the Windows event log entry type used when writing it: Debug and Info
 * become Information, Error and Fatal both become Error, and Warn becomes Warning.
 */
using System.Diagnostics;
using telnorix.Base;

namespace telnorix.Log.ELog
{
    public static class MessageLevelExtensions
    {
        public static EventLogEntryType EventLogType(this MessageLevel value)
        {
            MessageLevel e = value;
            switch (e)
            {
                case MessageLevel.Debug:
                    return EventLogEntryType.Information;
                case MessageLevel.Error:
                    return EventLogEntryType.Error;
                case MessageLevel.Fatal:
                    return EventLogEntryType.Error;
                case MessageLevel.Info:
                    return EventLogEntryType.Information;
                case MessageLevel.Warn:
                    return EventLogEntryType.Warning;
                // Any other value, such as an undefined cast integer, falls back to Information.
                default:
                    return EventLogEntryType.Information;
            }
        }
    }
}
