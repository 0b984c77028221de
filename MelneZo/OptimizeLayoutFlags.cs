/*
 * Independent layout option bits; both together give 0x003.
 */
namespace MelneZo
{
    public enum OptimizeLayoutFlags
    {
        OLF_STARTFROMSOURCE = 0x001,
        OLF_ALLOWSMALLER = 0x002
    }
}
