/*
 * Two independent bits; both together give 0x0003.
 */
namespace MelneZo
{
    public enum enmCtrlRectFlags
    {
        GCF_CLIENT = 0x0001,
        GCF_PIXELS = 0x0002
    }
}
