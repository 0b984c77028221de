/*
 * Token state bits; TIF_TRANSLATED | TIF_READONLY gives 0x0006.
 */
namespace MelneZo
{
    public enum enmTokenFlags
    {
        TIF_MNEMONIC = 0x0001,
        TIF_TRANSLATED = 0x0002,
        TIF_READONLY = 0x0004,
        TIF_HIDDEN = 0x0008
    };
}
