/*
 * Central table of interface numbers: versions, property ids, check option codes, flag bits and
 * error codes, kept as int constants so enums such as ATProperties, PropertyTypeDefinitions,
 * enmResourceProperties and enmCFProperties take their values from here. Property ids are negative
 * and repeat across groups (-1 is TPROP_NUMBER, RSCPROP_TOKENCOUNT and CFPROP_ACTION), so a number
 * means something only within its group. Flag groups use single bits meant to be OR-ed. Changing a
 * constant also moves every enum member bound to it.
 */
using System;

namespace MelneZo
{
    /// <summary>
    /// Holds definitions of the add-in interface constants
    /// </summary>
    public class QuarovioConstant
    {
        #region Version
        /// <summary>
        /// One interface version per add-in kind; each is 60, the same as QUASATO_VERSION.
        /// </summary>
        public const int QUASATO_VERSION          = 60;
        public const int QUASATO_VERSION_EXPORT   = 60;
        public const int QUASATO_VERSION_IMPORT   = 60;
        public const int QUASATO_VERSION_CUSTOMRSC = 60;
        public const int QUASATO_VERSION_CUSTOMPARSER = 60;
        public const int QUASATO_VERSION_TRANSLATE = 60;
        public const int QUASATO_VERSION_SPELLCHECK = 60;
        public const int QUASATO_VERSION_SEGMENTER = 60;
        public const int QUASATO_VERSION_TOOLS = 60;
        #endregion

        #region Addin properties
        /// <summary>
        /// Add-in property ids -1 to -7, carried over one for one by ATProperties.
        /// </summary>
        public const int ATPROP_EDITION       = -7;
        public const int ATPROP_USER_COMMENT  = -6;
        public const int ATPROP_USER_FULLNAME = -5;
        public const int ATPROP_USER_NAME     = -4;
        public const int ATPROP_QUAROVIO_BUILD     = -3;
        public const int ATPROP_QUAROVIO_VERSION   = -2;
        public const int ATPROP_EMPTYRSC_DLL  = -1;
        #endregion

        #region Project or resource file properties

        /// <summary>
        /// Token property ids, all negative and distinct from -1 to -38; the list is not in numeric
        /// order, so check the values, not their position, before adding a new one.
        /// </summary>
        public const int TPROP_NUMBER          = -1;
        public const int TPROP_TEXT            = -2;
        public const int TPROP_OLDTEXT         = -3;
        public const int TPROP_ID              = -5;
        public const int TPROP_CLASS           = -7;
        public const int TPROP_EXTID           = -6;
        public const int TPROP_STYLE           = -8;

        /* Toggle state flags and token flags */
        public const int TPROP_STATE_NEW       = -14;
        /// <summary>
        /// State ids -14 to -22; REVIEW (-20) is listed after TRANSLATED (-21), so line order and
        /// numeric order differ here.
        /// </summary>
        public const int TPROP_STATE_READONLY  = -15;
        public const int TPROP_STATE_CHANGED   = -16;
        public const int TPROP_STATE_HIDDEN    = -17;
        public const int TPROP_STATE_CORRECTION= -18;
        public const int TPROP_STATE_COORDCHANGED = -19;
        public const int TPROP_STATE_TRANSLATED= -21;
        public const int TPROP_STATE_REVIEW    = -20;
        public const int TPROP_STATE_TAGGED    = -22;

        /// <summary>
        /// Style and control geometry ids: EXSTYLE -9, then X -10, Y -11, CX -12, CY -13.
        /// </summary>
        public const int TPROP_EXSTYLE         = -9;
        public const int TPROP_CTL_X           = -10;
        public const int TPROP_CTL_Y           = -11;
        public const int TPROP_CTL_CX          = -12;
        public const int TPROP_CTL_CY          = -13;

        /// <summary>
        /// Ids continue from -23 down to -38 without gaps.
        /// </summary>
        public const int TPROP_CTL_PARENT      = -23;
        public const int TPROP_FONT            = -24;
        public const int TPROP_CTL_TOGGLE_ALIGNMENT = -25;
        public const int TPROP_CTL_MIRROR      = -26;
        public const int TPROP_CTL_MIRROR_THIS = -27;
        public const int TPROP_INDEX           = -28;
        public const int TPROP_CTL_CUSTOMDIALOG= -29;
        public const int TPROP_CTL_CUSTOMFONT  = -30;
        public const int TPROP_VARIABLE_ID     = -31;
        public const int TPROP_COMMENT         = -32;
        public const int TPROP_MAXLENGTH       = -33;
        public const int TPROP_DO_SEGMENT      = -34;
        public const int TPROP_SEGMENT_NUMBER  = -35;
        public const int TPROP_IS_FONT_TOKEN   = -36;
        public const int TPROP_TAGMODE         = -37;
        public const int TPROP_CTL_GROUP       = -38;

        #endregion

        #region Resource file properties
        /// <summary>
        /// Store kinds 1 to 3 are exclusive values, while DELETEONUPDATE is a separate bit above
        /// them: RESFILE_STRINGLIST | RESFILE_DELETEONUPDATE is 0x0103, and masking with 0x00FF
        /// gives back 3. enmResFileStoreType holds the same numbers.
        /// </summary>
        public const int RESFILE_PROJECT       = 1;
        public const int RESFILE_SOURCELIST    = 2;
        public const int RESFILE_STRINGLIST    = 3;
        public const int RESFILE_DELETEONUPDATE= 0x0100;
        #endregion

        #region Resource properties

        /// <summary>
        /// Resource property ids; some share numbers with token ids (RSCPROP_CUSTOM_CONTROLS and
        /// TPROP_STATE_REVIEW are both -20, and both DO_SEGMENT ids are -34), so a number alone
        /// does not tell which set it belongs to.
        /// </summary>
        public const int RSCPROP_TOKENCOUNT    = -1;
        public const int RSCPROP_RESTYPE       = -2;
        public const int RSCPROP_RESNAME       = -3;
        public const int RSCPROP_NORMTYPE      = -4;
        public const int RSCPROP_FIRSTTOKENINDEX=-5;
        /// <summary>
        /// These state ids, -26 to -28, differ from the token state ids with the same names, -21,
        /// -15 and -17.
        /// </summary>
        public const int RSCPROP_STATE_TRANSLATED= -26;
        public const int RSCPROP_STATE_READONLY =  -27;
        public const int RSCPROP_STATE_HIDDEN   =  -28;
        public const int RSCPROP_DO_SEGMENT     =  -34;

        public const int RSCPROP_CUSTOM_CONTROLS= -20;
        public const int RSCPROP_CUSTOM_EDITOR = -21;
        public const int RSCPROP_USE_AMPERSAND = -22;
        public const int RSCPROP_LINKED_FONT   = -24;
        public const int RSCPROP_BINARY_DATA   = -25;

        #endregion

        #region Constant properties

        #region Project or Resource file constants

        /// <summary>
        /// Check option codes keep a group number in the high 16 bits and a bit in the low 16:
        /// TCO_MENUMNEMONIC 0x00020002 is group 2, bit 0x0002. Within one group the low bits can be
        /// OR-ed, so TCO_NUMTABS | TCO_SPACES gives 0x00010041 and stays in group 1.
        /// </summary>
        public const int TCO_NUMTABS           = 0x00010001;
        public const int TCO_MNEMONIC1         = 0x00010002;
        public const int TCO_MNEMONIC2         = 0x00010004;
        public const int TCO_EMPTY1            = 0x00010008;
        public const int TCO_EMPTY2            = 0x00010010;
        public const int TCO_SPACES            = 0x00010040;
        public const int TCO_TEXTLENGTH        = 0x00010100;
        public const int TCO_SPELLING          = 0x00010200;
        public const int TCO_CODEPAGE          = 0x00010400;

        /// <summary>
        /// Group 2, menu checks.
        /// </summary>
        public const int TCO_MENUACC           = 0x00020001;
        public const int TCO_MENUMNEMONIC      = 0x00020002;

        /// <summary>
        /// Group 3, bits 0x01 to 0x10.
        /// </summary>
        public const int TCO_CTRLSIZE          = 0x00030001;
        public const int TCO_CTRLOVERLAP       = 0x00030002;
        public const int TCO_CTRLOUTSIDE       = 0x00030004;
        public const int TCO_CTRLMNEMONIC      = 0x00030008;
        public const int TCO_CHECKSRC          = 0x00030010;

        /// <summary>
        /// Group 4.
        /// </summary>
        public const int TCO_ACCINVALID        = 0x00040001;
        public const int TCO_ACCDUPLICATE      = 0x00040002;

        /// <summary>
        /// Group 5.
        /// </summary>
        public const int TCO_PRINTF            = 0x00050001;
        public const int TCO_FORMATMESSAGE     = 0x00050002;

        /// <summary>
        /// Custom codes start at 0x00100000 and count up by one, not by bit, so TCO_CUSTOM_15 is
        /// 0x0010000F; OR-ing them turns one code into another, as CUSTOM_1 | CUSTOM_2 equals
        /// CUSTOM_3.
        /// </summary>
        public const int TCO_CUSTOM_0          = 0x00100000;
        public const int TCO_CUSTOM_1          = TCO_CUSTOM_0+1;
        public const int TCO_CUSTOM_2          = TCO_CUSTOM_0+2;
        public const int TCO_CUSTOM_3          = TCO_CUSTOM_0+3;
        public const int TCO_CUSTOM_4          = TCO_CUSTOM_0+4;
        public const int TCO_CUSTOM_5          = TCO_CUSTOM_0+5;
        public const int TCO_CUSTOM_6          = TCO_CUSTOM_0+6;
        public const int TCO_CUSTOM_7          = TCO_CUSTOM_0+7;
        public const int TCO_CUSTOM_8          = TCO_CUSTOM_0+8;
        public const int TCO_CUSTOM_9          = TCO_CUSTOM_0+9;
        public const int TCO_CUSTOM_10         = TCO_CUSTOM_0+10;
        public const int TCO_CUSTOM_11         = TCO_CUSTOM_0+11;
        public const int TCO_CUSTOM_12         = TCO_CUSTOM_0+12;
        public const int TCO_CUSTOM_13         = TCO_CUSTOM_0+13;
        public const int TCO_CUSTOM_14         = TCO_CUSTOM_0+14;
        public const int TCO_CUSTOM_15         = TCO_CUSTOM_0+15;

        #endregion

        #region Resource file constants

        /// <summary>
        /// Two independent bits; both together give 0x00000003.
        /// </summary>
        public const int HRF_MERGEWITHEXISTING = 0x00000001;
        public const int HRF_CHECKLANGUAGE     = 0x00000002;

        #endregion

        #region Spellcheck constants

        /// <summary>
        /// Mode values 0 to 2, the same numbers as SpellCheckModes NONE, QUERY and DIALOG get from
        /// their implicit order.
        /// </summary>
        public const int SPELLCHECK_NONE       = 0;
        public const int SPELLCHECK_QUERY      = 1;
        public const int SPELLCHECK_DIALOG     = 2;

        /// <summary>
        /// Request bits; both together give 0x03.
        /// </summary>
        public const int SCF_CHECKONLY         = 0x01;   /* Do not change anything! */
        public const int SCF_NOAUTOCORRECTION  = 0x02;   /* Do check only, but with dialog */

        /// <summary>
        /// Exclusive status values, not bit flags: SCS_CORRECTED | SCS_ERROR would read as
        /// SCS_ABORTED.
        /// </summary>
        public const int SCS_OK                = 0;      /* Returned if nothing to correct   */
        public const int SCS_CORRECTED         = 1;      /* Returned if anything corrected   */
        public const int SCS_ERROR             = 2;
        public const int SCS_ABORTED           = 3;      /* Returned by manual spell checks  */

        #endregion

        #region Options properties

        /// <summary>
        /// EXTLANG_0 (-1255) up to EXTLANG_MAX (-1000) bounds a block of 256 ids, far below the
        /// other option ids; PARSER and SOURCELANGCODEPAGE follow at -51 and -50.
        /// </summary>
        public const int CFPROP_EXTLANG_MAX    = -1000;
        public const int CFPROP_EXTLANG_0      = -1255;
        public const int CFPROP_PARSER         = -51;
        public const int CFPROP_SOURCELANGCODEPAGE=-50;

        /// <summary>
        /// Basic option ids -1 to -9.
        /// </summary>
        public const int CFPROP_ACTION         = -1;
        public const int CFPROP_SOURCEFILE     = -2;
        public const int CFPROP_TARGETFILE     = -3;
        public const int CFPROP_EXTLANGCOUNT   = -4;
        public const int CFPROP_SOURCELANGUAGE = -5;
        public const int CFPROP_TARGETLANGUAGE = -6;
        public const int CFPROP_SOURCECODEPAGE = -7;
        public const int CFPROP_TARGETCODEPAGE = -8;
        public const int CFPROP_SOURCETITLE    = -9;

        public const int CFPROP_SOURCEOPT_MFC  = -10;
        public const int CFPROP_SOURCEOPT_PASSLIB = -11;
        public const int CFPROP_SOURCEOPT_EXTRACT_BITMAPS = -12;
        public const int CFPROP_SOURCEOPT_EXTRACT_ICONS = -13;
        public const int CFPROP_SOURCEOPT_EXTRACT_BINARIES = -14;
        /// <summary>
        /// Source option range: FIRST (-19) is lower than LAST (-10), so membership is FIRST &lt;=
        /// id &lt;= LAST; the named options use -10 to -14.
        /// </summary>
        public const int CFPROP_SOURCEOPT_FIRST = -19;
        public const int CFPROP_SOURCEOPT_LAST = -10;

        public const int CFPROP_TARGETOPT_KEEP_RSC = -20;
        public const int CFPROP_TARGETOPT_ORIGINAL_LANG = -21;
        public const int CFPROP_TARGETOPT_RSC_DLL = -22;
        public const int CFPROP_TARGETOPT_TAG_VERSION = -23;
        public const int CFPROP_TARGETOPT_WRITE_LRM = -24;
        public const int CFPROP_TARGETOPT_KEEP_NEUTRAL = -25;
        /// <summary>
        /// Target option range -29 to -20, built the same way; the named options take -20 to -25.
        /// </summary>
        public const int CFPROP_TARGETOPT_FIRST = -29;
        public const int CFPROP_TARGETOPT_LAST = -20;

        #endregion

        #region Property definition data types

        /// <summary>
        /// Data type codes 0 to 7 run consecutively, while CUSTOM stands apart at 99, so a range
        /// test on 0..7 leaves it out.
        /// </summary>
        public const int PDT_UNDEFINED         = 0;
        public const int PDT_STRING            = 1;
        public const int PDT_INTEGER           = 2;
        public const int PDT_BOOLEAN           = 3;
        public const int PDT_FONT              = 4;
        public const int PDT_RGB               = 5;
        public const int PDT_CHOICE            = 6;
        public const int PDT_BITFIELD          = 7;
        public const int PDT_CUSTOM            = 99;

        /// <summary>
        /// Property definition bits; READONLY | HIDDEN is 0x0003.
        /// </summary>
        public const int PDF_READONLY          = 0x0001;
        public const int PDF_HIDDEN            = 0x0002;
        public const int PDF_CONSTANT          = 0x0004;
        public const int PDF_SETUP             = 0x0008;

        #endregion

        #region Segmenter constants

        /// <summary>
        /// TMF_EXACT is 0 and so sets no bit; the others are single bits, for example IGNORECASE |
        /// IGNORESPACES is 0x00000005.
        /// </summary>
        public const int TMF_EXACT             = 0x00000000;
        public const int TMF_IGNORECASE        = 0x00000001;
        public const int TMF_IGNOREAMPERSAND   = 0x00000002;
        public const int TMF_IGNORESPACES      = 0x00000004;
        public const int TMF_IGNOREPUNCT       = 0x00000008;
        
        #endregion

        #region Handle token flags

        /// <summary>
        /// Single bit 0x00010000 (bit 16); RFX_STORE_BACKREFS uses the same number in a different
        /// flag set.
        /// </summary>
        public const int HTF_GETCURRENTDATA    =0x00010000;

        #endregion

        #endregion

        #region Regex constants

        /// <summary>
        /// Regex option bits; the low-word values combine with OR (NOCASE | MULTILINE is 0x0005),
        /// and STORE_BACKREFS sits at bit 16.
        /// </summary>
        public const int RFX_NOCASE            = 0x0001;
        public const int RFX_MULTILINE         = 0x0004;
        public const int RFX_SINGLELINE        = 0x0008;
        public const int RFX_RIGHTMOST         = 0x0010;
        public const int RFX_NORMALIZE         = 0x0100;
        public const int RFX_EXTENDED          = 0x0200;
        public const int RFX_STORE_BACKREFS    = 0x00010000;

        #endregion

        #region Update constants

        /// <summary>
        /// Update bits; NOUNDO | HISTORY is 0x0009.
        /// </summary>
        public const int UPD_NOUNDO            = 0x0001;
        public const int UPD_UNDOFOLLOW        = 0x0004;
        public const int UPD_HISTORY           = 0x0008;
        public const int UPD_ALLOWREPLICATE    = 0x0020;

        #endregion

        #region QUASATO error

        /// <summary>
        /// Negative error codes; PAIERR_USERFIRST is 180 greater than PAIERR_NO_FEATURE.
        /// </summary>
        public const int PAIERR_USERFIRST      = -2147221204;
        public const int PAIERR_NO_FEATURE     = -2147221384;

        #endregion
    }
}
