/*
 * Two enums with identical members and values, all copied from QuarovioConstant's CFPROP_ numbers,
 * so a cast from one to the other keeps both number and name. The members fall into blocks: the
 * extra-language bounds and parser settings lie far below zero, the target options span -20 to
 * -29, the source options -10 to -19, and the basic file and language settings -1 to -9.
 */
namespace MelneZo
{
    public enum enmCFProperties
    {
        /// <summary>
        /// EXTLANG_0 (-1255) is the lower end and EXTLANG_MAX (-1000) the upper end of a 256-id
        /// block, -1255 through -1000 inclusive.
        /// </summary>
        EXTLANG_MAX = QuarovioConstant.CFPROP_EXTLANG_MAX,
        EXTLANG_0 = QuarovioConstant.CFPROP_EXTLANG_0,
        /// <summary>
        /// PARSER -51 and SOURCELANGCODEPAGE -50 lie outside both option ranges below.
        /// </summary>
        PARSER = QuarovioConstant.CFPROP_PARSER,
        SOURCELANGCODEPAGE = QuarovioConstant.CFPROP_SOURCELANGCODEPAGE,

        /// <summary>
        /// TARGETOPT_FIRST (-29) is numerically below TARGETOPT_LAST (-20), so a range test reads
        /// FIRST &lt;= id &amp;&amp; id &lt;= LAST; TARGETOPT_TAG_VERSION -23 passes and
        /// SOURCEOPT_MFC -10 fails.
        /// </summary>
        TARGETOPT_LAST = QuarovioConstant.CFPROP_TARGETOPT_LAST,
        TARGETOPT_FIRST = QuarovioConstant.CFPROP_TARGETOPT_FIRST,
        /// <summary>
        /// Six named target options fill -20 to -25; -26 to -29 lie inside the range without a name
        /// here.
        /// </summary>
        TARGETOPT_KEEP_NEUTRAL = QuarovioConstant.CFPROP_TARGETOPT_KEEP_NEUTRAL,
        TARGETOPT_WRITE_LRM = QuarovioConstant.CFPROP_TARGETOPT_WRITE_LRM,
        TARGETOPT_TAG_VERSION = QuarovioConstant.CFPROP_TARGETOPT_TAG_VERSION,
        TARGETOPT_RSC_DLL = QuarovioConstant.CFPROP_TARGETOPT_RSC_DLL,
        TARGETOPT_ORIGINAL_LANG = QuarovioConstant.CFPROP_TARGETOPT_ORIGINAL_LANG,
        TARGETOPT_KEEP_RSC = QuarovioConstant.CFPROP_TARGETOPT_KEEP_RSC,

        /// <summary>
        /// SOURCEOPT_FIRST -19 to SOURCEOPT_LAST -10 bound the source options in the same way; the
        /// named ones fill -10 to -14.
        /// </summary>
        SOURCEOPT_LAST = QuarovioConstant.CFPROP_SOURCEOPT_LAST,
        SOURCEOPT_FIRST = QuarovioConstant.CFPROP_SOURCEOPT_FIRST,
        SOURCEOPT_EXTRACT_BINARIES = QuarovioConstant.CFPROP_SOURCEOPT_EXTRACT_BINARIES,
        SOURCEOPT_EXTRACT_ICONS = QuarovioConstant.CFPROP_SOURCEOPT_EXTRACT_ICONS,
        SOURCEOPT_EXTRACT_BITMAPS = QuarovioConstant.CFPROP_SOURCEOPT_EXTRACT_BITMAPS,
        SOURCEOPT_PASSLIB = QuarovioConstant.CFPROP_SOURCEOPT_PASSLIB,
        SOURCEOPT_MFC = QuarovioConstant.CFPROP_SOURCEOPT_MFC,
        /// <summary>
        /// -9 down to -1: title, code pages, languages, extra language count, files and action.
        /// </summary>
        SOURCETITLE = QuarovioConstant.CFPROP_SOURCETITLE,
        TARGETCODEPAGE = QuarovioConstant.CFPROP_TARGETCODEPAGE,
        SOURCECODEPAGE = QuarovioConstant.CFPROP_SOURCECODEPAGE,
        TARGETLANGUAGE = QuarovioConstant.CFPROP_TARGETLANGUAGE,
        SOURCELANGUAGE = QuarovioConstant.CFPROP_SOURCELANGUAGE,
        EXTLANGCOUNT = QuarovioConstant.CFPROP_EXTLANGCOUNT,
        TARGETFILE = QuarovioConstant.CFPROP_TARGETFILE,
        SOURCEFILE = QuarovioConstant.CFPROP_SOURCEFILE,
        ACTION = QuarovioConstant.CFPROP_ACTION,
    }

    /// <summary>
    /// Repeats enmCFProperties member for member; a change to one needs the same change to the
    /// other, or casts between them no longer line up.
    /// </summary>
    public enum enmFOProperties
    {
        EXTLANG_MAX = QuarovioConstant.CFPROP_EXTLANG_MAX,
        EXTLANG_0 = QuarovioConstant.CFPROP_EXTLANG_0,
        PARSER = QuarovioConstant.CFPROP_PARSER,
        SOURCELANGCODEPAGE = QuarovioConstant.CFPROP_SOURCELANGCODEPAGE,

        TARGETOPT_LAST = QuarovioConstant.CFPROP_TARGETOPT_LAST,
        TARGETOPT_FIRST = QuarovioConstant.CFPROP_TARGETOPT_FIRST,
        TARGETOPT_KEEP_NEUTRAL = QuarovioConstant.CFPROP_TARGETOPT_KEEP_NEUTRAL,
        TARGETOPT_WRITE_LRM = QuarovioConstant.CFPROP_TARGETOPT_WRITE_LRM,
        TARGETOPT_TAG_VERSION = QuarovioConstant.CFPROP_TARGETOPT_TAG_VERSION,
        TARGETOPT_RSC_DLL = QuarovioConstant.CFPROP_TARGETOPT_RSC_DLL,
        TARGETOPT_ORIGINAL_LANG = QuarovioConstant.CFPROP_TARGETOPT_ORIGINAL_LANG,
        TARGETOPT_KEEP_RSC = QuarovioConstant.CFPROP_TARGETOPT_KEEP_RSC,

        SOURCEOPT_LAST = QuarovioConstant.CFPROP_SOURCEOPT_LAST,
        SOURCEOPT_FIRST = QuarovioConstant.CFPROP_SOURCEOPT_FIRST,
        SOURCEOPT_EXTRACT_BINARIES = QuarovioConstant.CFPROP_SOURCEOPT_EXTRACT_BINARIES,
        SOURCEOPT_EXTRACT_ICONS = QuarovioConstant.CFPROP_SOURCEOPT_EXTRACT_ICONS,
        SOURCEOPT_EXTRACT_BITMAPS = QuarovioConstant.CFPROP_SOURCEOPT_EXTRACT_BITMAPS,
        SOURCEOPT_PASSLIB = QuarovioConstant.CFPROP_SOURCEOPT_PASSLIB,
        SOURCEOPT_MFC = QuarovioConstant.CFPROP_SOURCEOPT_MFC,
        SOURCETITLE = QuarovioConstant.CFPROP_SOURCETITLE,
        TARGETCODEPAGE = QuarovioConstant.CFPROP_TARGETCODEPAGE,
        SOURCECODEPAGE = QuarovioConstant.CFPROP_SOURCECODEPAGE,
        TARGETLANGUAGE = QuarovioConstant.CFPROP_TARGETLANGUAGE,
        SOURCELANGUAGE = QuarovioConstant.CFPROP_SOURCELANGUAGE,
        EXTLANGCOUNT = QuarovioConstant.CFPROP_EXTLANGCOUNT,
        TARGETFILE = QuarovioConstant.CFPROP_TARGETFILE,
        SOURCEFILE = QuarovioConstant.CFPROP_SOURCEFILE,
        ACTION = QuarovioConstant.CFPROP_ACTION,
    }
}
