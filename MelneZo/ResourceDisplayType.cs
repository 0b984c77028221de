/*
 * The RDT_USE_STANDARD values combine an RDS_ standard bit with 0x0003, for example
 * RDT_USE_STANDARD_HTML 0x20003 = RDS_HTML | 0x3.
 */
namespace MelneZo
{
    /// <summary>
    /// Resource display type
    /// </summary>
    public enum ResourceDisplayType
    {
        RDT_DEFAULT = 0x0000,
        RDT_CUSTOM_CONTROLS = 0x0001,
        RDT_CUSTOM_EDITOR = 0x0002,
        RDT_USE_STANDARD_TEXT = 0x10003,
        RDT_USE_STANDARD_HTML = 0x20003,
        RDT_USE_STANDARD_HEX = 0x40003
    }
}
