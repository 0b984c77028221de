/*
 * Enum views over QuarovioConstant's PDT_ data type codes and PDF_ property flags, so every member
 * has the same number as its constant; the PDT_ types are exclusive values, while the PDF_ flags
 * are single bits.
 */
namespace MelneZo
{
    /// <summary>
    /// Property Data Types Definitions
    /// </summary>
    public enum PropertyTypeDefinitions
    {
        UNDEFINED = QuarovioConstant.PDT_UNDEFINED,
        STRING = QuarovioConstant.PDT_STRING,
        INTEGER = QuarovioConstant.PDT_INTEGER,
        BOOLEAN = QuarovioConstant.PDT_BOOLEAN,
        FONT = QuarovioConstant.PDT_FONT,
        RGB = QuarovioConstant.PDT_RGB,
        CHOICE = QuarovioConstant.PDT_CHOICE,
        BITFIELD = QuarovioConstant.PDT_BITFIELD,
        CUSTOM = QuarovioConstant.PDT_CUSTOM
    };

    /// <summary>
    /// Single-bit flags that combine with OR, for example READONLY | SETUP is 0x0009.
    /// </summary>
    public enum PropertyFlags
    {
        READONLY = QuarovioConstant.PDF_READONLY,
        HIDDEN = QuarovioConstant.PDF_HIDDEN,
        CONSTANT = QuarovioConstant.PDF_CONSTANT,
        SETUP = QuarovioConstant.PDF_SETUP
    };
}
