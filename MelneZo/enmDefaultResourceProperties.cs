/*
 * Resource property ids that reuse the enmResourceProperties values, and through them
 * QuarovioConstant's RSCPROP_ numbers, so a cast between the two enums keeps the number.
 */
namespace MelneZo
{
    /// <summary>
    /// Default resource properties
    /// </summary>
    public enum enmDefaultResourceProperties
    {
        CUSTOM_CONTROLS = enmResourceProperties.CUSTOM_CONTROLS /* = -20 */,
        CUSTOM_EDITOR = enmResourceProperties.CUSTOM_EDITOR,
        USE_AMPERSAND = enmResourceProperties.USE_AMPERSAND,
        LINKED_FONT = enmResourceProperties.LINKED_FONT,
        BINARY_DATA = enmResourceProperties.BINARY_DATA,
        STATE_TRANSLATED = enmResourceProperties.STATE_TRANSLATED,
        STATE_READONLY = enmResourceProperties.STATE_READONLY,
        STATE_HIDDEN = enmResourceProperties.STATE_HIDDEN,
        /// <summary>
        /// These two are literals with no RSCPROP_ constant behind them; changing a constant moves
        /// the other members but not these.
        /// </summary>
        FILE_PARSER = -44,
        RESOURCE_PARSER = -45,
        TOKENCOUNT = enmResourceProperties.TOKENCOUNT,
        RESTYPE = enmResourceProperties.RESTYPE,
        RESNAME = enmResourceProperties.RESNAME,
        NORMTYPE = enmResourceProperties.NORMTYPE,
        DO_SEGMENT = enmResourceProperties.DO_SEGMENT
    };
}
