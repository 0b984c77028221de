/*
 * WANT_ALL 0x0F ORs the four WANT_ bits only; CIF_WANT_TEXTINPUT 0x10 has to be added separately.
 */
namespace MelneZo
{
    public enum enmCustomControlFlags
    {
        WANT_ALL = 0x0F,
        WANT_MOUSECLICKS = 0x01,
        WANT_MOUSEMESSAGES = 0x02,
        WANT_COMMANDS = 0x04,
        WANT_SELCHANGE = 0x08,
        CIF_WANT_TEXTINPUT = 0x10
    }
}
