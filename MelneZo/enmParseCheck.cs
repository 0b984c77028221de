/*
 * The values exceed int.MaxValue, so the uint backing type is needed to hold them.
 */
namespace MelneZo
{
    public enum enmParseCheck : uint
    {
        PARSE_CHECKOK = 0x800400AA,
        PARSE_DUPLICATE = 0x800400AB,
        PARSE_MISSINGADDIN = 0x800400AC
    }
}
