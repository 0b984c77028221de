namespace MelneZo
{
    /// <summary>
    /// Standard resource displays
    /// </summary>
    public enum ResourceDisplayStandard
    {
        /// <summary>
        /// These values match the high bits of RDF_IMPLEMENT_STANDARD_* and RDT_USE_STANDARD_*.
        /// </summary>
        RDS_TEXT = 0x10000,
        RDS_HTML = 0x20000,
        RDS_HEX = 0x40000
    }
}
