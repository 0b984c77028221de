/*
 * Bit flags naming add-in kinds; each member is a single distinct bit from 0x0001 up to 0x100, so
 * one add-in can combine several kinds with OR.
 */
namespace MelneZo
{
    /// <summary>
    /// Addin type definition
    /// </summary>
    public enum AddinType
    {
        PAITYPE_EXPORT = 0x0001,
        PAITYPE_IMPORT = 0x0002,
        PAITYPE_CUSTOMRSC = 0x0004,
        PAITYPE_CUSTOMPARSER = 0x0008,
        PAITYPE_TRANSLATE = 0x0010,
        PAITYPE_SPELLCHECK = 0x0020,
        PAITYPE_SEGMENTER = 0x0040,
        PAITYPE_TOOLS = 0x0080,
        PAITYPE_INTERNAL = 0x100
    }
}
