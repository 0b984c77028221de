namespace MelneZo
{
    /// <summary>
    /// Log message type
    /// </summary>
    public enum ATLogType
    {
        /// <summary>
        /// The values start at 1, so 0 is not a valid log type.
        /// </summary>
        PAILOG_INFO = 1,
        PAILOG_ERROR = 2,
        PAILOG_SUCCESS = 3
    };
}
