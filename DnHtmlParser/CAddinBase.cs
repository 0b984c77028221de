using System;
using MelneZo;
using System.Collections.Generic;
using Microsoft.Win32;
using System.Windows.Forms;
using Pass.HtmlEditor;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Globalization;

namespace DnHtmlParser
{
    public class CAddinBase : IPAINetAddInBase, IPAINetParser, IPAINetCustomGUI, IPAINetTagging, IPAINetCustomResource, IPAINetResourceDisplays
    {
        /// <summary>
        /// ParseFile returns this when the source is missing on import, and GetErrorText turns it
        /// into text.
        /// </summary>
        const int ERR_FILENOTFOUND = -2147221203;

        CPAIApplicationTools m_apptools;
        CPAIAddIn m_addin;
        HtmlEditorControl m_ctrl;
        HtmlEditorDocument m_doc;

        /// <summary>
        /// 处理 Segmnet，完成数据的提取和导出工作。
        /// </summary>
        /// <param name="resource">资源译文对象</param>
        /// <param name="action">行动类型</param>
        /// <param name="targetCP">目标文件编码</param>
        /// <param name="targetfile">目标文本</param>
        /// <param name="customFile">文件译文对象</param>
        private void HandleData(CPAIResource resource, enmParsingTypes action, int targetCP, string targetfile, CPAICustomFile customFile)
        {
            try
            {
                Encoding trnEncoding = null;
                EntityConverter EC = null;
                Dictionary<int, string> scriptBlock = new Dictionary<int, string>();

                if (action == enmParsingTypes.GENERATE_TARGET)
                {
                    trnEncoding = Encoding.GetEncoding(targetCP);
                    // On export the target code page is used unless the source is UTF-16 (either
                    // byte order) or UTF-8. In that case the output keeps the source encoding and
                    // needs no entity conversion.
                    if (m_doc.SourceFileEncoding == Encoding.Unicode ||
                        m_doc.SourceFileEncoding == Encoding.UTF8 ||
                        m_doc.SourceFileEncoding == Encoding.BigEndianUnicode)
                    {
                        trnEncoding = m_doc.SourceFileEncoding;
                    }
                    EC = new EntityConverter(trnEncoding);
                }

                // 遍历文件里所有的Segment，读取出来，并且把Token放到自己的资源结构里面，
                // 如果是Seg编辑器，则把结果写到Seg的文本里面
                for (int idx = 0; idx < m_doc.SegmentCount; idx++)
                {
                    CPAIToken pTok = resource.GetToken(idx, true);
                    HtmlEditorDocument.HtmlSegment segment = m_doc.GetSegment(idx);

                    string text = segment.Text;
                    // Tag names are compared in lower case. Script text skips whitespace cleanup
                    // and the empty check, and pre text keeps its whitespace.
                    string tag = segment.PreceedingTag.ToLower();
                    if (tag != "script")
                    {
                        if (tag != "pre" && RemoveWhitespace)
                            Parsing.ClearWhitespace(ref text);
                        if (Tools.IsEmptyString(text))
                            continue;
                    }

                    //处理脚本数据
                    if (tag == "script" && text != null && text != string.Empty)
                    {
                        //如果存在工程文件（目前只有Seg编辑器有），则记录超文本中的脚本段，以便后面处理
                        if (customFile != null)
                        {
                            // Keyed by segment index, so the translated script can later be
                            // written back to the same segment. Without a custom file, script
                            // segments are skipped entirely.
                            scriptBlock.Add(idx, text);
                        }
                        continue;
                    }
                    //排除掉注释段和未分段数据
                    if (Tools.IsComment(text) || tag == "!")
                    {
                        continue;
                    }

                    // Entities become characters only after ClearWhitespace. A non-breaking space
                    // written as &nbsp; therefore turns into U+00A0 and is not collapsed like
                    // ordinary whitespace.
                    Parsing.EntitiesToString(ref text);         // 最后才从 &nbsp; 转换成 0xA0

                    // Set The Bits
                    pTok.SetProperty(enmTokenProperties.TEXT, text);
                    // INDEX keeps the segment index. The HTML view groups tokens by it and maps
                    // a clicked segment back to its token, so it must stay equal to idx.
                    pTok.SetProperty(enmTokenProperties.INDEX, idx);
                    pTok.SetProperty(enmTokenProperties.DO_SEGMENT, 1);
                    pTok.SetProperty(enmTokenProperties.STATE_TAGGED, 1);
                    pTok.SetProperty(enmTokenProperties.TAGMODE, 1);
                    resource.HandleToken();

                    // If Export, set the token with the new translated data
                    if (action == enmParsingTypes.GENERATE_TARGET)
                    {
                        // After HandleToken the text is read again; the text it holds on export is
                        // what gets written into the segment.
                        string newText = pTok.GetProperty(enmTokenProperties.TEXT) as string;
                        // This is the same Unicode test as above, so EC is always set here. In a
                        // non-Unicode output, characters the target encoding cannot hold become
                        // HTML entities before the segment is written.
                        if (m_doc.SourceFileEncoding != Encoding.Unicode &&
                            m_doc.SourceFileEncoding != Encoding.UTF8 &&
                            m_doc.SourceFileEncoding != Encoding.BigEndianUnicode)
                        { EC.ConvertText(ref newText); }

                        // A non-null return is an error message for this segment. The loop still
                        // goes on with the next segment.
                        string log = m_doc.SetSegmentText(idx, newText);
                        if (log != null)
                            resource.Log(ATLogType.PAILOG_ERROR, log);
                    }
                }


                //处理为当前工程翻译，并且存在脚本段的情况
                if (customFile != null && scriptBlock.Count > 0)
                {
                    int scriptIndex = 0;
                    foreach (int key in scriptBlock.Keys)
                    {
                        string scptstr = scriptBlock[key];
                        // Resource names count from 1 in the enumeration order of scriptBlock:
                        // Script.1, Script.2, and so on.
                        scriptIndex++;
                        //将数据转换成UTF8编码写入当前工程文件中
                        byte[] data = Encoding.UTF8.GetBytes(scptstr);
                        // Script text travels as UTF-8 whatever the file encoding, and is decoded
                        // as UTF-8 again when read back on export.
                        CPAIResData res = customFile.CreateResData(data, data.Length, true);
                        customFile.HandleInternalResource("JavaScript", "Script." + scriptIndex.ToString(), res);
                        //如果输出时，再次将翻译结果写入脚本段
                        if (action == enmParsingTypes.GENERATE_TARGET)
                        {
                            data = res.GetMem();
                            string content = Encoding.UTF8.GetString(data);
                            m_doc.SetSegmentText(key, content);
                        }
                        // Each resource data object is destroyed after use, on import as well as
                        // export.
                        customFile.DestroyResData(res);
                    }
                }

				if(action ==enmParsingTypes.GENERATE_TARGET)
				 {
					 // Customise File for export - Do NOT touch any pristine data here or extraction will fail.
					 if(targetfile == null)
						 return;

					 // The old target is deleted first so that OpenOrCreate starts from an empty
					 // file. Opening an existing longer file would leave its trailing bytes after
					 // the new content.
					 if (System.IO.File.Exists(targetfile))
						 System.IO.File.Delete(targetfile);
					 FileStream fs = new FileStream(targetfile, FileMode.OpenOrCreate);
					 try
					 {
						 bool reslistNotFile = true;
						 CPAIListInfo listinfo = new CPAIListInfo();
						 resource.GetListInfo(ref reslistNotFile, ref listinfo);
						 // Lang2 is read as a Windows culture ID and reduced to a two-letter code,
						 // which Export receives with the stream. For example, 1031 gives "de".
						 string lang2code = CultureInfo.GetCultureInfo((int)listinfo.Lang2).TwoLetterISOLanguageName;
						 m_doc.Export(fs, trnEncoding, lang2code);
					 }
					 finally
					 {
						 fs.Close();
					 }
				 }
			}
            catch (Exception ex)
            {
                // Failures are logged to the resource and passed on, so that the caller neither
                // reports success nor takes an unwritten target.
                resource.Log(ATLogType.PAILOG_ERROR, ex.Message);
                throw;
			}
		}


		#region IPAINetAddInBase Members

		[DisregardFunction]
		public int AbortFunction(int cookie)
		{
			return 0;
		}

		public int LoadAddIn()
		{
			return 0;
		}

		public int Initialize(CPAIInit init, CPAIApplicationTools apptools, CPAIAddIn addin)
		{
			m_addin = addin;
			m_apptools = apptools;
			m_ctrl = new HtmlEditorControl();			// first access creates some important stuff
			m_ctrl.Hide();
			m_doc = new HtmlEditorDocument(m_ctrl);	// second access opens the doors for good

			init.Ident = "HTML 解析器";
			init.InfoText = "HTML 解析器";
			init.Style = enmQUASATOStyle.PAISTYLE_SETUPDATA;
			init.Name = "HTML 解析器";
			init.Type = AddinType.PAITYPE_CUSTOMPARSER | AddinType.PAITYPE_CUSTOMRSC;
			// Checked after init is filled in. A value of 1 makes Initialize return a failure code
			// although the fields above are already set.
			object turnoff = apptools.GetProperty(ATProperties.EDITION);
			if ((int)turnoff == 1)
				return -2147221384;

            return 0;
        }

        /// <summary>
        /// The setting of the settings dialog, kept in the add-in's properties; on unless the
        /// dialog turned it off.
        /// </summary>
        private bool RemoveWhitespace
        {
            get
            {
                object value = m_addin.GetProperty("RemoveWhitespace");
                return !(value is int) || (int)value != 0;
            }
        }

        /// <summary>
        /// Shows the settings dialog; its state is kept on OK only.
        /// </summary>
        public int Setup(RegistryKey datakey)
        {
            using (frmOptions dlg = new frmOptions())
            {
                dlg.RemoveWhitespace = RemoveWhitespace;
                if (dlg.ShowDialog() == DialogResult.OK)
                    m_addin.SetProperty("RemoveWhitespace", dlg.RemoveWhitespace ? 1 : 0);
            }
            return 0;
        }

        public int GetErrorText(long err, ref string text)
        {
            switch (err)
            {
                case ERR_FILENOTFOUND:
                    text = Strings.SourceFileNotFound;
                    break;
                default:
                    return 1; //Default message handling
            }
            return 0;
        }

		public int Exit()
		{	// Remove all cache pages remaining from this application run.
			Garbage.Delete();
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
			parserData.FileDesc = Strings.FilePattern;
			parserData.FileExt = "html;htm";
			return 0;
		}

		public int QueryTargetPath(string par, string projectpath, string srcpath, int langid, ref string result)
		{
			return 0;
		}

        /// <summary>
        /// 判断一个文件是否为Html文件。
        /// </summary>
        /// <param name="filename">文件路径</param>
        /// <returns>如果是Html文件，返回True;否则返回False。</returns>
        /// <remarks>修改此方法后应该同时修改方法：RscCheckType，判断内存中的文件是否为Html文件</remarks>
        private bool IsHtmlFile(string filename)
        {
            //一行行读取文件，查找其中是否包含Html文件特征值
            FileStream file = new FileStream(filename, FileMode.Open, FileAccess.Read);
            using (StreamReader reader = new StreamReader(file))
            {
                while (!reader.EndOfStream)
                {
                    // The line is lowered before the test, so <HTML> matches too, and so does a
                    // start tag with attributes. If no line matches, the whole file is read.
                    string line = reader.ReadLine().ToLower();
                    if (line.Contains("<html>") || line.Contains("<html "))//最小文件格式
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public long ParseFile(string filename, enmParsingTypes action, CPAICustomFile customFile)
        {
            // Only SCAN_SOURCE needs the file to exist. GetErrorText maps this code to a message.
            if (action == enmParsingTypes.SCAN_SOURCE && !File.Exists(filename))
                return ERR_FILENOTFOUND;	// File not found: parserscan tool will show a standard file open dialog

            // By file extension
            if (action == enmParsingTypes.CHECK_FILE)
            {
                // Decided by extension alone, ignoring case; the file is not opened.
                if (filename.ToLower().EndsWith(".htm") || filename.ToLower().EndsWith(".html"))
                    return (long)enmParseCheck.PARSE_CHECKOK;

                return (long)enmParseCheck.PARSE_MISSINGADDIN;
            }

            bool notFile = false;
            CPAIListInfo lstinfo = customFile.GetListInfo(ref notFile);
            int srcLanguage = lstinfo.Lang1;

            if (action == enmParsingTypes.LIST_CONTENT)
            {
                // LIST_CONTENT registers the resource only for HTML content but reports success
                // either way.
                if (IsHtmlFile(filename))
                    customFile.HandleResource("Html.Document", "doc", srcLanguage, 0);
                return 0;	// We like this
            }

            if (action == enmParsingTypes.SCAN_TARGET || action == enmParsingTypes.SCAN_SOURCE
                || action == enmParsingTypes.GENERATE_TARGET)
            {
                // Files without <html> count as processed, and no resource is created for them.
                if (!IsHtmlFile(filename))
                    return 0;

                // Clear cache from previous runs.
                Garbage.Delete();

                // Prepare resource for parsing
                CPAIResource resource = customFile.HandleResource("Html.Document", "doc", srcLanguage, 0);
                resource.SetProperty(enmResourceProperties.CUSTOM_EDITOR, 1);
                resource.SetProperty("SourceFile", filename);
                // Stored under the key "file". CHtmlView reads the same key back to show the page,
                // so the two keys must match.
                customFile.StoreResFile("file", filename);
                FileStream fileStream = new FileStream(filename, FileMode.Open, FileAccess.Read);
                
                try
                {
                    // Code page 1 decodes the source. Code page 2, read below, is the target
                    // encoding for export.
                    int fileCode = (int)customFile.GetProperty(enmCFProperties.SOURCECODEPAGE);
					m_doc.SetHtml(fileStream, Encoding.GetEncoding(fileCode), filename);			
				}
				catch (Exception ex)
				{
					// Log some details to help track down bugs and report high level exception to the UI.
                    m_apptools.WriteLog(ex.Message, ATLogType.PAILOG_ERROR);
                    if (ex.InnerException != null)
                        m_apptools.WriteLog(ex.InnerException.Message, ATLogType.PAILOG_ERROR);
                    m_apptools.WriteLog(Strings.ParserFailed, ATLogType.PAILOG_ERROR);
                    // After logging, the exception goes on to the caller, and HandleData and
                    // Cleanup do not run.
                    throw ex;
                }
                finally
                {
                    fileStream.Close();
                }

                int trnCodePage = (int)customFile.GetProperty(enmCFProperties.TARGETCODEPAGE);
                string outfile = customFile.GetProperty(enmCFProperties.TARGETFILE) as string;
                try
                {
                    // Any exception here returns 1 and skips Cleanup.
                    HandleData(resource, action, trnCodePage, outfile, customFile);

                }
                catch
                {
                    // Events generated by Parsing module will be sent to the GUI but Extras test output would not show exceptions.
                    return 1;
                }
            }
            // Reached by SCAN_TARGET, SCAN_SOURCE and GENERATE_TARGET of HTML files and by any
            // action not handled above.
            if (m_doc != null)
				m_doc.Cleanup(filename);
			return 0;
		}

		public int GetTargetPathRule(int index, ref string name, ref string desc, ref string path)
		{
			return (int)HRESULTS.S_FALSE;
		}
		#endregion

		#region IPAINetCustomGUI Members
		[DisregardFunction]
		public IPAINetCustomControls CreateCustomControls(CPAIResourceEditor editor, CPAIResource resource, ref Form form)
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
			// A space from &nbsp would get untagged by whitespace cleanup.
			if (reason == enmTagReasons.Checking)
			{
				// The match ignores case, so &NBSP; also becomes U+00A0. UntagString turns every
				// U+00A0 back into lower-case &nbsp;, including ones that were typed as the
				// character itself.
				str = Regex.Replace(str, "&nbsp;", "\u00A0", RegexOptions.IgnoreCase);
			}
			return Tagging.CreateTaggedString(str, reason);
        }

        public string UntagString(string tagstr, enmTagReasons reason, int flags)
        {
			string retStr = Tagging.CreateUntaggedString(tagstr, reason);
			if (reason == enmTagReasons.Checking)
			{
				retStr = Regex.Replace(retStr, "\u00A0", "&nbsp;", RegexOptions.IgnoreCase);
			}
			return retStr;
        }

        #endregion

        #region IPAINetCustomResource Members

        private bool IsHTMLOrXML(CPAIResData resdata)
        {
            //判断是否为Html文件
            byte[] bytes = resdata.GetMem();
            // Leading whitespace, NUL and the bytes of UTF-8 and UTF-16 byte order marks are
            // passed over, so UTF-16 text with zero bytes still reaches its first '<'. Each byte
            // is read as a Latin-1 character, so 0x85 and 0xA0 also count as whitespace.
            for (int i = 0; i < bytes.Length; i++)
            {
                //尚未找到开始位置
                if (bytes[i] == ' ' || bytes[i] == '\0' || bytes[i] == 0xff || char.IsWhiteSpace((char)bytes[i])
                    || bytes[i] == '\xEF' || bytes[i] == '\xBB' || bytes[i] == '\xBF' || bytes[i] == '\xFE')
                    continue;
                // Only the first byte not skipped decides. Empty data gives false.
                if (bytes[i] == '<')
                    return true;
                else
                    return false;
            }
            return false;
        }

        /// <summary>
        /// 测试特定资源是否可以处理
        /// </summary>
        public long RscCheckType(object restype, CPAIResData resdata)
        {
            try
            {
                // Accepts the numeric type HTML (23) or the string type "HTML" in any case. Any
                // exception counts as not handled.
                if ((restype is int && ((int)restype == (int)enmPredefinedResourceTypes.HTML))
                    || (restype is string && ((string)restype).ToUpper().Equals("HTML")))
                {
                    return IsHTMLOrXML(resdata) ? 0 : (long)enmResourceScan.RSC_NOSCAN;
                }
            }
            catch { }
            return (long)enmResourceScan.RSC_NOSCAN;
        }
        /// <summary>
        /// 资源扫描接口
        /// </summary>
        public long RscScan(object restype, CPAIResource resource, CPAIResData resdata, int action)
        {
            if (!(((restype is int) && ((int)restype == (int)enmPredefinedResourceTypes.HTML))
                || (restype is string) && ((string)restype).ToUpper().Equals("HTML")))
            {
                return (long)enmResourceScan.RSC_NOSCAN;
            }
            if (!IsHTMLOrXML(resdata))
            {
                return (long)enmResourceScan.RSC_NOSCAN;
            }
            //将内存数据写入文件
            string srcFile = null;
            bool listInfoNotFile = false;
            CPAIListInfo list = null;
            resource.GetListInfo(ref listInfoNotFile, ref list);
            // WriteToFile supplies the path in srcFile. GetListInfo above fills list.
            resdata.WriteToFile(ref srcFile);
            resource.SetProperty(enmResourceProperties.CUSTOM_EDITOR, 1);
            FileStream fileStream = new FileStream(srcFile, FileMode.Open, FileAccess.Read);
            byte[] srcFileContent = new byte[fileStream.Length];
            fileStream.Read(srcFileContent, 0, (int)fileStream.Length);
            // The bytes are copied into HTMLPage for the view, then the stream is rewound so
            // SetHtml reads from the start.
            fileStream.Seek(0, SeekOrigin.Begin);
            //将源写入资源状态
            resource.SetProperty("HTMLPage", srcFileContent);
            //开始分段并处理
            try
            {
                //此处需要重新构造一个文档编辑器，因为在其它模块中可能会将其卸载
                m_ctrl = new HtmlEditorControl();			// first access creates some important stuff
                m_ctrl.Hide();
                m_doc = new HtmlEditorDocument(m_ctrl);	// second access opens the doors for good
                int fileCodePage = list.CodePage1;
                m_doc.SetHtml(fileStream, Encoding.GetEncoding(fileCodePage), srcFile);
            }
            catch (Exception ex)
            {
                // Log some details to help track down bugs and report high level exception to the UI.
                m_apptools.WriteLog(ex.Message, ATLogType.PAILOG_ERROR);
                if (ex.InnerException != null)
                    m_apptools.WriteLog(ex.InnerException.Message, ATLogType.PAILOG_ERROR);
                m_apptools.WriteLog(Strings.ParserFailed, ATLogType.PAILOG_ERROR);
                throw ex;
            }
            finally
            {
                fileStream.Close();
            }
            //是否为导入操作
            int trnCodePage = list.CodePage2;
            string tmpFile = null;
            if (listInfoNotFile)
                tmpFile = Path.GetTempFileName();
            // listInfoNotFile selects export into a temporary file, which then replaces the
            // resource data. No custom file is passed, so script segments are not split out as
            // separate resources.
            HandleData(resource, listInfoNotFile ? enmParsingTypes.GENERATE_TARGET : enmParsingTypes.SCAN_SOURCE, trnCodePage, tmpFile, null);
            //如果是导出操作，则将输出文件写入到资源中
            if (listInfoNotFile)
                resdata.ReadFromFile(tmpFile);
            if(tmpFile != null)
                File.Delete(tmpFile);
            //清理生成的数据和临时文件
            // The document lets go of its display copy, which is deleted with it.
            m_doc.Cleanup("");
            File.Delete(srcFile);
            return 0;
        }

        public long GetCommonTag(int index, ref string tagstr, int reason, int flags)
        {
            // Only indices 0 to 4 yield a tag. Any other index returns S_FALSE and leaves tagstr
            // unchanged.
            switch (index)
            {
                case 0: // italic
                    tagstr = string.Format("{0}p0000cI>{1}x:<I>{2}", "\u0002", "\u0004", "\u0003");
                    break;
                case 1: // italic end
                    tagstr = string.Format("{0}p0000c<I{1}x:</I>{2}", "\u0002", "\u0004", "\u0003");
                    break;
                case 2: // bold
                    tagstr = string.Format("{0}p0000cB>{1}x:<B>{2}", "\u0002", "\u0004", "\u0003");
                    break;
                case 3: // bold end
                    tagstr = string.Format("{0}p0000c<B{1}x:</B>{2}", "\u0002", "\u0004", "\u0003");
                    break;
                case 4: // nbsp
                    tagstr = string.Format("{0}p0000cnbsp{1}x:&nbsp;{2}", "\u0002", "\u0004", "\u0003");
                    break;
                default: // not implemented
                    return (int)HRESULTS.S_FALSE;
            }
            return 0;
        }
        #endregion

        #region IPAINetResourceDisplays Members

        /// <summary>
        /// Three displays with IDs 1 to 3 are added in the order 2, 1, 3. Only ID 1 can be edited.
        /// IDs 1 and 3 carry the default flag, and ID 3 also uses the resource file store.
        /// </summary>
        public uint GetResourceDisplays(CPAIResource resource, ref List<CPAIResourceDisplay> displays)
        {
            CPAIResourceDisplay display;
            display = new CPAIResourceDisplay();
            display.Name = "翻译";
            display.ID = 2;
            display.Type = ResourceDisplayType.RDT_CUSTOM_EDITOR;
            display.Flags = ResourceDisplayFlags.RDF_TRANSLATION_LIST;

            displays.Add(display);

            display = new CPAIResourceDisplay();
            display.Name = "源文";
            display.ID = 1;
            display.Type = ResourceDisplayType.RDT_CUSTOM_EDITOR;
            display.Flags = ResourceDisplayFlags.RDF_SOURCE_LIST | ResourceDisplayFlags.RDF_TRANSLATION_LIST | ResourceDisplayFlags.RDF_USE_SOURCE_DATA;
            displays.Add(display);

            display = new CPAIResourceDisplay();
            display.Name = "来源文本";
            display.ID = 3;
            display.Type = ResourceDisplayType.RDT_CUSTOM_EDITOR | ResourceDisplayType.RDT_USE_STANDARD_HTML;
            display.Flags = ResourceDisplayFlags.RDF_TRANSLATION_LIST | ResourceDisplayFlags.RDF_USE_SOURCE_DATA;
            displays.Add(display);
            return 0;
        }

        public IPAINetStandardResourceInfo GetStandardResourceInfo(CPAIResource resource, int displayId)
        {
			// displayId is not consulted; every display gets the same kind of info object.
			return new TextDisplayInfo(resource, m_addin);
        }
        #endregion
    }
}
