namespace MelneZo
{
    /// <summary>
    /// Addin property identifications
    /// </summary>
    public enum ATProperties
    {
        /// <summary>
        /// The values are taken from QuarovioConstant, so the two lists can't drift apart.
        /// </summary>
        EMPTYRSC_DLL = QuarovioConstant.ATPROP_EMPTYRSC_DLL,
        QUAROVIO_VERSION = QuarovioConstant.ATPROP_QUAROVIO_VERSION,
        QUAROVIO_BUILD = QuarovioConstant.ATPROP_QUAROVIO_BUILD,
        USER_NAME = QuarovioConstant.ATPROP_USER_NAME,
        USER_FULLNAME = QuarovioConstant.ATPROP_USER_FULLNAME,
        USER_COMMENT = QuarovioConstant.ATPROP_USER_COMMENT,
        EDITION = QuarovioConstant.ATPROP_EDITION
    };
}
