/*
 * CSM_VIRTWND and CSM_VIRTWND_FIXED share 0x100, and CSM_VIRTWND_DYNAMIC 0x101 is CSM_VIRTWND |
 * CSM_DYNAMIC.
 */
namespace MelneZo
{
    public enum enmCustomEditorSizeMode
    {
        CSM_FIXED = 0x000,
        CSM_DYNAMIC = 0x001,
        CSM_MAXCLIENT = 0x002,
        CSM_VIRTWND = 0x100,
        CSM_VIRTWND_FIXED = 0x100,
        CSM_VIRTWND_DYNAMIC = 0x101
    }
}
