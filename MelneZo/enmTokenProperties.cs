/*
 * Defines named negative integer codes for token properties: value and text fields, identifiers,
 * class and style, control position and size, state flags, font, comment, length, segmentation and
 * tagging.
 */
namespace MelneZo
{
    /// <summary>
    /// Each member has an explicit value from -1 to -46, with -4 unassigned, so casting a member
    /// always yields its listed number.
    /// </summary>
    public enum enmTokenProperties
    {
        NUMBER = -1,
        TEXT = -2,
        OLDTEXT = -3,
        ID = -5,
        EXTID = -6,
        CLASS = -7,
        STYLE = -8,
        EXSTYLE = -9,
        CTL_X = -10,
        CTL_Y = -11,
        CTL_CX = -12,
        CTL_CY = -13,
        STATE_NEW = -14,
        STATE_READONLY = -15,
        STATE_CHANGED = -16,
        STATE_HIDDEN = -17,
        STATE_CORRECTION = -18,
        STATE_COORDCHANGED = -19,
        STATE_REVIEW = -20,
        STATE_TRANSLATED = -21,
        STATE_TAGGED = -22,
        CTL_PARENT = -23,
        FONT = -24,
        CTL_TOGGLE_ALIGNMENT = -25,
        CTL_MIRROR = -26,
        CTL_MIRROR_THIS = -27,
        INDEX = -28,
        CTL_CUSTOMDIALOG = -29,
        CTL_CUSTOMFONT = -30,
        VARIABLE_ID = -31,
        COMMENT = -32,
        MAXLENGTH = -33,
        DO_SEGMENT = -34,
        SEGMENT_NUMBER = -35,
        IS_FONT_TOKEN = -36,
        TAGMODE = -37,
        GROUP = -38,
        CTL_OPTIMAL_CX = -39,
        CTL_OPTIMAL_CY = -40,
        STATE_LOCKED = -41,
        PROP_MATCH_RATE = -42,
        /// <summary>
        /// Declared before STATE_DELETED, yet -44 comes after it numerically.
        /// </summary>
        STATE_INVISIBLE = -44,
        STATE_DELETED = -43,
        STATECOLOR = -45,
        TAGGED_TEXT = -46,
    }
}
