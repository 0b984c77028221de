/*
 * Parses HTML into a hidden HtmlEditorDocument, passes each text segment to the host as a token,
 * and on write puts the host's text back and exports the document. Two entry points load the
 * document. ParseFile reads a file from disk, while RscScan writes an in-memory resource to a
 * temporary file and loads that, and both then call HandleData to walk the segments. The m_ctrl
 * and m_doc fields are shared, so the entry point that ran last owns the document. Initialize must
 * run first because it creates them and stores the host tools used for logging.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Pass.HtmlEditor;
using MelneZo;
using Microsoft.Win32;

namespace DnHtmlParser
{
	/// <summary>
	/// Base AddIn class, all AddIns should inherit from this class
	/// </summary>
	public class CAddinBase: IPAINetAddInBase,
		IPAINetTagging,
		IPAINetParser,
		IPAINetCustomGUI,
		IPAINetCustomResource
	{
		#region IPAINetAddInBase Members
		/// <summary>
		/// ParseFile returns this code when a file to be read does not exist, and GetErrorText maps
		/// it to a message.
		/// </summary>
		const int ERR_FILENOTFOUND = unchecked((int)0x8004012DL);
        /// <summary>
        /// Creates the hidden control and document that ParseFile works on, keeps the host objects,
        /// and fills init with the parser's identity. It returns a nonzero code when the host
        /// reports the interactive runtime and 0 otherwise.
        /// </summary>
        public int Initialize(CPAIInit init, CPAIApplicationTools apptools, CPAIAddIn addin)
        {
            m_ctrl = new HtmlEditorControl();
			m_ctrl.Hide();
			m_doc = new HtmlEditorDocument(m_ctrl);

			m_addin = addin;
			m_apptools = apptools;
			init.Ident = "HTML Parser";
			init.InfoText = "HTML Parser";
			init.Style = enmQUASATOStyle.CA_STYLE_NONE;
			init.Name = "HTML Parser";
			init.Type = AddinType.QUASATO_TYPE_DN_PARSER;
			Object o = apptools.GetProperty(ATProperties.CA_AT_PROP_RUNTIME);
			// The property is cast straight to int, so a value of any other type throws
			// InvalidCastException here.
			int runtime = (int)o;
			if(runtime == (int)enmATRuntime.CA_AT_RT_INTERACTIVE)
				return unchecked((int)0x80040078L);
			return 0;
        }

		public int Setup(Microsoft.Win32.RegistryKey datakey)
		{
			return 0;
		}

		private CPAIApplicationTools m_apptools;
		private CPAIAddIn m_addin;

		private HtmlEditorControl m_ctrl;
		private HtmlEditorDocument m_doc;

		/// <summary>
		/// Walks every segment of m_doc in index order and uses the segment number as the token
		/// index, also storing it as CA_TOKN_ORIGIDX, so tokens stay aligned with segments. Any
		/// exception is logged on the resource and rethrown.
		/// </summary>
		private void HandleData(CPAIResource resource, enmParsingTypes action, int targetCP, 
			string targetfile, CPAICustomFile customFile)
		{
			try
			{
				Encoding enc = null;
				EntityConverter convertToEntity = null;
				Dictionary<int, string> scripts = new Dictionary<int, string>();
				if(action == enmParsingTypes.CA_PT_WRITE)
				{
					// The target code page picks the output encoding, but a UTF-16 (either byte
					// order) or UTF-8 source keeps its own encoding. convertToEntity is created
					// only on write, which is the only path that uses it.
					enc = Encoding.GetEncoding(targetCP);
					if(m_doc.SourceFileEncoding == Encoding.Unicode ||
						m_doc.SourceFileEncoding == Encoding.UTF8 ||
						m_doc.SourceFileEncoding == Encoding.BigEndianUnicode)
					{
						enc = m_doc.SourceFileEncoding;
					}
					convertToEntity = new EntityConverter(enc);
				}
				for(int segNum = 0; segNum < m_doc.SegmentCount; segNum++)
                {
                    CPAIToken token = resource.GetToken(segNum, true);
                    HtmlEditorDocument.HtmlSegment segment = m_doc.GetSegment(segNum);
                    string segText = segment.Text;
                    // Lowercasing lets "SCRIPT" and "Script" match the checks below.
                    string tagText = segment.PreceedingTag.ToLower();
                    // Script text keeps its line breaks. Other segments are collapsed, and one
                    // that ends up empty is skipped with its token left untouched.
                    if (tagText != "script")
                    {
                        Parsing.ClearWhitespace(ref segText);
                        if(Tools.IsEmptyString(segText))
    						continue;
                    }
                    // A script segment with null or empty text does not take this branch and
                    // continues to the token path below. Non-empty scripts are recorded only when
                    // customFile is set, which RscScan never does, so there they are just skipped.
                    if (tagText == "script" && segText != null && segText != string.Empty)//scripts are handled as separate resources
                    {
                        if (customFile != null)
                            scripts.Add(segNum, segText);
                        continue;
                    }

                    // Segments that Tools.IsComment reports, or whose preceding tag is "!",
                    // produce no token.
                    if (!Tools.IsComment(segText) && tagText != "!")
                    {
                        // Entities are decoded before the host sees the text. On write, only
                        // characters the output encoding cannot hold are turned back into
                        // entities.
                        Parsing.EntitiesToString(ref segText);
                        token.SetProperty(enmTokenProperties.CA_TOKN_TEXT, segText);
                        token.SetProperty(enmTokenProperties.CA_TOKN_ORIGIDX, segNum);
                        token.SetProperty(enmTokenProperties.CA_TOKN_TRANSLATABLE, 1);
                        token.SetProperty(enmTokenProperties.CA_TOKN_PROTECTED, 1);
                        token.SetProperty(enmTokenProperties.CA_TOKN_EXTERNAL, 1);
	
						resource.HandleToken();
						if(action == enmParsingTypes.CA_PT_WRITE)
						{
							// SEL_CURRENT reads the text the host left in the token after
							// HandleToken, which may differ from what was set above.
							string s = token.GetProperty(enmTokenProperties.CA_TOKN_TEXT, PropSelectionType.SEL_CURRENT) as string;
                            if (m_doc.SourceFileEncoding != Encoding.Unicode &&
                                m_doc.SourceFileEncoding != Encoding.UTF8 &&
                                m_doc.SourceFileEncoding != Encoding.BigEndianUnicode)
                            {
                                convertToEntity.ConvertText(ref s);
                            }
							// A null result means success. A returned string is logged as an error
							// and the loop carries on with the next segment.
							string res = m_doc.SetSegmentText(segNum, s);
							if(res != null)
								resource.Log(ATLogType.CA_LOG_TYPE_ERROR, res);
						}
					}
				}
                // Scripts are named "Script.1", "Script.2" and so on, in the order the dictionary
                // yields its keys. Text goes out as UTF-8 bytes, and on write the bytes from
                // GetMem are decoded as UTF-8 and replace the segment before the data is
                // destroyed.
                if (customFile != null && scripts.Count > 0)//only when handeling files!
                {
                    int scriptCount = 0;
                    foreach (int seg in scripts.Keys)
                    {
                        string data = scripts[seg];
                        scriptCount++;
                        byte[] ansi = Encoding.UTF8.GetBytes(data);
                        CPAIResData res = customFile.CreateResData(ansi, ansi.Length, true);
                        customFile.HandleInternalResource("JavaScript", "Script." + scriptCount.ToString(), res);
                        if (action == enmParsingTypes.CA_PT_WRITE)
                        {
                            byte[] mem = res.GetMem();
                            string newScript = Encoding.UTF8.GetString(mem);
                            m_doc.SetSegmentText(seg, newScript);
                        }
                        customFile.DestroyResData(res);
                    }
                }
				if(action == enmParsingTypes.CA_PT_WRITE)
				{
					// A null target leaves the updated segments in memory only, with nothing
					// exported.
					if(targetfile == null)
						return;
					// OpenOrCreate does not truncate an existing file, so deleting it first keeps
					// old trailing bytes out of the shorter output.
					if(File.Exists(targetfile))
						File.Delete(targetfile);
					FileStream outStream = new FileStream(targetfile, FileMode.OpenOrCreate);
					try
					{
						bool entireFile = true;
						CPAIListInfo listInfo = new CPAIListInfo();
						resource.GetListInfo(ref entireFile, ref listInfo);
						// Lang2 is turned into a two-letter ISO language name and passed to Export
						// along with the chosen encoding.
						string encName = CultureInfo.GetCultureInfo(listInfo.Lang2).TwoLetterISOLanguageName;
						m_doc.Export(outStream, enc, encName);
					}
					finally
					{
						outStream.Close();
					}
				}
			}
			catch(Exception ex)
			{
				resource.Log(ATLogType.CA_LOG_TYPE_ERROR, ex.Message);
				throw;
			}			
		}

        #region IPAINetAddInBase Members

        [DisregardFunction]
		public int AbortFunction(int cookie)
		{
			return 0;
		}

		public int Exit()
		{
			Garbage.Delete();
			return 0;
		}

		/// <summary>
		/// Only ERR_FILENOTFOUND is known. It fills text and returns 0, while any other code
		/// returns 1 and leaves text as it was.
		/// </summary>
		public int GetErrorText(long err, ref string text)
		{
			switch(err)
			{
			case ERR_FILENOTFOUND:
				text = Strings.SourceFileNotFound;
				break;
			default:
				return 1;
			}
			return 0;
		}
		
		#endregion

		#region IPAINetParser Members

		public int EditCustomFileOptions(CPAIFileOptions[] fileOptions, int select)
		{
			return 0;
		}

		public int GetCustomParserData(ref CPAICustomParserData parserData)
		{

			// The parser claims files with the html and htm extensions.
			parserData.FileDesc = Strings.FilePattern;
            parserData.FileExt = "html;htm";
			return 0;
		}

		public int QueryTargetPath(string par, string projectpath, string srcpath, int langid, ref string result)
		{
			return 0;
		}

		/// <summary>
		/// QUERY answers by file extension alone, case-insensitively, and a READ of a missing file
		/// returns ERR_FILENOTFOUND before anything else. FILTER only registers the "Html.Document"
		/// resource. READ, PSEUDO and WRITE load the file and run HandleData.
		/// </summary>
		public long ParseFile(string filename, enmParsingTypes action, CPAICustomFile customFile)
		{
			if(action == enmParsingTypes.CA_PT_READ && !File.Exists(filename))
				return ERR_FILENOTFOUND;
			if(action == enmParsingTypes.CA_PT_QUERY)
			{
				if(filename.ToLower().EndsWith(".htm") || filename.ToLower().EndsWith(".html"))
					return 0x800400AAL;
				else
					return 0x800400ACL;
			}
			bool entireFile = false;
            string tmpFName = filename;
            int LastSlashPos = tmpFName.LastIndexOf('\\');
            if (LastSlashPos > 0)
                tmpFName = tmpFName.Substring(LastSlashPos + 1);
			CPAIListInfo listInfo = customFile.GetListInfo(ref entireFile);
			int myLang = listInfo.Lang1;
			if(action == enmParsingTypes.CA_PT_FILTER)
			{
				customFile.HandleResource("Html.Document", "doc", myLang, 0);
			}
			else if(action == enmParsingTypes.CA_PT_READ  ||
				action == enmParsingTypes.CA_PT_PSEUDO  ||
				action == enmParsingTypes.CA_PT_WRITE)
			{
                // Runs the same Garbage.Delete as Exit before each load.
                Garbage.Delete();

                CPAIResource res = customFile.HandleResource("Html.Document", "doc", myLang, 0);
                res.SetProperty(enmResourceProperties.CA_RES_PROP_BACKLINKS, 1);
                // The source path is stored both as a resource property and as the "file" resource
                // file.
                res.SetProperty("SourceFile", filename);
                customFile.StoreResFile("file", filename);

                FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read);
                try
                {
                    // The data code page decodes the source here. HandleData gets the separate
                    // file code page for output.
                    int DataCP = (int)customFile.GetProperty(enmCFProperties.CA_PROP_DATACP,
                            PropSelectionType.SEL_CURRENT);
                    m_doc.SetHtml(fs, Encoding.GetEncoding(DataCP), filename);
                }
                catch (Exception ex)
                {
                    // Logs the message, any inner message and the fixed ParserFailed text, then
                    // rethrows. This exception reaches the caller, because only HandleData below
                    // is turned into a return code.
                    m_apptools.WriteLog(ex.Message, ATLogType.CA_LOG_TYPE_ERROR);
                    if (ex.InnerException != null)
                    {
                        m_apptools.WriteLog(ex.InnerException.Message, ATLogType.CA_LOG_TYPE_ERROR);//not logged!
                    }
                    m_apptools.WriteLog(Strings.ParserFailed, ATLogType.CA_LOG_TYPE_ERROR);
                    throw ex;
                }
                finally
                {
                    fs.Close();
                }
				int FileCP = (int)customFile.GetProperty(enmCFProperties.CA_PROP_FILECP,
					PropSelectionType.SEL_CURRENT);
				string TargetFile = customFile.GetProperty(enmCFProperties.CA_PROP_TARGET_FILENAME,
					PropSelectionType.SEL_CURRENT) as string;
				try
				{
					// A failure here returns 1 and skips the Cleanup call below. That failure has
					// already been logged on the resource.
					HandleData(res, action, FileCP, TargetFile, customFile);
				}
				catch
				{
					return 1;
				}
			}            
			if(m_doc != null)
				m_doc.Cleanup(filename);
			return 0;
		}
		
		/// <summary>
		/// Reports no target path rule for any index.
		/// </summary>
		public int GetTargetPathRule(int index, ref string name, ref string desc, ref string path)
		{
			return 1;
		}


		#endregion
				#endregion

		#region IPAINetCustomGUI Members

		[DisregardFunction]
		public IPAINetCustomControls CreateCustomControls(CPAIResourceEditor editor,
			CPAIResource resource, ref System.Windows.Forms.Form form)
		{
			throw new Exception("The method or operation is not implemented.");
			
		}

		public IPAINetCustomEditor CreateCustomEditor(CPAIResourceEditor editor, CPAIResource resource)
		{
			return new CHtmlView(editor, resource, m_addin);
		}

		#endregion

        #region IPAINetTagging Members

        public string TagString(string str, enmTagReasons reason, int flags)
        {
            // Replacing &nbsp; with U+00A0 before tagging lets validation treat it as a single
            // character. UntagString restores it.
            if (reason == enmTagReasons.CA_TAG_REASON_VALIDATE)//in validation the tags are separated from translatables
            {
                //since validation uses Encoding.GetString, the conversino to &nbsp; better be
                //done after the tagString phase...
                str = Regex.Replace(str, "&nbsp;", "\u00A0", RegexOptions.IgnoreCase);
            }
            return Tagging.CreateTaggedString(str, reason == enmTagReasons.CA_TAG_REASON_TRANSLATE);
		}

        /// <summary>
        /// On validation, every U+00A0 becomes "&amp;nbsp;", including one that was a literal
        /// no-break space in the source text.
        /// </summary>
        public string UntagString(string tagstr, enmTagReasons reason, int flags)
        {
            string str = Tagging.CreateUntaggedString(tagstr);                

            if (reason == enmTagReasons.CA_TAG_REASON_VALIDATE)
            {
                str = Regex.Replace(str, "\u00A0", "&nbsp;", RegexOptions.IgnoreCase);
            }
            return str;
        }

        #endregion

        #region IPAINetCustomResource Members

        /// <summary>
        /// Skips zero bytes, the byte-order-mark bytes 0xFF, 0xFE, 0xEF, 0xBB and 0xBF, and
        /// whitespace, then tells whether the first remaining byte is '&lt;'. For example, EF BB BF
        /// 20 3C gives true. Empty data, or data made only of skipped bytes, gives false.
        /// </summary>
        private bool IsHTMLOrXML(CPAIResData resdata)
        {
            byte[] mem = resdata.GetMem();
            for (int i = 0; i < mem.Length; i++)
            {
                if (mem[i] != 0 && mem[i] != 0xFF && mem[i] != 0xEF && mem[i] != 0xBB && mem[i] != 0xBF && mem[i] != 0xFE
                    && Char.IsWhiteSpace((char)mem[i]) == false)
                {
                    return (mem[i] == '<') ? true : false; //Preemptive implementation
                }
            }
            return false;
        }

		/// <summary>
		/// Accepts restype as the int CA_RESTYPE_HTML or the string "html" in any case, and only
		/// when the data starts with '&lt;'. Every other case, and any exception such as a null
		/// restype, returns the rejection code.
		/// </summary>
		public long RscCheckType(object restype, CPAIResData resdata)
		{			
			try
			{
                if (restype.GetType() == typeof(System.Int32) && (int)restype == (int)enmResType.CA_RESTYPE_HTML)
                {
                    return (IsHTMLOrXML(resdata)) ? 0L : 0x800400A0L;
                }
                if (restype.GetType() == typeof(System.String)
					&& (restype as string).ToUpper().Equals("HTML"))
                {
                    return (IsHTMLOrXML(resdata)) ? 0L : 0x800400A0L;
                }
				
            }
			catch { }
			return 0x800400A0L;
		}

		/// <summary>
		/// Uses the same type and data checks as RscCheckType, but without the try, so a null
		/// restype throws here. The data is then written to a file so the document can load from a
		/// real path.
		/// </summary>
		public long RscScan(object restype, CPAIResource resource, CPAIResData resdata)
		{
			if ((!(restype is int) || !restype.Equals((int)enmResType.CA_RESTYPE_HTML))
				&&
				(!(restype is string) ||
                !(restype as string).ToUpper().Equals("HTML")))
            {
                return 0x800400A0L;
            }

            if (IsHTMLOrXML(resdata) == false)
                return 0x800400A0L;
		
			//since a memory resource does not load the source file (rather the data parsed) 
			//there is a hack here so the HtmlEditorControl will have access t the source file path
			//and thus set ths correct SourceFileEncoding encoding.
			string assistfilename = null;
			CPAIListInfo listInfo = null;
			bool entireFile = false;
			resource.GetListInfo(ref entireFile, ref listInfo);
			resdata.WriteToFile(ref assistfilename);            
            resource.SetProperty(enmResourceProperties.CA_RES_PROP_BACKLINKS, 1);

			FileStream fs = new FileStream(assistfilename, FileMode.Open, FileAccess.Read);
			// Keeps the raw bytes as the "HTMLPage" property, then seeks back to the start so
			// SetHtml reads the whole file.
			byte[] Data = new byte[fs.Length];
			fs.Read(Data, 0, (int)(fs.Length));
			fs.Seek(0, SeekOrigin.Begin);
            resource.SetProperty("HTMLPage", Data); 
			try
			{
                // Replaces the control and document made in Initialize, so later ParseFile calls
                // also work on this new pair.
                m_ctrl = new HtmlEditorControl();
                m_ctrl.Hide();
                m_doc = new HtmlEditorDocument(m_ctrl);
				// CodePage1 decodes the data on load, and CodePage2 below is the output code page.
				int DataCP = listInfo.CodePage1;
				m_doc.SetHtml(fs, Encoding.GetEncoding(DataCP), assistfilename  );
			}
			catch (Exception ex)
			{
				m_apptools.WriteLog(ex.Message, ATLogType.CA_LOG_TYPE_ERROR);
				if(ex.InnerException != null)
				{
					m_apptools.WriteLog(ex.InnerException.Message, ATLogType.CA_LOG_TYPE_ERROR);//not logged!
				}
				m_apptools.WriteLog(Strings.ParserFailed, ATLogType.CA_LOG_TYPE_ERROR);
				throw ex;
			}
			finally
			{
				fs.Close();
			}
			
			int FileCP = listInfo.CodePage2;			
			string tempfile = null;
            // When the whole file is being handled, HandleData runs as a write into a temp file
            // that is read back into resdata. Otherwise it runs as a read. The assist file is
            // deleted in both cases.
            if (entireFile)
			    tempfile = Path.GetTempFileName();
			HandleData(resource, entireFile ? enmParsingTypes.CA_PT_WRITE : enmParsingTypes.CA_PT_READ, FileCP, tempfile, null);
			if (entireFile)
			    resdata.ReadFromFile(tempfile);
			if(tempfile != null)
			    File.Delete(tempfile);
			File.Delete(assistfilename);
            return 0;
		}

		/// <summary>
		/// Indexes 0 to 4 each set tagstr to a fixed string built from control characters around
		/// markup. Any other index returns 1 and leaves tagstr unchanged.
		/// </summary>
		public long GetCommonTag(int index, ref string tagstr, int reason, int flags)
		{
			switch(index)
			{
				case 0:
					tagstr = String.Format("{0}p00cI>{1}x:<I{2}", "\u0002", "\u0004", "\u0003");
					break;
                case 1:
                    tagstr = String.Format("{0:c}p00c<I{1:c}x:</I{2:c}", "\u0002", "\u0004", "\u0003");
					break;
                case 2:
                    tagstr = String.Format("{0:c}p00cB>{1:c}x:<B{2:c}", "\u0002", "\u0004", "\u0003");
					break;
                case 3:
                    tagstr = String.Format("{0:c}p00c<B{1:c}x:</B{2:c}", "\u0002", "\u0004", "\u0003");
					break;
                case 4:
                    tagstr = String.Format("{0:c}p00cnbsp{1:c}x:&nbsp;{2:c}", "\u0002", "\u0004", "\u0003");
					break;
				default:
					return 1;
			}
			return 0;
		}
		#endregion
	}
}
