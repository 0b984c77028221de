/*
 * Control class codes stored as ushort. The basic controls take 0x80 to 0x85, and the common
 * controls count up from 0x8000, so TICT_CC_DATETIMEPICK is 0x800D (32781), inside the ushort
 * limit of 65535.
 */
namespace MelneZo
{
    public enum enmCtrlType : ushort
    {

        TICT_USER = 0,
        TICT_BUTTON = 0x80,
        TICT_EDIT = 0x81,
        TICT_STATIC = 0x82,
        TICT_LISTBOX = 0x83,
        TICT_SCROLLBAR = 0x84,
        TICT_COMBOBOX = 0x85,
        /// <summary>
        /// Consecutive values from 0x8001, not bits, so they can't be combined.
        /// </summary>
        TICT_CC_HEADER = (0x8000 + 1),
        TICT_CC_LISTVIEW = (0x8000 + 2),
        TICT_CC_TREEVIEW = (0x8000 + 3),
        TICT_CC_COMBOBOXEX = (0x8000 + 4),
        TICT_CC_TABCONTROL = (0x8000 + 5),
        TICT_CC_TOOLTIPS = (0x8000 + 6),
        TICT_CC_TRACKBAR = (0x8000 + 7),
        TICT_CC_UPDOWN = (0x8000 + 8),
        TICT_CC_PROGRESS = (0x8000 + 9),
        TICT_CC_HOTKEY = (0x8000 + 10),
        TICT_CC_ANIMATE = (0x8000 + 11),
        TICT_CC_MONTHCAL = (0x8000 + 12),
        TICT_CC_DATETIMEPICK = (0x8000 + 13),

    }
}
