/*
 * The values exceed int.MaxValue, so the uint backing type is needed.
 */
namespace MelneZo
{
    public enum enmResourceScan : uint
    {
        RSC_NOSCAN = 0x800400A0,
        RSC_MEMORY = 0x800400A1,
        RSC_SCANERROR = 0x800400A2
    }
}
