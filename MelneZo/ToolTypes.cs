/*
 * Tool kind bits grouped by hex digit: project in the lowest digit, source resource and string in
 * the second, translation in the third, and the view kinds from TT_MENU upward.
 */
namespace MelneZo
{
    /// <summary>
    /// Tool properties
    /// used on IPAINetTools.GetToolInfo method call
    /// </summary>
    public enum ToolTypes : uint
    {
        /// <summary>
        /// Zero carries no bit, so a bitwise AND test never detects it.
        /// </summary>
        TT_ALL = 0x000000,
        TT_PROJECT = 0x000001,
        TT_SRCRES = 0x000010,
        TT_SRCSTRING = 0x000020,
        TT_TRNRES = 0x000100,
        TT_TRNSTRING = 0x000200,
        TT_MENU = 0x001000,
        TT_STRINGLIST = 0x002000,
        TT_RESOURCEEDITOR = 0x004000,
        TT_OPTIMIZELAYOUT = 0x008000,
        TT_EXTPROJECT = 0x010000,
        TT_RESOURCEDISPLAY = 0x020000,
        TT_TAGGING = 0x040000
    }
}
