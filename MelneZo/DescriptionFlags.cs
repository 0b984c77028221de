namespace MelneZo
{
    /// <summary>
    /// Bit 0x0002 is unused; LINKONLY (0x0200) is present here but missing from
    /// QUASATODescriptionFlags.
    /// </summary>
    public enum DescriptionFlags
    {
        PAIDESC_NUMBER = 0x0001,
        PAIDESC_NORSC = 0x0004,
        PAIDESC_TITLE = 0x0008,
        PAIDESC_TEXT = 0x0010,
        PAIDESC_TEXTABBR = 0x0020,
        PAIDESC_LINK = 0x0040,
        PAIDESC_HIDDENLINK = 0x0080,
        PAIDESC_LINKONLY = 0x0200,
        PAIDESC_NOPREFIX = 0x0100
    }
}
