namespace MelneZo
{
    /// <summary>
    /// Predefined resource types
    /// </summary>
    public enum enmPredefinedResourceTypes
    {
        /// <summary>
        /// The values 13, 15 and 18 are not used.
        /// </summary>
        CURSOR = 1,
        BITMAP = 2,
        ICON = 3,
        MENU = 4,
        DIALOG = 5,
        STRING = 6,
        FONTDIR = 7,
        FONT = 8,
        ACCELERATOR = 9,
        RCDATA = 10,
        MESSAGETABLE = 11,
        GROUP_CURSOR = 12,
        GROUP_ICON = 14,
        VERSION = 16,
        DLGINCLUDE = 17,
        PLUGPLAY = 19,
        VXD = 20,
        ANICURSOR = 21,
        ANIICON = 22,
        HTML = 23,
        /// <summary>
        /// QUAROVIO_* types take 230 to 233, which sit between HTML (23) and DLGINIT (240).
        /// </summary>
        DLGINIT = 240,
        TOOLBAR = 241,
        QUAROVIO_STRINGTABLE = 230,
        QUAROVIO_ICONFILE = 231,
        QUAROVIO_CURSORFILE = 232,
        QUAROVIO_BITMAPFILE = 233
    }

    /// <summary>
    /// Resource file store type
    /// </summary>
    public enum enmResFileStoreType
    {
        /// <summary>
        /// This matches the RESFILE constants; DELETEONUPDATE is a bit that is OR'ed on.
        /// </summary>
        PROJECT = 1,
        SOURCELIST = 2,
        STRINGLIST = 3,
        DELETEONUPDATE = 0x0100
    };

    /// <summary>
    /// Normalized resource types
    /// </summary>
    /// <remarks>
    /// A normalized resource is a resource whose type is identified without taking the
    /// real resource type into account.
    /// For example, the has no DIALOG resource type. /For now, this may be the only
    /// reason for a custom resource type, however, additional ones may occur in the future.
    /// Information about the items on a screen can be determined using the GetTokenClassN()
    /// routine.</remarks>
    public enum enmResType : ushort
    {
        /// <summary>
        /// The values line up with the predefined resource type numbers for menu, dialog and
        /// string.
        /// </summary>
        TIRT_USER = 0x0,
        TIRT_MENU = 0x4,
        TIRT_DIALOG = 0x5,
        TIRT_STRING = 0x6,
        TIRT_ABBR = 0x9,
        TIRT_VER = 0x10
    }
}
