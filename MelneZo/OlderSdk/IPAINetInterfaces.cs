using System;
using System.Windows.Forms;

using Microsoft.Win32;

namespace MelneZo
{

    /// <summary>
    /// Interface implementation for Custom Parser (optional) (type "PSC") 
    /// </summary>
    public interface IPAINetParser
	{

        /// <summary>
        /// Get custom/user parser information.
        /// 
        /// </summary>
        /// <param name="parserData">Out: S_PAICUSTOMPARSER data , see structure</param>
        /// <returns>zero if ok, error else</returns>
        int GetCustomParserData(ref CPAICustomParserData parserData);

        /// <summary>
        /// Check, list (view) or parse a file.
        /// </summary>
        /// <param name="filename">(filenname can be relative to application or empty ='')</param>
        /// <param name="action">:Action to perforam on file </param>
        ///         enum enmParsingTypes
        ///         {
        ///         CHECK_FILE = 0,     // (PARSETYPE_CHECK ) simple check the file for compatibility
        ///         LIST_CONTENT = 1,   // (PARSETYPE_LIST ) list the contents / informatiion about file
        ///         SCAN_SOURCE = 2,    // (PARSETYPE_SCANSOURCE ) scan all resources from the source file
        ///         GENERATE_TARGET = 3,// (PARSETYPE_GENTARGET ) generate a target file containing change texts
        ///         SCAN_TARGET = 4,    // (PARSETYPE_SCANTARGET) scan a translated target file
        ///         GET_SOURCE_TIME = 5 // (PARSETYPE_GETSOURCETIME) retreive the souce files time and date
        ///         }
        ///  <param name="customFile">:Custom file object</param>
        /// <returns>0 if ok , errors  enmParseCheck</returns>
        long ParseFile(string filename, enmParsingTypes action,CPAICustomFile customFile);

        /// <summary>
        /// Edit custom file options.
        /// </summary>
        /// <param name="fileOptions">an array of CPAIFileOptions objects</param>
        /// <param name="select">selected item</param>
        /// <returns>0 if no error</returns>
        int EditCustomFileOptions(CPAIFileOptions [] fileOptions ,int select);

        /// <summary>
        /// called to get a rule for the default target path of a project
        /// </summary>
        ///  <param name="index">zero based index of rule</param>
        ///  <param name="name">rule Name</param>
        ///  <param name="desc">rule description can have \n</param>   
        ///  <param name="path">rule path relative path or absolut path</param>   
        /// <returns>error if >0</returns>
        int GetTargetPathRule(int index, ref string name, ref string desc, ref string path);
        /// <summary>
        /// The caller's string arrives through result, which is passed by ref, and the add-in
        /// replaces it with the computed target path. langid selects the target language. Like
        /// GetTargetPathRule, it reports its status through the int return value.
        /// </summary>
        int QueryTargetPath(string par, string projectpath, string srcpath, int langid, ref string result);
    }


    /// <summary>
    /// Interface implementation Project / Custom File
    /// </summary>
    public interface IPAINetExternalTools
    {
        /// <summary>
        /// Opens an external project.
        /// </summary>
        /// <param name="openId">id of the project to open</param>
        /// <returns>the external project object</returns>
        IPAINetExtProject ToolOpenExtProject(string openId);

    }

    /// <summary>
    /// Interface implementation resource files (optional)  (type "PSC") 
    /// </summary>
    public interface IPAINetCustomResource
    {
        /// <summary>
        /// Checks whether the resource type is supported.
        /// </summary>
        /// <param name="restype">object filetype</param>
        /// <param name="resdata">filedata</param>
        /// <returns>0 or error if any</returns>
        long RscCheckType(object restype, CPAIResData resdata);


        /// <summary>
        /// Scans the specified resource file (DLL or custom parser file)  if ok
        /// QUASATO adds the resources tokens automatically.
        /// </summary>
        /// <param name="restype">object filetype</param>
        /// <param name="resource">resource object</param>
        /// <param name="resdata">filedata</param>
        /// <returns>0 or error if any</returns>
        long RscScan(object restype, CPAIResource resource, CPAIResData resdata);


        /// <summary>
        /// Encode(/decode) a tag string, eg with native QUASATO tags.
        /// </summary>
        /// <param name="index">common tag index</param>
        /// <param name="tagstr">in: tag string, out: tag string (without id)</param>
        /// <param name="reason">reason for this functiona call</param>
        /// <param name="flags">(HTF_) tag string type flags</param>
        /// <returns>0 or error if any</returns>
        long GetCommonTag(int index, ref string tagstr, int reason, int flags);
    }

    /// <summary>
    /// Interface implementation custom properties (optional)
    /// </summary>
    public interface IPAINetCustomProperties
    {
        /// <summary>
        /// Gets the definitions of the custom properties.
        /// </summary>
        /// <param name="names">property names</param>
        /// <param name="propdefs">property definitions object</param>
        /// <returns>0 or error if any</returns>
        int GetPropertyDefinitions(object[] names, CPAIPropertyDefinitions propdefs);
    }

    /// <summary>
    /// Interface implementation tagging (optional)
    /// </summary>
    public interface IPAINetTagging
    {
        /// <summary>
        /// Converts a string into its tagged form.
        /// </summary>
        /// <param name="str">string to tag</param>
        /// <param name="reason">reason for this function call</param>
        /// <param name="flags">tag flags</param>
        /// <returns>tagged string</returns>
        string TagString(string str, enmTagReasons reason, int flags);

        /// <summary>
        /// Converts a tagged string back into its plain form.
        /// </summary>
        /// <param name="tagstr">tagged string</param>
        /// <param name="reason">reason for this function call</param>
        /// <param name="flags">tag flags</param>
        /// <returns>untagged string</returns>
        string UntagString(string tagstr, enmTagReasons reason, int flags);
    }

    /// <summary>
    /// Interface implementation token check (optional)
    /// </summary>
    public interface IPAINetTokenCheck
    {
        /// <summary>
        /// Called before the tokens of a resource are checked.
        /// </summary>
        /// <param name="resource">resource being checked</param>
        /// <param name="checker">token check object</param>
        /// <returns>zero if ok, error else</returns>
        uint BeginCheckTokens(CPAIResource resource, CPAITokenCheck checker);

        /// <summary>
        /// Checks a single token.
        /// </summary>
        /// <param name="token">token to check</param>
        /// <param name="resource">resource of the token</param>
        /// <param name="checker">token check object</param>
        /// <returns>zero if ok, error else</returns>
        uint CheckToken(CPAIToken token, CPAIResource resource, CPAITokenCheck checker);

        /// <summary>
        /// Called after the tokens of a resource have been checked.
        /// </summary>
        /// <param name="resource">resource being checked</param>
        /// <param name="checker">token check object</param>
        /// <returns>zero if ok, error else</returns>
        uint EndCheckTokens(CPAIResource resource, CPAITokenCheck checker);

        /// <summary>
        /// Gets the text of a custom check option (TCO_CUSTOM_n).
        /// </summary>
        /// <param name="check">check option</param>
        /// <param name="text">option text</param>
        /// <returns>zero if ok, error else</returns>
        uint GetCustomCheckOption(int check, ref string text);
    }

    /// <summary>
    /// Interface implementaion translations (optional)  (QUASATOTypes = PAITYPE_TRANSLATE ) 
    /// </summary>
    /// 


    public interface IPAINetTranslations
	    {
            /// <summary>
            /// Used by QUASATO to get translations provided by a translation memory.
            /// </summary>
            /// <param name="str">currently translated token</param>
            /// <param name="minmatch">minimum similarity level in percent</param>
            /// <param name="maxcount">maximum count of translations</param>
            /// <param name="trans">see structure</param>
            /// <returns>zero if ok, error else</returns>
            uint Translate(string str, int minmatch, int maxcount, CPAITranslations trans);

            /// <summary>
            /// Used by QUASATO to get terminology which overrides translations
            /// </summary>
            /// <param name="str">currently translated token</param>
            /// <param name="trans">translations object</param>
            /// <param name="cookie">QUASATO control Cookie</param>
            /// <returns>zero if ok, error else</returns>
            uint GetTerminology(string str, CPAITranslations trans, long cookie);

            /// <summary>
            /// Search in the translation memory for concordances
            /// </summary>
            /// <param name="str">currently translated token</param>
            /// <param name="minmatch">minimum similarity level in percent</param>
            /// <param name="maxcount">maximum count of translations</param>
            /// <param name="trans">see structure</param>
            /// <returns>zero if ok, error else</returns>
            uint GetConcordances(string str, int minmatch, int maxcount, CPAITranslations trans);

            /// <summary>
            ///  Called to store translations.
            /// </summary>
            /// <param name="srcstr">Source string</param>
            /// <param name="trnstr">Targeet string</param>
            /// <param name="lang1">source language ID</param>
            /// <param name="lang2">Target language ID</param>
            /// <param name="cat">category</param>
            /// <returns></returns>
            uint StoreTranslation(string srcstr,string trnstr,int lang1,int lang2,int cat);
        }

        /// <summary>
        /// Interface implementaion spell checking (optional)  (QUASATOTypes = PAITYPE_SPELLCHECK ) 
        /// </summary>
        public interface IPAINetSpelling
		{
            /// <summary>
            /// Gets the spelling check data.
            /// </summary>
            /// <param name="langid">language id</param>
            /// <param name="spellcheckdata">spell data object</param>
            /// <returns>zero if ok, error else</returns>
            uint   GetSpellCheckData(int langid,CPAISpellCheckData spellcheckdata);

            /// <summary>
            /// Gets the spell checker.
            /// </summary>
            /// <returns>spell checking object</returns>
            IPAINetSpellCheck GetSpellChecker();

        }
        /// <summary>
        /// The spell checker object returned by IPAINetSpelling.GetSpellChecker. Its methods return
        /// the SCS_ result codes as uint, and the flags argument of CheckSpelling takes the SCF_
        /// bits, which are declared as int and so need a cast.
        /// </summary>
        public interface IPAINetSpellCheck
        {
            /// <summary>
            /// optionally set the spell check language
            /// </summary>
            /// <param name="langid">language id</param>
            /// <param name="codepage">codepage</param>
            /// <returns>zero if ok</returns>
            uint SetLanguage(int langid, uint codepage);

            /// <summary>
            /// optionally specify custom/user dictionaries
            /// </summary>
            /// <param name="paths">path to the dictionaries</param>
            /// <returns></returns>
            uint SetCustomDictionaries(string[] paths);


            /// <summary>
            /// the core function of the spell checker, 
            /// checks the spelling of a word
            /// </summary>
            /// <param name="word">word to be checked</param>
            /// <param name="flags">SCF_ flags</param>
            /// <param name="result">result object</param>
            /// <returns>zero if ok,else see consts</returns>
            uint CheckSpelling(string word,uint flags,CPAISpellCheckResult result);

            /// <summary>
            /// optional function,can be called to check whole texts, display a dialog
            /// </summary>
            /// <param name="text">text to be checked with dialog displayed</param>
            /// <param name="result">spell result object</param>
            /// <returns>zero if ok,else see consts</returns>
            uint CheckWithDialog(string text,CPAISpellCheckResult result);
            /// <summary>
            /// Releases the checker that GetSpellChecker handed out. It returns uint like the other
            /// members here.
            /// </summary>
            uint Destroy();                                         // destroy, free

        }

        /// <summary>
        /// Interface implementaion segmentationh (optional)  (QUASATOTypes = PAITYPE_SEGMENTER ) 
        /// </summary>
        /// 
        public interface IPAINetSegmentation
		{
            /// <summary>
            /// Gets the segmenter.
            /// </summary>
            /// <param name="langid">language id</param>
            /// <returns>segmenter object</returns>
            IPAINetSegmenter GetSegmenter(int langid);

        }
        /// <summary>
        /// The segmenter object returned by IPAINetSegmentation.GetSegmenter for one language id.
        /// MakeSegments receives the current enmParsingTypes action and writes its results into the
        /// supplied segments object rather than returning them.
        /// </summary>
        public interface IPAINetSegmenter
        {
            /// <summary>
            /// called to perform segmenting of a single token
            /// </summary>
            /// <param name="token">token object</param>
            /// <param name="action">parsing action</param>
            /// <param name="segments">segment object</param>
            /// <returns>zero if ok, error else</returns>
            uint   MakeSegments(CPAIToken token,enmParsingTypes action,CPAITokenSegments segments);


            /// <summary>
            /// destroy the interface object
            /// </summary>
            /// <returns></returns>
            uint   Destroy();

        }

        /// <summary>
        /// Interface implementaion custom GUI (optional)  (QUASATOTypes = PAITYPE_CUSTOMGUI ) 
        /// </summary>
        /// 
           public interface IPAINetCustomGUI
		   {
                /// <summary>
                /// called by QUASATO to create the custom control manager object
                /// </summary>
                /// <param name="editor">owner resource editor</param>
                /// <param name="resource">QUASATO resource object</param>
                /// <param name="form">reference to C# form object</param>
                /// <returns>reference the object</returns>
                IPAINetCustomControls CreateCustomControls(CPAIResourceEditor editor,
                    CPAIResource resource,ref Form form);

                /// <summary>
                /// called by QUASATO to create the custom editor object
                /// </summary>
                /// <param name="editor">owner resource editor</param>
                /// <param name="resource">QUASATO resource object</param>
                /// <returns>reference the object</returns>
                IPAINetCustomEditor CreateCustomEditor(CPAIResourceEditor editor,
                    CPAIResource resource);
           }

        /// <summary>
        /// Interface implementaion custom controls (optional)  (QUASATOTypes = PAITYPE_CUSTOMCONTROLS ) 
        /// </summary>
            public interface IPAINetCustomControls
                    {
                        /// <summary>
                        /// Destroy a custom control.
                        /// </summary>
                        /// <returns>0  or error if any</returns>
                        int Destroy();
                        /// <summary>
                        /// Map dialog unit to pixel.
                        /// </summary>
                        /// <param name="rect">unit to be mapped</param>
                        /// <param name="DLUToPixels">if true then DLU to pixels else pixel to DLU</param>
                        /// <returns>0 or error if any</returns>
                        int MapDialogRect(ref System.Drawing.Rectangle rect, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool DLUToPixels);


                        /// <summary>
                        /// Queries the requested size on the control of the target langange.
                        /// 
                        /// rect is the actual rectangle of the QUASATO control, on return this rect must 
                        /// contain the requested sizes
	                    ///
                        /// type are the query types defined in enmCtrlRectQueryType
	                    ///   GCR_CALC  calculates the requested size from original, for sizing the dialog only,
	                    ///   GCR_MINSIZE must calculate the minimum required size of the control's text
	                    ///   GCR_OPTSIZE must calculate the expected size for the optimal translation text
	                    ///   GCR_CHECKSIZE is called during a check to get a 'save' size of the control.
                        /// </summary>
                        /// <param name="inx">inxex of control</param>
                        /// <param name="rect"> rect is the actual rectangle of the QUASATO control,</param>
                        /// <param name="type">query type, defined in enmCtrlRectQueryType</param>
                        /// <returns>0 if ok or error.</returns>
                        int GetCtrlRect(int inx,ref System.Drawing.Rectangle rect,enmCtrlRectQueryType type);


                        /// <summary>
                        /// Gets the edit falgs
                        /// 
                        /// parameters are defined in enmCtrlEditFlags
                        /// </summary>
                        /// <param name="inx">control index</param>
                        /// <param name="flags">the enmCtrlEditFlags flags</param>
                        /// <returns>0 if ok or error.</returns>
                        int GetEditFlags(int inx,ref enmCtrlEditFlags flags);


                        /// <summary>
                        /// Updates a custom control.
                        /// </summary>
                        /// <param name="inx">control index</param>
                        /// <param name="flags">update flags</param>
                        /// <returns>0 if ok, error, PAIERR_USEAUTO if QUASATO shall update the token</returns>
                        int UpdateCtrl(int inx, int flags);

                        /// <summary>
                        /// Gets the info data object.
                        /// This is a data interface object
	                    /// used to communicate between QUASATO and the custom control
                        /// </summary>
                        /// <param name="info">info data object</param>
                        /// <returns>0 if ok or error.</returns>
                        int GetInfoData(ref CPAICCInfo info);

                        /// <summary>
                        /// called by QUASATO if Wants flag has WANT_MOUSEMESSAGES
                        /// </summary>
                        /// <param name="msg">Windows messsage</param>
                        /// <param name="cancel"> if this function parameter is set to TRUE QUASATO will not 
                        /// forward the message any more</param>
                        /// <returns>zero if processed ,error or cancel</returns>
                        int OnWindowMessage(System.Windows.Forms.Message msg, ref bool cancel);

                        /// <summary>
                        /// called to update the visibility of the control layout
                        /// </summary>
                        /// <returns></returns>
                        int UpdateVisibility();

                        /// <summary>
                        /// called if the selection changed
                        /// </summary>
                        /// <param name="tokensel">selection class</param>
                        /// <param name="redraw">set to true if QUASATO should redraw this control</param>
                        /// <returns>zero if ok, error or cancel</returns>
                        int OnSelChange(CPAITokenSelection tokensel, ref  bool redraw);

                        /// <summary>
                        /// If the selected resource item is laid out from right to left set isRightToLeft
                        /// If this query is not implemented or the  function returns PAIERR_USERFIRST
                        /// QUASATO determines the RTL state from the target language 
                        /// RTL or the reading order flags
                        /// </summary>
                        /// <param name="inx">control index</param>
                        ///  <param name="isRightToLeft">true if control right to left</param>
                        /// <returns>zero if ok, error or cancel</returns>
                        int IsRightToLeft(int inx,	 ref bool isRightToLeft);
                    }

        /// <summary>
        /// Interface implementaion custom editor (optional)  (QUASATOTypes = PAITYPE_CUSTOMEDITOR ) 
        /// </summary>
        /// 
            public interface IPAINetCustomEditor
                {
                /// <summary>
                /// Destroy the custom editor object
                /// </summary>
                /// <returns></returns>
                    int Destroy();

                /// <summary>
                /// Gets the info data object.
                /// This is a data interface object
	            /// used to communicate between QUASATO and the custom editor
                /// </summary>
                /// <param name="info">info data object</param>
                /// <returns>0 if ok or error.</returns>
                    int GetInfoData(ref CPAICEInfo info);

                /// <summary>
                /// get the requested size of the custom editor
                /// </summary>
                /// <returns>Size object.</returns>
                    System.Drawing.Size GetSize();

                /// <summary>
                /// called if the selection changed
                /// </summary>
                /// <param name="tokensel">see structure CPAITokenSelection</param>
                /// <param name="redraw">if true QUASATO shall redraw the editor</param>
                /// <returns>0 if ok, error is return value is !=0</returns>
                int OnSelChange(CPAITokenSelection tokensel, ref bool redraw);
                
                /// <summary>
                /// called if wanted to check on windows messages
                /// </summary>
                /// <param name="msg">Windows messgae</param>
                /// <param name="cancel">cancel true</param>
                /// <returns>0 if ok, error is return value is !=0</returns>
                int OnWindowMessage(System.Windows.Forms.Message msg, ref bool cancel);

                /// <summary>
                /// draw the editor
                /// </summary>
                /// <param name="hdc">device context to use</param>
                /// <returns>0 if ok, error or cancel</returns>
                    int Paint(int hdc);

                /// <summary>
                /// called if the user resizes the editor window
                /// </summary>
                /// <param name="size">the new outer size of the editor</param>
                /// <returns>0 if ok, error or cancel</returns>
                    int OnSize(System.Drawing.Size size);

                /// <summary>
                /// called to notify that control with index inx has changed and must be updated.
                /// </summary>
                /// <param name="inx">index to be updated</param>
                /// <param name="flags"> may be left 0</param>
                /// <returns></returns>
                    int UpdateCtrl(int inx, int flags);
            }


            /// <summary>
            /// Interface implementaion export (optional)  (QUASATOTypes = PAITYPE_EXPORT )   
            /// </summary>
                public interface IPAINetExportWriter
                {
                    /// <summary>
                    /// Writes export data to a file.
                    /// </summary>
                    /// <param name="filename">target filename</param>
                    /// <param name="stringlist">reference to QUASATO string list</param>
                    /// <param name="expoptions">options and other standard info</param>
                    /// <returns>zero if ok, else error</returns>
                    int Write(string filename,CPAIStringList stringlist,CPAIExportOptions expoptions);

                    /// <summary>
                    /// Opens this instance.
                    /// </summary>
                    /// <param name="filename">file name to open</param>
                    /// <returns>zero if ok, else error</returns>
                    int Open(string filename);

                    /// <summary>
                    /// Closes the specified filename.
                    /// </summary>
                    /// <param name="filename">The filename.</param>
                    /// <returns>zero if ok, else error</returns>
                    int Close(string filename);

                    /// <summary>
                    /// Destroies the instance.
                    /// </summary>
                    /// <returns>zero if ok, else error</returns>
                    int Destroy();

                }

            /// <summary>
            /// Interface implementaion for export/import (optional) (QUASATOTypes = PAITYPE_EXPORT | PAITYPE_IMPORT)
            /// </summary>
                public interface IPAINetExportImport 
                {

                        /// <summary>
                        /// Gets the export writer.
                        /// </summary>
                        /// <param name="datakey">sub key keys</param>
                        /// <returns></returns>
                        IPAINetExportWriter GetExportWriter(RegistryKey datakey);

                        /// <summary>
                        /// Gets informatition about the export/import data.
                        /// </summary>
                        /// <param name="eximpdata">EXPdata object. Pre-init</param>
                        /// <returns>0 if ok, else error</returns>
                        int GetExpImpData(CExpImpData eximpdata);

                        /// <summary>
                        /// Imports the specified file name.
                        /// </summary>
                        /// <param name="filename">The file name.</param>
                        /// <param name="datakey">sub key</param>
                        /// <param name="import">data for import</param>
                        /// <returns>0 if ok, else error</returns>
                        int Import(string filename,RegistryKey datakey,CPAIImport import);
                }

            /// <summary>
            /// Interface implementaion setup/initialization (optional)   
            /// </summary>
                 public interface IPAINetAddInBase
                     {
                            /// <summary>
                            /// called when the DLL is loaded by QUASATO
                            /// </summary>
                            /// <param name="init">QUASATO general Init Object</param>
                            /// <param name="apptools">Application Tools object</param>
                            /// <param name="addin">the addin object</param>
                            /// <returns>0 if ok, else error</returns>
                        int Initialize (CPAIInit init,CPAIApplicationTools apptools, CPAIAddIn addin);
                        /// <summary>
                        ///  called when user clicks addin setup, a return code other than zero stops setup
                        /// </summary>
                        /// <param name="datakey"></param>
                        /// <returns>0 if ok, else error</returns>
                        int Setup(Microsoft.Win32.RegistryKey datakey);


                        /// <summary>
                        /// Called when QUASATO is closing, and your subsystem should properly shutdown.
                        /// </summary>
                        /// <returns>0 if ok, else error</returns>
                        int Exit();
                        /// <summary>
                        /// If the addin has previously returned an error code from a call, 
                        /// QUASATO can retrieve a short description of the error by calling 
                        /// this function
                        /// </summary>
                        /// <param name="err">error to be checked</param>
                        /// <param name="text">reference to error string</param>
                        /// <returns>0 if ok, else error</returns>
                        int GetErrorText(long err,ref string text);
                        /// <summary>
                        /// Aborts a longer running function of the addin.
                        /// </summary>
                        /// <param name="cookie">identifier of the function to abort</param>
                        /// <returns></returns>
                        int AbortFunction(int cookie);

                     }
    /// <summary>
    /// Interface implementation Projects for Custom file.
    /// </summary>
    public interface IPAINetExtProject
    {
        /// <summary>
        /// Connect an ext. project(/custom file) for use with QUASATO..
        /// </summary>
        /// <param name="project">project object</param>
        /// <returns>0 if ok, error else</returns>
        uint Connect(CPAIProject project);

        /// <summary>
        /// Get data about QUASATO and further information about project.
        /// </summary>
        /// <param name="data">CPAIExtProject</param>
        /// <returns>o if ok, error if not</returns>
        uint GetInfo(CPAIExtProject data);

        /// <summary>
        /// Opens the files of the project
        /// </summary>
        /// <param name="fileId">file id </param>
        /// <param name="targetFolder">target folder</param>
        /// <param name="cookie">cookie for message</param>
        /// <returns>o if ok, error if not</returns>
        uint OpenFiles(string fileId, string targetFolder,int cookie);

        /// <summary>
        /// Close project
        /// </summary>
        /// <returns>0 if ok, </returns>
        uint Close();
    }
}
