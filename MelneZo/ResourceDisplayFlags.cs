/*
 * Display flags; each RDF_IMPLEMENT_STANDARD value is an RDS_ standard bit OR 0x0008, for example
 * 0x40008 = RDS_HEX | 0x8.
 */
namespace MelneZo
{
    public enum ResourceDisplayFlags
    {
        RDF_IMPLEMENT_STANDARD_HEX = 0x40008,
        RDF_IMPLEMENT_STANDARD_HTML = 0x20008,
        RDF_IMPLEMENT_STANDARD_TEXT = 0x10008,
        RDF_USE_SOURCE_DATA = 0x0004,
        RDF_TRANSLATION_LIST = 0x0002,
        RDF_SOURCE_LIST = 0x0001
    }
}
