using System.Windows.Forms;

using Microsoft.Win32;

namespace MelneZo
{
	/// <summary>
	/// 	QUASATO Deklarationen for all addins (QUAROVIO, PST and PSC)
	/// </summary>

	public enum AddinType : int
	{
		/// <summary>
		/// Each add-in type is its own bit, so one add-in can declare several types by OR-ing them.
		/// For example, PAITYPE_EXPORT | PAITYPE_IMPORT = 0x3 is the combination the export/import
		/// interface expects. Keep new values as unused powers of two.
		/// </summary>
		PAITYPE_EXPORT = 0x00000001,
		PAITYPE_IMPORT = 0x00000002,
		PAITYPE_CUSTOMRSC = 0x00000004,
		PAITYPE_CUSTOMPARSER = 0x00000008,
		PAITYPE_TRANSLATE = 0x00000010,
		PAITYPE_SPELLCHECK = 0x00000020,
		PAITYPE_SEGMENTER = 0x00000040,
		PAITYPE_TOOLS = 0x00000080,
		PAITYPE_INTERNAL = 0x00000100
	};

	/// <summary>
	/// extra Constants class
	/// </summary>
	public class QuarovioConstant
	{
		/// <summary>
		/// QUASATO-build/version Nr - do not changed any more!
		/// </summary>
		public const int QUASATO_VERSION = 0x3C; // QUASATO v0.60
		/// <summary>
		/// Every per-type interface version equals QUASATO_VERSION, 0x3C (decimal 60, shown as v0.60).
		/// The summary above marks these as frozen.
		/// </summary>
		public const int QUASATO_VERSION_EXPORT = 0x3C; // QUASATO v0.60
		public const int QUASATO_VERSION_IMPORT = 0x3C; // QUASATO v0.60
		public const int QUASATO_VERSION_CUSTOMRSC = 0x3C; // QUASATO v0.60
		public const int QUASATO_VERSION_CUSTOMPARSER = 0x3C; // QUASATO v0.60
		public const int QUASATO_VERSION_TRANSLATE = 0x3C; // QUASATO v0.60
		public const int QUASATO_VERSION_SPELLCHECK = 0x3C; // QUASATO v0.60
		public const int QUASATO_VERSION_SEGMENTER = 0x3C; // QUASATO v0.60
		public const int QUASATO_VERSION_TOOLS = 0x3C; // QUASATO v0.60

		/// <summary>
		/// QUASATO-application general properties
		/// </summary>
		public const int ATPROP_EMPTYRSC_DLL = -1;
		/// <summary>
		/// Application property codes are negative and run from -1 downward without gaps.
		/// ATProperties in Enums.cs repeats these values and must match them.
		/// </summary>
		public const int ATPROP_QUAROVIO_VERSION = -2;
		public const int ATPROP_QUAROVIO_BUILD = -3;
		public const int ATPROP_USER_NAME = -4;
		public const int ATPROP_USER_FULLNAME = -5;
		public const int ATPROP_USER_COMMENT = -6;
		public const int ATPROP_EDITION = -7;

		/// <summary>
		/// token (property) definitions
		/// </summary>
		public const int TPROP_NUMBER = -1;
		/// <summary>
		/// Token property codes are negative and numbered downward from -1. -4 is not assigned.
		/// enmTokenProperties repeats these codes and adds -39 to -41, so the two lists have to be
		/// kept in step.
		/// </summary>
		public const int TPROP_TEXT = -2;
		public const int TPROP_OLDTEXT = -3;
		public const int TPROP_ID = -5;
		public const int TPROP_EXTID = -6;
		public const int TPROP_CLASS = -7;
		public const int TPROP_STYLE = -8;
		public const int TPROP_EXSTYLE = -9;
		public const int TPROP_CTL_X = -10;
		public const int TPROP_CTL_Y = -11;
		public const int TPROP_CTL_CX = -12;
		public const int TPROP_CTL_CY = -13;
		public const int TPROP_STATE_NEW = -14;
		public const int TPROP_STATE_READONLY = -15;
		public const int TPROP_STATE_CHANGED = -16;
		public const int TPROP_STATE_HIDDEN = -17;
		public const int TPROP_STATE_CORRECTION = -18;
		public const int TPROP_STATE_COORDCHANGED = -19;
		public const int TPROP_STATE_REVIEW = -20;
		public const int TPROP_STATE_TRANSLATED = -21;
		public const int TPROP_STATE_TAGGED = -22;
		public const int TPROP_CTL_PARENT = -23;
		public const int TPROP_FONT = -24;
		public const int TPROP_CTL_TOGGLE_ALIGNMENT = -25;
		public const int TPROP_CTL_MIRROR = -26;
		public const int TPROP_CTL_MIRROR_THIS = -27;
		public const int TPROP_INDEX = -28;
		public const int TPROP_CTL_CUSTOMDIALOG = -29;
		public const int TPROP_CTL_CUSTOMFONT = -30;
		public const int TPROP_VARIABLE_ID = -31;
		public const int TPROP_COMMENT = -32;
		public const int TPROP_MAXLENGTH = -33;
		public const int TPROP_DO_SEGMENT = -34;
		public const int TPROP_SEGMENT_NUMBER = -35;
		public const int TPROP_IS_FONT_TOKEN = -36;
		public const int TPROP_TAGMODE = -37;
		public const int TPROP_CTL_GROUP = -38;

		/// <summary>
		/// resource (property) definitions
		/// </summary>
		public const int RSCPROP_TOKENCOUNT = -1;
		/// <summary>
		/// Resource property codes share the negative numbering scheme with token codes. They have
		/// a gap from -6 to -19, and -23 is not assigned.
		/// </summary>
		public const int RSCPROP_RESTYPE = -2;
		public const int RSCPROP_RESNAME = -3;
		public const int RSCPROP_NORMTYPE = -4;
		public const int RSCPROP_FIRSTTOKENINDEX = -5;

		public const int RSCPROP_CUSTOM_CONTROLS = -20;
		public const int RSCPROP_CUSTOM_EDITOR = -21;
		public const int RSCPROP_USE_AMPERSAND = -22;
		public const int RSCPROP_LINKED_FONT = -24;
		public const int RSCPROP_BINARY_DATA = -25;
		public const int RSCPROP_STATE_TRANSLATED = -26;
		public const int RSCPROP_STATE_READONLY = -27;
		public const int RSCPROP_STATE_HIDDEN = -28;
		/// <summary>
		/// This is -34, the same code as TPROP_DO_SEGMENT, so resource and token segmenting share
		/// one number.
		/// </summary>
		public const int RSCPROP_DO_SEGMENT = -34;

		/// <summary>
		/// custom file property
		/// </summary>

		public const int CFPROP_ACTION = -1;
		/// <summary>
		/// File property codes reuse the same small negative numbers as token and resource codes.
		/// Which code is meant depends on the kind of object being queried.
		/// </summary>
		public const int CFPROP_SOURCEFILE = -2;
		public const int CFPROP_TARGETFILE = -3;
		public const int CFPROP_EXTLANGCOUNT = -4;
		public const int CFPROP_SOURCELANGUAGE = -5;
		public const int CFPROP_TARGETLANGUAGE = -6;
		public const int CFPROP_SOURCECODEPAGE = -7;
		public const int CFPROP_TARGETCODEPAGE = -8;
		public const int CFPROP_SOURCETITLE = -9;

		/// <summary>
		/// Source options take the codes -10 to -14.
		/// </summary>
		public const int CFPROP_SOURCEOPT_MFC = -10;
		public const int CFPROP_SOURCEOPT_PASSLIB = -11;
		public const int CFPROP_SOURCEOPT_EXTRACT_BITMAPS = -12;
		public const int CFPROP_SOURCEOPT_EXTRACT_ICONS = -13;
		public const int CFPROP_SOURCEOPT_EXTRACT_BINARIES = -14;

		/// <summary>
		/// FIRST is numerically lower than LAST, so the reserved source-option block is -19..-10
		/// inclusive, ten codes. A loop has to count from -19 up to -10.
		/// </summary>
		public const int CFPROP_SOURCEOPT_FIRST = -19;
		public const int CFPROP_SOURCEOPT_LAST = -10;

		/// <summary>
		/// Target options use a separate block of codes starting at -20.
		/// </summary>
		public const int CFPROP_TARGETOPT_KEEP_RSC = -20;
		public const int CFPROP_TARGETOPT_ORIGINAL_LANG = -21;
		public const int CFPROP_TARGETOPT_RSC_DLL = -22;
		public const int CFPROP_TARGETOPT_TAG_VERSION = -23;

		public const int CFPROP_TARGETOPT_WRITE_LRM = -24;
		public const int CFPROP_TARGETOPT_KEEP_NEUTRAL = -25;

		/// <summary>
		/// The reserved target-option block is -29..-20 inclusive, ten codes, with FIRST as the
		/// lower bound. Only -20 to -25 are assigned so far.
		/// </summary>
		public const int CFPROP_TARGETOPT_FIRST = -29;
		public const int CFPROP_TARGETOPT_LAST = -20;

		public const int CFPROP_SOURCELANGCODEPAGE = -50;
		public const int CFPROP_PARSER = -51;

		/// <summary>
		/// The extra-language range spans -1255 to -1000 inclusive, which is 256 codes. EXTLANG_0
		/// is the lower bound.
		/// </summary>
		public const int CFPROP_EXTLANG_0 = -1255;
		public const int CFPROP_EXTLANG_MAX = -1000;

		/// <summary>
		/// resource file store mode
		/// </summary>
		public const int RESFILE_PROJECT = 1;
		public const int RESFILE_SOURCELIST = 2;
		public const int RESFILE_STRINGLIST = 3;
		/// <summary>
		/// 256 lies above the store modes 1 to 3, so its bit never collides with a mode value.
		/// enmResFileStoreType repeats these values.
		/// </summary>
		public const int RESFILE_DELETEONUPDATE = 256;


		/// <summary>
		/// token check option
		/// </summary>
		public const int TCO_NUMTABS = (1|1<<16);

		/// <summary>
		/// Token check codes put a group number in the high 16 bits and a flag bit in the low 16
		/// bits. For example, TCO_MNEMONIC1 = (1&lt;&lt;16)|2 = 0x10002 = 65538. TCO_NUMTABS =
		/// 0x10001 belongs to the same group 1.
		/// </summary>
		public const int TCO_MNEMONIC1 = (1<<16|2);
		public const int TCO_MNEMONIC2 = (1<<16|4);
		public const int TCO_EMPTY1 = (1<<16|8);
		public const int TCO_EMPTY2 = (1<<16|16);
		public const int TCO_SPACES = (1<<16|64);

		public const int TCO_TEXTLENGTH = (1<<16|256);
		public const int TCO_SPELLING = (1<<16|512);
		public const int TCO_CODEPAGE = (1<<16|1024);

		/// <summary>
		/// Group 2, with the low-word flags restarting at 1. TCO_MENUACC = 0x20001 = 131073.
		/// </summary>
		public const int TCO_MENUACC = (2<<16|1);
		public const int TCO_MENUMNEMONIC = (2<<16|2);

		/// <summary>
		/// Group 3 holds the control layout checks. TCO_CTRLSIZE = 0x30001.
		/// </summary>
		public const int TCO_CTRLSIZE = (3<<16|1);
		public const int TCO_CTRLOVERLAP = (3<<16|2);
		public const int TCO_CTRLOUTSIDE = (3<<16|4);
		public const int TCO_CTRLMNEMONIC = (3<<16|8);
		public const int TCO_CHECKSRC = (3<<16|16);

		/// <summary>
		/// Group 4, so TCO_ACCINVALID = 0x40001.
		/// </summary>
		public const int TCO_ACCINVALID = (4<<16|1);
		public const int TCO_ACCDUPLICATE = (4<<16|2);

		/// <summary>
		/// Group 5, so TCO_PRINTF = 0x50001.
		/// </summary>
		public const int TCO_PRINTF = (5<<16|1);
		public const int TCO_FORMATMESSAGE = (5<<16|2);

		/// <summary>
		/// custom token check option (can be used to implement a custom check function)
		/// the custom check option error text can be retreived with IPAINetTokenCheck.GetCustomCheckOption
		/// </summary>
		public const int TCO_CUSTOM_0 = (16<<16);
		/// <summary>
		/// Custom checks sit in group 16 (0x100000 = 1048576), and the low word is the custom
		/// index, not a bit. For example, TCO_CUSTOM_3 = 0x100003. TCO_CUSTOM_0 has a low word of
		/// zero, unlike every other check code.
		/// </summary>
		public const int TCO_CUSTOM_1 = (16<<16|1);
		public const int TCO_CUSTOM_2 = (16<<16|2);
		public const int TCO_CUSTOM_3 = (16<<16|3);
		public const int TCO_CUSTOM_4 = (16<<16|4);
		public const int TCO_CUSTOM_5 = (16<<16|5);
		public const int TCO_CUSTOM_6 = (16<<16|6);
		public const int TCO_CUSTOM_7 = (16<<16|7);
		public const int TCO_CUSTOM_8 = (16<<16|8);
		public const int TCO_CUSTOM_9 = (16<<16|9);
		public const int TCO_CUSTOM_10 = (16<<16|10);
		public const int TCO_CUSTOM_11 = (16<<16|11);
		public const int TCO_CUSTOM_12 = (16<<16|12);
		public const int TCO_CUSTOM_13 = (16<<16|13);
		public const int TCO_CUSTOM_14 = (16<<16|14);
		public const int TCO_CUSTOM_15 = (16<<16|15);

		/// <summary>
		/// import options
		/// </summary>
		public const int HRF_MERGEWITHEXISTING = (1);
		/// <summary>
		/// Import option bits, which can be OR-ed together. For example, 1|2 = 3 asks for both
		/// merging and a language check.
		/// </summary>
		public const int HRF_CHECKLANGUAGE = (2);

		/// <summary>
		/// spell check mode
		/// </summary>
		public const int SPELLCHECK_NONE = 0;
		/// <summary>
		/// These are mode values, not flags, and only one applies at a time. SpellCheckModes
		/// repeats them.
		/// </summary>
		public const int SPELLCHECK_QUERY = 1;
		public const int SPELLCHECK_DIALOG = 2;

		/// <summary>
		/// spell check flags
		/// </summary>
		public const int SCF_CHECKONLY = 1;         // check only misspelled words, do not correct or display and dialog
		/// <summary>
		/// These are bit flags passed as the uint flags of CheckSpelling, so each value needs a
		/// cast from int there.
		/// </summary>
		public const int SCF_NOAUTOCORRECTION = 2;  // blocks autocorrection

		/// <summary>
		/// spell check result codes
		/// </summary>
		public const int SCS_OK = 0;                // spelling is correct
		/// <summary>
		/// These are plain result values, compared one at a time.
		/// </summary>
		public const int SCS_CORRECTED = 1;         // result string contains corrected spelling
		public const int SCS_ERROR = 2;             // error while spell check
		public const int SCS_ABORTED = 3;           // aborted (user pressed cancel)

		/// <summary>
		/// property dialog
		/// </summary>
		public const int PDT_UNDEFINED = 0;        // undefined property type
		/// <summary>
		/// Property types are single values. The gap between 7 and CUSTOM = 99 leaves room for new
		/// types.
		/// </summary>
		public const int PDT_STRING = 1;           // null terminated string
		public const int PDT_INTEGER = 2;          // integer value
		public const int PDT_BOOLEAN = 3;          // boolean value
		public const int PDT_FONT = 4;             // font definition
		public const int PDT_RGB = 5;              // RGB color value
		public const int PDT_CHOICE = 6;           // list of options, one must be chosen
		public const int PDT_BITFIELD = 7;         // list of options
		public const int PDT_CUSTOM = 99;          // custom property, any valid value (string, integer) is accepted

		/// <summary>
		/// Property flags are separate bits and may be combined. For example, READONLY|SETUP = 9.
		/// </summary>
		public const int PDF_READONLY = 1;         // read only property
		public const int PDF_HIDDEN = 2;           // hidden property
		public const int PDF_CONSTANT = 4;         // constant property (do not display)
		public const int PDF_SETUP = 8;            // setup property (display on setup only)

		/// <summary>
		/// token match function
		/// </summary>
		public const int TMF_EXACT = (0);
		/// <summary>
		/// TMF_EXACT is 0, meaning no relaxation. The other values are bits that can be combined,
		/// for example IGNORECASE|IGNORESPACES = 5.
		/// </summary>
		public const int TMF_IGNORECASE = (1);
		public const int TMF_IGNOREAMPERSAND = (2);
		public const int TMF_IGNORESPACES = (4);
		public const int TMF_IGNOREPUNCT = (8);

		/// <summary>
		/// handle token function
		/// </summary>
		public const int HTF_GETCURRENTDATA = (65536);

		/// <summary>
		/// regular expression flags
		/// </summary>
		public const int RFX_NOCASE = 1;
		/// <summary>
		/// These regular expression options are bits meant to be OR-ed together. STORE_BACKREFS
		/// sits at 1&lt;&lt;16.
		/// </summary>
		public const int RFX_MULTILINE = 4;
		public const int RFX_SINGLELINE = 8;
		public const int RFX_RIGHTMOST = 16;
		public const int RFX_NORMALIZE = 256;
		public const int RFX_EXTENDED = 512;
		public const int RFX_STORE_BACKREFS = 65536;

		/// <summary>
		/// update token flags
		/// </summary>
		public const int UPD_NOUNDO = 1;
		/// <summary>
		/// Update flags are bits and can be combined. For example, UPD_NOUNDO|UPD_HISTORY = 9.
		/// </summary>
		public const int UPD_UNDOFOLLOW = 4;
		public const int UPD_HISTORY = 8;
		public const int UPD_ALLOWREPLICATE = 32;

		/// <summary>
		/// Return code (error) wrapping
		/// </summary>
		public const int PAIERR_USERFIRST = unchecked((int)0x8004012C); // User range
		/// <summary>
		/// unchecked lets a bit pattern with the high bit set fit in int, so the values are
		/// negative. 0x8004012C becomes -2147221204 and 0x80040078 becomes -2147221384.
		/// </summary>
		public const int PAIERR_NO_FEATURE = unchecked((int)0x80040078);
	}	// quarovioConstant

}
