/*
 * Edit-restriction bits; CF_NOSIZE 0xF000 is the four NOSIZE side bits together, and CF_NOLAYOUT
 * 0xF200 adds CF_NOMOVE to them.
 */
namespace MelneZo
{
    public enum enmCtrlEditFlags
    {
        CF_DIALOG = 0x0001,
        CF_NODISPLAY = 0x0100,
        CF_NOMOVE = 0x0200,
        CF_NOSIZELEFT = 0x1000,
        CF_NOSIZETOP = 0x2000,
        CF_NOSIZERIGHT = 0x4000,
        CF_NOSIZEBOTTOM = 0x8000,
        CF_NOSIZE = 0xF000,
        CF_NOLAYOUT = 0xF200,
        CF_NOBOUND = 0x10000
    }
}
