/*
 * Style bits; both together give 0x0003.
 */
namespace MelneZo
{
    public enum enmQUASATOStyle
    {
        PAISTYLE_SETUPDATA = 0x0001,
        PAISTYLE_DONGLE = 0x0002
    }
}
