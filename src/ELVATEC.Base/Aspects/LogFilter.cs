namespace ELVATEC.Base.Aspects
{
    /// <summary>
    /// Log level an aspect writes at.
    /// </summary>
    public enum LogFilter
    {
        /// <summary>
        /// The only level, value 0, which LogAroundMethodAspectAttribute.Filter carries as an int.
        /// </summary>
        Debug
    }
}
