/*
 * MFM_SINGLE and MFM_SEPARATE are both 0, MFM_ALLOWMULTI and MFM_CAN_COLLECT are both 1, and
 * 0x0003 is 0x0001 | 0x0002.
 */
namespace MelneZo
{
    public enum enmMultiFileMode
    {
        MFM_SINGLE = 0x0000,
        MFM_SEPARATE = 0x0000,
        MFM_ALLOWMULTI = 0x0001,
        MFM_MULTI = 0x0002,
        MFM_CAN_COLLECT = 0x0001,
        MFM_CAN_COLLECT_LANGUAGE = 0x0003
    }
}
