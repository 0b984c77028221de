/*
 * Resource property ids taken from QuarovioConstant's RSCPROP_ constants, so the enum and the
 * constants share one set of numbers, and enmDefaultResourceProperties copies these members in
 * turn. The ids use -1 to -4, -20 to -28 and -34.
 */
namespace MelneZo
{

    /// <summary>
    /// Resource properties
    /// </summary>
    public enum enmResourceProperties
    {
        /// <summary>
        /// Not in numeric order; for example LINKED_FONT is -24 but comes before STATE_TRANSLATED
        /// -26.
        /// </summary>
        TOKENCOUNT = QuarovioConstant.RSCPROP_TOKENCOUNT,
        RESTYPE = QuarovioConstant.RSCPROP_RESTYPE,
        RESNAME = QuarovioConstant.RSCPROP_RESNAME,
        NORMTYPE = QuarovioConstant.RSCPROP_NORMTYPE,
        CUSTOM_CONTROLS = QuarovioConstant.RSCPROP_CUSTOM_CONTROLS,
        CUSTOM_EDITOR = QuarovioConstant.RSCPROP_CUSTOM_EDITOR,
        USE_AMPERSAND = QuarovioConstant.RSCPROP_USE_AMPERSAND,
        LINKED_FONT = QuarovioConstant.RSCPROP_LINKED_FONT,
        BINARY_DATA = QuarovioConstant.RSCPROP_BINARY_DATA,
        STATE_TRANSLATED = QuarovioConstant.RSCPROP_STATE_TRANSLATED,
        STATE_READONLY = QuarovioConstant.RSCPROP_STATE_READONLY,
        STATE_HIDDEN = QuarovioConstant.RSCPROP_STATE_HIDDEN,
        DO_SEGMENT = QuarovioConstant.RSCPROP_DO_SEGMENT
    };
}
