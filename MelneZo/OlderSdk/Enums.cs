/*
 * Declares the enumerations that the add-in interfaces take and return: resource and control type
 * ids, negative property ids, bit flags, query kinds and status codes. The enums hold only values
 * and no behaviour. Many of them repeat the integer constants of QuarovioConstant, so a value
 * changed on one side drifts out of step with the other. Members marked as flags use separate
 * bits, so callers can combine them with OR.
 */
using System.Windows.Forms;

using Microsoft.Win32;

namespace MelneZo
{
	public enum enmQUASATOStyle : int
	{
		PAISTYLE_SETUPDATA = 1,
		PAISTYLE_DONGLE = 2
	}

	/// <summary>
	/// The high bit is set in each of these values, so a uint base type holds them without a sign.
	/// They sit just above the enmResourceScan codes 0x800400a0 to 0x800400a2.
	/// </summary>
	public enum enmParseCheck: uint
	{
		PARSE_CHECKOK = unchecked((uint)0x800400aa),
		PARSE_DUPLICATE = unchecked((uint)0x800400ab),
		PARSE_MISSINGADDIN = unchecked((uint)0x800400ac)
	}

	/// <summary>
	/// Resource scan error codes
	/// </summary>
	public enum enmResourceScan : uint
	{
		RSC_NOSCAN = unchecked((uint)0x800400a0),
		RSC_MEMORY = unchecked((uint)0x800400a1),
		RSC_SCANERROR = unchecked((uint)0x800400a2)
	}

	/// <summary>
	/// Each member has an explicit number, so declaration order does not matter. Among 1 to 23 the
	/// ids 13, 15 and 18 have no member.
	/// </summary>
	public enum enmPredefinedResourceTypes : int
	{
		/// <summary>
		/// Values 1 to 23 follow the standard Win32 resource type ids, for example RT_DIALOG = 5
		/// and RT_VERSION = 16. The QUAROVIO_ entries at 230 to 233 and the entries at 240 to 241 lie
		/// outside that range.
		/// </summary>
		QUAROVIO_CURSORFILE = 232,
		QUAROVIO_ICONFILE = 231,
		QUAROVIO_STRINGTABLE = 230,
		TOOLBAR = 241,
		DLGINIT = 240,
		HTML = 23,
		ANIICON = 22,
		ANICURSOR = 21,
		VXD = 20,
		PLUGPLAY = 19,
		DLGINCLUDE = 17,
		VERSION = 16,
		GROUP_ICON = 14,
		GROUP_CURSOR = 12,
		MESSAGETABLE = 11,
		RCDATA = 10,
		ACCELERATOR = 9,
		FONT = 8,
		FONTDIR = 7,
		STRING = 6,
		DIALOG = 5,
		MENU = 4,
		ICON = 3,
		BITMAP = 2,
		CURSOR = 1,
		QUAROVIO_BITMAPFILE = 233
	}

	public enum enmParsingTypes : int
	{
		/// <summary>
		/// These values are passed as the action to ParseFile and to MakeSegments. The numbers run
		/// from 0 to 5 and are choices, not bits.
		/// </summary>
		CHECK_FILE = 0,
		LIST_CONTENT = 1,
		SCAN_SOURCE = 2,
		GENERATE_TARGET = 3,
		SCAN_TARGET = 4,
		GET_SOURCE_TIME = 5
	}
		
	public enum enmTagReasons : int
	{
		Unknown = 0,
		Edit = 1,
		Segmenting = 2
	}

	public enum enmTagModes : int
	{
		/// <summary>
		/// These are ordered modes, not flags: HasTags (1) and AlwaysTags (2) together give 3,
		/// which has no member.
		/// </summary>
		NoTags = (0),
		HasTags = (1),
		AlwaysTags = (2)
	}

	public enum enmCustomControlFlags : int
	{
		WANT_MOUSECLICKS = 1,
		WANT_MOUSEMESSAGES = 2,
		WANT_COMMANDS = 4,
		WANT_SELCHANGE = 8,
		/// <summary>
		/// WANT_ALL is 15 = 1|2|4|8, the OR of the four wants above.
		/// </summary>
		WANT_ALL = 15
	}

	public enum enmCtrlRectFlags : int
	{
		GCF_CLIENT = 1,
		GCF_PIXELS = 2
	}

	public enum enmCtrlRectQueryType : int
	{
		/// <summary>
		/// GetCtrlRect takes one of these four sequential query kinds.
		/// </summary>
		GCR_CALC = 0,
		GCR_MINSIZE = 1,
		GCR_OPTSIZE = 2,
		GCR_CHECKSIZE = 3
	}

	public enum enmCtrlEditFlags : int
	{
		CF_DIALOG = 1,
		CF_NODISPLAY = 256,
		CF_NOMOVE = 512,
		CF_NOSIZELEFT = 4096,
		CF_NOSIZETOP = 8192,
		CF_NOSIZERIGHT = 16384,
		CF_NOSIZEBOTTOM = 32768,
		/// <summary>
		/// CF_NOSIZE is 61440 = 0xF000, the OR of the four NOSIZE sides (4096+8192+16384+32768).
		/// CF_NOLAYOUT is 61952 = CF_NOSIZE|CF_NOMOVE (61440+512).
		/// </summary>
		CF_NOSIZE = 61440,
		CF_NOLAYOUT = 61952,
		CF_NOBOUND = 65536
	}

	public enum enmCtrlType : ushort
	{
		TICT_USER = 0,
		/// <summary>
		/// Ids 128 to 133 are the Win32 dialog-template ordinals for the predefined control
		/// classes. The TICT_CC_ entries start at 32769 (0x8001), above those ordinals.
		/// </summary>
		TICT_BUTTON = 128,   
		TICT_EDIT = 129,
		TICT_STATIC = 130,
		TICT_LISTBOX = 131,
		TICT_SCROLLBAR = 132,
		TICT_COMBOBOX = 133,
		TICT_CC_HEADER = 32769,
		TICT_CC_LISTVIEW = 32770,
		TICT_CC_TREEVIEW = 32771,
		TICT_CC_COMBOBOXEX = 32772,
		TICT_CC_TABCONTROL = 32773,
		TICT_CC_TOOLTIPS = 32774,
		TICT_CC_TRACKBAR = 32775,
		TICT_CC_UPDOWN = 32776,
		TICT_CC_PROGRESS = 32777,
		TICT_CC_HOTKEY = 32778,
		TICT_CC_ANIMATE = 32779,
		TICT_CC_MONTHCAL = 32780,
		TICT_CC_DATETIMEPICK = 32781
	}

	public enum enmResType : ushort
	{
		TIRT_USER = 0,
		/// <summary>
		/// TIRT_MENU, TIRT_DIALOG, TIRT_STRING and TIRT_VER carry the same numbers as MENU, DIALOG,
		/// STRING and VERSION in enmPredefinedResourceTypes. TIRT_ABBR shares 9 with ACCELERATOR.
		/// </summary>
		TIRT_MENU = 4,
		TIRT_DIALOG = 5,
		TIRT_STRING = 6,
		TIRT_ABBR = 9,
		TIRT_VER = 16
	}

	/// <summary>
	/// resource file store mode
	/// </summary>
	public enum enmResFileStoreType : int
	{
		/// <summary>
		/// DELETEONUPDATE (256 = 0x100) does not overlap the bits of the three store modes 1 to 3.
		/// </summary>
		PROJECT = 1,
		SOURCELIST = 2,
		STRINGLIST = 3,
		DELETEONUPDATE = 256
	}

	public enum enmDefaultResourceProperties : int
	{
		/// <summary>
		/// This enum and enmResourceProperties are identical. Both mirror the RSCPROP_ constants
		/// except FIRSTTOKENINDEX (-5), which has no member here.
		/// </summary>
		TOKENCOUNT = -1,
		RESTYPE = -2,
		RESNAME = -3,
		NORMTYPE = -4,
		CUSTOM_CONTROLS = -20,
		CUSTOM_EDITOR = -21,
		USE_AMPERSAND = -22,
		LINKED_FONT = -24,
		BINARY_DATA = -25,
		STATE_TRANSLATED = -26,
		STATE_READONLY = -27,
		STATE_HIDDEN = -28,
		DO_SEGMENT = -34
	}

	public enum enmResourceProperties : int
	{
		TOKENCOUNT = -1,
		RESTYPE = -2,
		RESNAME = -3,
		NORMTYPE = -4,
		CUSTOM_CONTROLS = -20,
		CUSTOM_EDITOR = -21,
		USE_AMPERSAND = -22,
		LINKED_FONT = -24,
		BINARY_DATA = -25,
		STATE_TRANSLATED = -26,
		STATE_READONLY = -27,
		STATE_HIDDEN = -28,
		DO_SEGMENT = -34
	}

	public enum enmHandleTokenFlags : int
	{
		/// <summary>
		/// Same value as HTF_GETCURRENTDATA in QuarovioConstant.
		/// </summary>
		GETCURRENTDATA = 65536
	}

	public enum enmCustomEditorSizeMode : int
	{
		CSM_FIXED = 0,
		CSM_DYNAMIC = 1,
		CSM_MAXCLIENT = 2
	}

	/// <summary>
	/// token control properties
	/// </summary>
	public enum enmTokenProperties : int
	{
		/// <summary>
		/// Mirrors the TPROP_ constants from -1 to -38, with GROUP standing for TPROP_CTL_GROUP. It
		/// adds CTL_OPTIMAL_CX, CTL_OPTIMAL_CY and STATE_LOCKED (-39 to -41). Id -4 is unassigned
		/// in both.
		/// </summary>
		NUMBER = -1,  
		ID = -5,
		TEXT = -2,
		OLDTEXT = -3,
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
		STATE_LOCKED = -41
	}

	public enum enmMultiFileMode : int
	{
		MFM_SINGLE = 0,
		MFM_ALLOWMULTI = 1,
		MFM_MULTI = 2
	}

	public enum enmTokenFlags : int
	{
		/// <summary>
		/// Single-bit token flags. For example, a translated read-only token is
		/// TIF_TRANSLATED|TIF_READONLY = 6.
		/// </summary>
		TIF_MNEMONIC = 1,
		TIF_TRANSLATED = 2,
		TIF_READONLY = 4,
		TIF_HIDDEN = 8
	}
	
	public enum enmCFProperties : int
	{
		ACTION = -1,
		SOURCEFILE = -2,
		TARGETFILE = -3,
		EXTLANGCOUNT = -4,
		SOURCELANGUAGE = -5,
		TARGETLANGUAGE = -6,
		SOURCECODEPAGE = -7,
		TARGETCODEPAGE = -8,
		SOURCETITLE = -9,
		/// <summary>
		/// SOURCEOPT_FIRST..LAST span -19 to -10 and enclose the five assigned source options -10
		/// to -14. TARGETOPT_FIRST..LAST span -29 to -20 and enclose -20 to -25.
		/// </summary>
		SOURCEOPT_MFC = -10,
		SOURCEOPT_PASSLIB = -11,
		SOURCEOPT_EXTRACT_BITMAPS = -12,
		SOURCEOPT_EXTRACT_ICONS = -13,
		SOURCEOPT_EXTRACT_BINARIES = -14,
		SOURCEOPT_FIRST = -19,
		/// <summary>
		/// SOURCEOPT_LAST shares -10 with SOURCEOPT_MFC, and TARGETOPT_LAST shares -20 with
		/// TARGETOPT_KEEP_RSC. For such a value, Enum.ToString may return either name.
		/// </summary>
		SOURCEOPT_LAST = -10,
		TARGETOPT_KEEP_RSC = -20,
		TARGETOPT_ORIGINAL_LANG = -21,
		TARGETOPT_RSC_DLL = -22,
		TARGETOPT_TAG_VERSION = -23,
		TARGETOPT_WRITE_LRM = -24,
		TARGETOPT_KEEP_NEUTRAL = -25,
		TARGETOPT_FIRST = -29,
		TARGETOPT_LAST = -20,
		SOURCELANGCODEPAGE = -50,
		PARSER = -51,
		/// <summary>
		/// EXTLANG_0 (-1255) to EXTLANG_MAX (-1000) give 256 property ids, one per extra-language
		/// slot.
		/// </summary>
		EXTLANG_0 = -1255,
		EXTLANG_MAX = -1000
	}

	public enum enmFOProperties : int
	{
		/// <summary>
		/// Same names and values as enmCFProperties and the CFPROP_ constants.
		/// </summary>
		ACTION = -1,
		SOURCEFILE = -2,
		TARGETFILE = -3,
		EXTLANGCOUNT = -4,
		SOURCELANGUAGE = -5,
		TARGETLANGUAGE = -6,
		SOURCECODEPAGE = -7,
		TARGETCODEPAGE = -8,
		SOURCETITLE = -9,
		SOURCEOPT_MFC = -10,
		SOURCEOPT_PASSLIB = -11,
		SOURCEOPT_EXTRACT_BITMAPS = -12,
		SOURCEOPT_EXTRACT_ICONS = -13,
		SOURCEOPT_EXTRACT_BINARIES = -14,
		SOURCEOPT_FIRST = -19,
		SOURCEOPT_LAST = -10,
		TARGETOPT_KEEP_RSC = -20,
		TARGETOPT_ORIGINAL_LANG = -21,
		TARGETOPT_RSC_DLL = -22,
		TARGETOPT_TAG_VERSION = -23,
		TARGETOPT_WRITE_LRM = -24,
		TARGETOPT_KEEP_NEUTRAL = -25,
		TARGETOPT_FIRST = -29,
		TARGETOPT_LAST = -20,
		SOURCELANGCODEPAGE = -50,
		PARSER = -51,
		EXTLANG_0 = -1255,
		EXTLANG_MAX = -1000
	}

	/// <summary>
	/// log message types
	/// </summary>
	public enum ATLogType: int
	{
		PAILOG_INFO = 1,              // information/notification
		PAILOG_ERROR = 2,             // critical error
		PAILOG_SUCCESS = 3            // successful step
	}

	/// <summary>
	/// application properties
	/// </summary>
	public enum ATProperties : int
	{
		/// <summary>
		/// Mirrors the ATPROP_ constants of QuarovioConstant.
		/// </summary>
		EMPTYRSC_DLL = -1,
		QUAROVIO_VERSION = -2,
		QUAROVIO_BUILD = -3,
		USER_NAME = -4,
		USER_FULLNAME = -5,
		USER_COMMENT = -6,
		EDITION = -7
	}

	public enum TokenTextType
	{
		GTT_Source = 0,
		GTT_Trans = 1,
		GTT_Comment = 2,
		GTT_TransComment = 3,
		/// <summary>
		/// GTT_UseEscSeq (0x0100) lies above the text kinds 0 to 3, so it can be ORed with one of
		/// them. For example, GTT_Trans|GTT_UseEscSeq = 0x101 = 257.
		/// </summary>
		GTT_UseEscSeq = 0x0100
	}

	public enum QUASATODescriptionFlags : int
	{
		/// <summary>
		/// Single-bit flags; bit 0x0002 has no member.
		/// </summary>
		PAIDESC_NUMBER = 0x0001,
		PAIDESC_NORSC = 0x0004,
		PAIDESC_TITLE = 0x0008,
		PAIDESC_TEXT = 0x0010,
		PAIDESC_TEXTABBR = 0x0020,
		PAIDESC_LINK = 0x0040,
		PAIDESC_HIDDENLINK = 0x0080,
		PAIDESC_NOPREFIX = 0x0100
	}

	public enum PropertyTypeDefinitions : int
	{
		/// <summary>
		/// Same numbers as the PDT_ constants; PropertyFlags below matches the PDF_ constants.
		/// </summary>
		UNDEFINED = 0,            
		STRING = 1,               
		INTEGER = 2,              
		BOOLEAN = 3,              
		FONT = 4,                 
		RGB = 5,                  
		CHOICE = 6,               
		BITFIELD = 7,             
		CUSTOM = 99
	}

	public enum PropertyFlags : int
	{
		READONLY = 1,
		HIDDEN = 2,
		CONSTANT = 4,
		SETUP = 8
	}

	/// <summary>
	/// the available external tools
	/// </summary>
	public enum ToolTypes : uint
	{
		/// <summary>
		/// TT_ALL is 0 and sets no bit. TT_EXTPROJECT (0x10000) lies beyond the low 16 bits.
		/// </summary>
		TT_ALL = 0x0000,
		TT_PROJECT = 0x0001,
		TT_SRCRES = 0x0010,
		TT_SRCSTRING = 0x0020,
		TT_TRNRES	= 0x0100,
		TT_TRNSTRING = 0x0200,
		TT_MENU = 0x1000,
		TT_STRINGLIST = 0x2000,
		TT_RESOURCEEDITOR = 0x4000,
		TT_OPTIMIZELAYOUT = 0x8000,
		TT_EXTPROJECT = 0x10000
	}

	/// <summary>
	/// flags for optimize layout API call
	/// </summary>
	public enum OptimizeLayoutFlags : int
	{
		// complete resource to target language only
		OLF_STARTFROMSOURCE = 0x01,
		// allow controls to get smaller (in addition to larger)
		OLF_ALLOWSMALLER = 0x02
	}
	
	/// <summary>
	/// project properties
	/// </summary>
	public enum ProjectProperties : int
	{
		/// <summary>
		/// Negative ids, like the other property enums.
		/// </summary>
		FOLDER = -1,                // project folder
		NAME = -2,                  // project filename
	}

	public enum SpellCheckModes : int
	{
		/// <summary>
		/// Mirrors the SPELLCHECK_ constants.
		/// </summary>
		NONE = 0,
		QUERY = 1,
		DIALOG = 2
	}

	public enum TokenReferenceType : int
	{
		Simple = 1,
		Text = 2
	}

	public enum PropSelectionType : int
	{
		Default = 0,
		Source = 1,
		Target = 2,
		Edit = 3
	}

	public enum PropSelType : int
	{
		/// <summary>
		/// Uses the same 0 to 3 values as PropSelectionType and adds TRN_ORIGINAL = 4.
		/// </summary>
		DEFAULT = 0,
		SRC = 1,
		TRN = 2,
		EDIT = 3,
		TRN_ORIGINAL = 4
	}

	/// <summary>
	/// languageCode type
	/// </summary>
	public enum LanguageCodeTypes : int
	{
		/// <summary>
		/// Sequential kinds 0 to 13, not flags.
		/// </summary>
		LCTYPE_WIN = 0,
		LCTYPE_639_2B = 1,
		LCTYPE_639_2T = 2,
		LCTYPE_639_1 = 3,
		LCTYPE_ISO = 4,
		LCTYPE_ISO3166_2 = 5,
		LCTYPE_ISO3166_1 = 6,
		LCTYPE_WIN_RGN = 7,
		LCTYPE_LANG_RGN = 8,
		LCTYPE_HEX = 9,
		LCTYPE_TEXT = 10,
		LCTYPE_UNKNOWN = 11,
		LCTYPE_ENGLISH_TEXT = 12,
		LCTYPE_DECIMAL = 13
	}

	public enum SuccessCodes : int
	{
		/// <summary>
		/// Ok is 0, which fits the interface methods that return zero on success.
		/// </summary>
		Ok = 0,
		Error = 1
	}
}
