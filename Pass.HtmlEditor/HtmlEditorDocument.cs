/*
 * Splits an HTML stream into translatable segments, shows them in the browser control and writes
 * the edited page back out. SetHtml runs import, which detects the encoding, tokenizes the page
 * with readTag and its helpers, and records each non-blank text run together with the markup
 * before it. At the same time it writes a UTF-8 copy in which each such run is wrapped in a div
 * carrying its segmentID. After the browser loads that copy, detectElements maps each segmentID to
 * its element, so selection and SetSegmentText act on the page. Export interleaves preceedingCode
 * and target, so preceedingCode holds one entry more than the segment arrays.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Specialized;

using mshtml;

namespace Pass.HtmlEditor
{
	public class HtmlEditorDocument
	{
		private HtmlEditorControl htmlEditorControl;

		/// <summary>
		/// Original segment texts. target starts as a copy of them and takes the edits, and export
		/// writes only target.
		/// </summary>
		private string[] source;
		private string[] target;
		/// <summary>
		/// For each segment, the innermost open tag when its text began. For code segments it is
		/// the tag's own name, such as title, script, ! or ?php.
		/// </summary>
		private string[] preceedingTag;
		/// <summary>
		/// Markup between segments: entry i is written before segment i and the last entry after
		/// the final one, e.g. "&lt;p&gt;Hi&lt;/p&gt;" gives code "&lt;p&gt;", segment "Hi", code
		/// "&lt;/p&gt;".
		/// </summary>
		private string[] preceedingCode;
		private int[] htmlElementSourceIndex;
		/// <summary>
		/// Both arrays are indexed by segment. Entries stay null or 0 for code segments, which have
		/// no wrapper element in the page.
		/// </summary>
		private IHTMLElement[] htmlElement;
	
		public class HtmlSegment
		{
			public readonly string PreceedingTag;
			public readonly string Text;

			internal HtmlSegment(string preceedingTag, string text)
			{
				this.PreceedingTag = preceedingTag;
				this.Text = text;
			} // HtmlSegment
		} // HtmlSegment
		
		public HtmlEditorDocument(HtmlEditorControl htmlEditorControl)
		{
			this.htmlEditorControl = htmlEditorControl;
			this.htmlEditorControl.SegmentClicked += new SegmentClickedEventHandler(htmlEditorControl_SegmentClicked);
		} // HtmlEditorDocument


		public HtmlSegment GetSegment(int index)
		{
			// There is no range check here: an index outside 0..SegmentCount-1 throws from the
			// array access, and so does any call before the first import.
			return new HtmlSegment(preceedingTag[index], target[index]);
		} // GetSegment


		/// <summary>
		/// How many segments are there
		/// </summary>
		public int SegmentCount
		{
			get
			{
				if (this.target == null)
					return 0;
				return this.target.Length;
			} // get
		} // SegmentCount

		/// <summary>
		/// Returns null on success and an error text when the browser rejects the markup. target
		/// keeps the new text either way, and segments with no element (comments, title, style,
		/// script, PHP) change only in target.
		/// </summary>
		public string SetSegmentText(int index, string newText)
		{
			// Before the first import there are no arrays, so nothing is stored.
			if (this.htmlElement == null) return null;
			this.target[index] = newText;
			IHTMLElement element = this.htmlElement[index];
			if (element != null) 
			{
				try
				{
					element.innerHTML = newText;
				}
				catch 
				{
					// there's invalid tag on the string
					return "Source has invalid structure, check proper <a> and </a> tags";
				} // try ...
			}
			return null;
		} // SetSegmentText

		private bool hasSegmentTagStyles = false;

		/// <summary>
		/// Used when the page has rules for div: the wrapper's inline colours are then set to the
		/// parent's computed ones.
		/// </summary>
		private void copyStyle(IHTMLStyle s, IHTMLCurrentStyle c)
		{
			s.color = c.color;
			s.backgroundColor = c.backgroundColor;
		}


		/// <summary>
		/// -1 means no segment is selected.
		/// </summary>
		private int selectedIndex = -1;

		
		public int SelectedSegmentIndex
		{
			get
			{
				return this.selectedIndex;
			}
			set
			{
				// Out-of-range values are ignored rather than throwing; -1 clears the selection.
				if (value < -1 || value >= this.SegmentCount)
				{
					return;
				}
				if (this.selectedIndex == value)
					return;

				// The page may have gained elements since import, so each set rescans until
				// detectElements finds the element count unchanged.
				if (this.isLoaded != true)
					detectElements();

				// reset previous selected element
				if (this.selectedIndex != -1)
					if (this.htmlElement[this.selectedIndex] != null)
					{
						// Clearing these inline values drops the highlight; the thin width set
						// below is left in place.
						this.htmlElement[this.selectedIndex].style.borderStyle = null;
						this.htmlElement[this.selectedIndex].style.borderColor = null;
					} // if ...
			
				this.selectedIndex = value;

				if (this.selectedIndex != -1)
					if (this.htmlElement[this.selectedIndex] != null)
					{
						this.htmlElement[this.selectedIndex].style.borderStyle = "solid";
						this.htmlElement[this.selectedIndex].style.borderWidth = "thin";															 
						this.htmlElement[this.selectedIndex].style.borderColor = "red";
						// scroll is false while a click selects, so a segment picked by pointer is
						// not scrolled.
						if (this.scroll)
							this.htmlElement[this.selectedIndex].scrollIntoView("true");
					} // if ...

				// raise event
				if (this.SelectedSegmentChanged != null)
				{
					this.SelectedSegmentChanged(this, this.selectedIndex);
				} // if
			} // set SelectedSegmentIndex
		} // SelectedSegmentIndex


		/// <summary>
		/// Cleared during selection by click or coordinates, and restored afterwards.
		/// </summary>
		private bool scroll = true;

		/// <summary>
		/// Search segment for given coordinates.
		/// If segment is found, highlights it.
		/// </summary>
		/// <param name="x">X-Coordinate</param>
		/// <param name="y">Y-Coordinate</param>
		public void SelectSegmentByCoord(int x, int y)
		{
			if (this.htmlEditorControl.HtmlDocument == null)
				return;

			IHTMLElement currElement = this.htmlEditorControl.HtmlDocument.elementFromPoint(x, y);
			if (currElement == null)
				return;
			try
			{
				this.scroll = false;
				object currAttrib;
				// Walks up from the hit element to the nearest ancestor carrying segmentID;
				// getAttribute gives DBNull when the attribute is absent. At the root the loop
				// stops with DBNull, which leaves the selection unchanged.
				while ((currAttrib = currElement.getAttribute("segmentID", 0)) is System.DBNull)
					if (currElement.parentElement != null)
						currElement = currElement.parentElement;
					else break;

				// A segmentID that does not parse, or any COM failure, falls to the empty catch
				// and leaves the selection as it was; scroll is restored either way.
				if (currAttrib is System.DBNull == false)
					this.SelectedSegmentIndex = int.Parse((string)currAttrib);
			}
			catch {}
			this.scroll = true;
		} // SelectSegmentByCoords	

		private Encoding htmlEncoding;
		public void SetHtml(Stream inputStream, Encoding defaultEncoding, string path) 
		{
			try 
			{
				// The previous temp copy is deleted before a new one is made. An IOException from
				// the delete or the import hands the file name to Garbage.AddFile before it is
				// rethrown.
				while (File.Exists(this.tempFile)) 
				{
					File.Delete(this.tempFile);
				}
				import(inputStream, defaultEncoding, path);
			} 
			catch (IOException) 
			{
				Garbage.AddFile(this.tempFile);
				// The page is not loaded: the caller must not go on with an empty document.
				throw;
			} 
			catch (Exception ex) 
			{
				throw ex;
			}
		} // SetHtml

		public Encoding SourceFileEncoding 
		{
			// Null until the first import. After it, this is the encoding detectEncoding chose,
			// which export checks to decide whether meta tags are rewritten.
			get {return htmlEncoding;}
		} // SourceFileEncoding

		public void SetDesignMode() 
		{
			HTMLDocumentClass document = this.htmlEditorControl.HtmlDocument;
			try 
			{
				// Errors from setting designMode are swallowed, including the one from a null
				// document.
				document.designMode = "true";
			}
			catch 
			{
				;
			}
		} // SetDesignMode

		/// <summary>
		/// True only if the file exists and can be opened read-write; any open failure, such as a
		/// sharing conflict, gives false.
		/// </summary>
		private bool IsFileAccessible(string file) 
		{
			if (!File.Exists(file))
				return false;

			try
			{
				FileStream stream = File.Open(file,FileMode.Open);
				stream.Close();
			}
			catch
			{
				return false;
			}
			return true;
		} // IsFileAccessible

		public void ClearHtml() 
		{
			HTMLDocumentClass document = this.htmlEditorControl.HtmlDocument;
			// Does nothing when the browser has no HTML document.
			if(document != null) 
			{
				document.clear();
			}
		} // ClearHtml

		public void Cleanup(string filename) 
		{
			try 
			{
				// An empty filename skips the extra load; a null one throws and ends in the catch.
				if (filename.Length > 0)
					htmlEditorControl.LoadHtmlDocument(filename);
				htmlEditorControl.FreeDocument();
				// The loop pumps messages and retries the delete until the temp file is gone. Any
				// exception hands the file to Garbage.AddFile instead.
				while (File.Exists(this.tempFile)) 
				{
					try
					{
						Application.DoEvents();
					}
					catch{};
					File.Delete(this.tempFile);
				}
			}
			catch (Exception) 
			{
				Garbage.AddFile(this.tempFile);
			}
		} // Cleanup

		public void Export(Stream outputStream, Encoding encoding, string lang) 
		{
			// Writes the preamble of encoding, then the page rebuilt from preceedingCode and
			// target.
			export(outputStream, encoding, lang);
		} // Export

		private void htmlEditorControl_SegmentClicked(object sender, mshtml.IHTMLElement element)
		{
			// Performs the same upward search as SelectSegmentByCoord, starting from the element
			// the control found under the mouse.
			this.scroll = false;
			try
			{
				object currAttrib;
				while ((currAttrib = element.getAttribute("segmentID", 0)) is System.DBNull)
					if (element.parentElement != null)  
						element = element.parentElement;
					else break;

				if (currAttrib is System.DBNull == false)
					this.SelectedSegmentIndex = int.Parse((string)currAttrib);
			}
			catch {}
			this.scroll = true;
		} // htmlEditorControl_SegmentClicked

		/// <summary>
		/// Empty until import picks a name. SetHtml and Cleanup delete the file it names.
		/// </summary>
		private string tempFile = "";

		private void import(Stream inputStream, Encoding defaultEncoding, string path) 		
		{
			// All segment state is reset first, so a failure part way leaves SegmentCount at 0 and
			// no selection.
			this.source = this.target = this.preceedingCode = this.preceedingTag = new string[0];
			this.htmlElement = new IHTMLElement[0];
			this.htmlElementSourceIndex = new int[0];

			this.scroll = true;
			this.selectedIndex = -1;
			this.isLoaded = false;
			this.loadedElements = -1; 

			// temp out file is used for display of the document
			StreamWriter outputFile = null;
			if (path != null)
			{
				// The temp copy sits beside the source with a .tmp extension, e.g. page.html gives
				// page.tmp, then page.tmp0 and page.tmp1 while those exist.
				string tempBase = this.tempFile = Path.ChangeExtension(path, "tmp");
				int counter = 0;
				while (File.Exists(this.tempFile))
					this.tempFile = tempBase + (counter++).ToString();
				try
				{
					outputFile = new StreamWriter(this.tempFile, false, Encoding.UTF8);
				}
				catch
				{
					// If the file cannot be created beside the source, a system temp file is used
					// instead.
					path = null;
				}
			}
			if (path == null)
			{
				this.tempFile = Path.GetTempFileName();
				outputFile = new StreamWriter(this.tempFile, false, Encoding.UTF8);
			}

			// detect encoding of the file - this encoding is used for reading from the file.
			// When import completed, the encoding value can be read by 
			// public property SourceFileEncoding.
			try
			{
				// detectEncoding resets the stream Position to 0, so the reader below starts at
				// the first byte.
				this.htmlEncoding = detectEncoding(inputStream, defaultEncoding);
			}
			catch
			{
				// Nothing is written then: the temporary file is closed so that it can be deleted.
				outputFile.Close();
				throw;
			}

			// The using blocks dispose both reader and writer, so inputStream is closed by the end
			// of import.
			using (StreamReader sr = new StreamReader(inputStream, this.htmlEncoding)) 
			{
				using (StreamWriter writer = outputFile) 
				{
					StringCollection sources, preceedingTags, preceedingCodes;
					preceedingCodes = new StringCollection();
					preceedingTags = new StringCollection();
					sources = new StringCollection();
					Stack tags = new Stack();
					Stack currTags = new Stack();

					preceedingCodes.Add("");
					// The empty name at the bottom of tags is matched only by a closing tag with
					// an empty name, so a named close that matches leaves the stack non-empty.
					tags.Push("");

					bool read = false;

					string tempCode;
					while(read == false) 
					{
						// readTag leaves its result in the tag field: the text before the next tag
						// and the tag itself.
						readTag(sr);
                        {
						    string st = tag.PrecText;

						    // Text and inline tags join into one segment, e.g. "Hello
						    // <b>world</b>!<p>" yields "Hello <b>world</b>!" and stops at <p>. An
						    // unfinished tag at end of input has the name "" and counts as inline.
						    while (isInlineTag(this.tag.TagName) && this.tag.FullTag != "")
						    {
							    st += this.tag.FullTag;
							    readTag(sr);
							    st += this.tag.PrecText;
						    } // while ...
						
						    tempCode = "";
						    // Whitespace-only text is not a segment. It and the following tag are
						    // appended to the last code entry and written without a wrapper;
						    // tempCode keeps the code up to the tag so that a translatable tag
						    // below can split the entry.
						    if (isOnlyWS(st))
						    {
							    tempCode = (string)preceedingCodes[preceedingCodes.Count - 1] + st;
							    preceedingCodes[preceedingCodes.Count - 1] = tempCode + this.tag.FullTag;
							    writer.Write(st);
						    }
						    else
						    {
							    sources.Add(st);
							    preceedingTags.Add((string)tags.Peek());

							    preceedingCodes.Add(tag.FullTag);
							    // Written as e.g. <div segmentID=3>text</div>. The ID equals the
							    // segment's position in sources, which detectElements relies on.
							    writer.Write("<" + this.segmentTag + " segmentID=" + (sources.Count - 1) + ">");
							    writer.Write(st);
							    writer.Write("</" + this.segmentTag + ">");
						    } // seperate seperator from leading code

						    // Comments, title, style, script and PHP blocks hold translatable text
						    // inside the token. Non-blank text becomes its own segment and the
						    // code entry is split around it, e.g. "<title>Home</title>" gives code
						    // "<title>", segment "Home", code "</title>".
						    if (this.tag.IsTranslateable)
						    {
							    string code = this.tag.FullTag.Substring(this.tag.TranslateFrom,	this.tag.TranslateTo - this.tag.TranslateFrom);
							    
							    if (!isOnlyWS(code))
							    {
								    sources.Add(code);
								    preceedingTags.Add(this.tag.TagName);

								    preceedingCodes.RemoveAt(preceedingCodes.Count - 1);
								    preceedingCodes.Add(tempCode + this.tag.FullTag.Substring(0, this.tag.TranslateFrom));			
								    preceedingCodes.Add(this.tag.FullTag.Substring(this.tag.TranslateTo, this.tag.FullTag.Length - this.tag.TranslateTo));
							    } // if(...)
							    
							    // PHP blocks stay out of the displayed copy but remain in the code
							    // entries for export.
							    if(this.tag.TagName != "?php")
								    writer.Write(this.tag.FullTag);
						    }
						    else                         
							    writer.Write(this.tag.FullTag);
						    
						    // Inline tags consumed above never reach the stack; Empty tags are not
						    // pushed.
						    if (this.tag.Type == Tag.Types.Opening) 
						    {
							    tags.Push(this.tag.TagName);
						    }
						    else if (this.tag.Type == Tag.Types.Closing) 
						    {
							    // A closing tag pops names up to its case-insensitive match, e.g.
							    // "", html, body, p, b with </p> leaves "", html, body. With no
							    // match, every popped name is pushed back in order, so a stray
							    // closing tag leaves the stack unchanged.
							    while (tags.Count > 0) 
							    {
								    string tg = (string)tags.Pop();
								
								    currTags.Push(tg);
								    if (string.Compare(this.tag.TagName, tg, true) == 0) 
								    {
									    break;
								    }
							    }
							    if (tags.Count > 0) 
							    {
								    currTags.Clear();
							    } 
							    else 
							    {
								    while (currTags.Count > 0) 
								    {
									    tags.Push(currTags.Pop());
								    }
							    }
						    }
						
						}

						// The loop ends when readTag finds no further tag. The trailing text has
						// already been handled above like any other.
						read = this.tag.FullTag == "";
					}

					// open editing
					source = new string[sources.Count];
					sources.CopyTo(source, 0);

                    // target is a separate array with the same strings, so SetSegmentText changes
                    // only target.
                    target = new string[sources.Count];
                    sources.CopyTo(target, 0);

					preceedingCode = new string[preceedingCodes.Count];
					preceedingCodes.CopyTo(preceedingCode, 0);

					preceedingTag = new string[preceedingTags.Count];
					preceedingTags.CopyTo(preceedingTag, 0);
				}
			}
			
			outputFile.Close();

			// The browser loads the temp copy, not the source.
			this.htmlEditorControl.LoadHtmlDocument(tempFile);
			
			HTMLDocumentClass document = this.htmlEditorControl.HtmlDocument;

			string cssText = "";
			
			// Gathers the text of every rule whose selector is exactly the segment tag; only
			// whether any exist is kept.
			foreach (IHTMLStyleSheet sheet in (IHTMLStyleSheetsCollection)document.styleSheets) 
			{
				for (int i = 0; i < sheet.rules.length; i++) 
				{
					IHTMLStyleSheetRule rule = sheet.rules.item(i);
					if (string.Compare(rule.selectorText, this.segmentTag,true) == 0) 
					{
						cssText = cssText + rule.style.cssText + ";";
					}
				}
			}

			this.hasSegmentTagStyles = (cssText.Length > 0);

			// The element maps are sized after parsing, so detectElements can index them by
			// segmentID.
			this.htmlElementSourceIndex = new int[this.source.Length];
			this.htmlElement = new IHTMLElement[this.source.Length];

			this.detectElements();
		} // import


		public enum enmProcessMode {Parsing, Rendering};
		private enmProcessMode m_ProcessMode = enmProcessMode.Parsing;

		/// <summary>
		/// Rendering makes detectElements wait for the browser's DocumentComplete before scanning.
		/// Parsing scans whatever the document holds at the time.
		/// </summary>
		public enmProcessMode ProcessMode
		{
			get
			{
				return m_ProcessMode;
			}
			set
			{
				m_ProcessMode = value;
			}
		}

		private void export(Stream outputStream, Encoding encoding, string lang) 
		{
			int i = 0;
			// write preamble			
			byte[] buffer;
			int t = 0;
			buffer = encoding.GetPreamble();
			outputStream.Write(buffer, 0, buffer.Length);
			// After the loop, i equals source.Length. That is a valid index into preceedingCode,
			// which has one more entry.
			for (i = 0; i < source.Length; i++) 
			{
				// Meta tags are rewritten unless the source encoding is the Encoding.UTF8, Unicode
				// or BigEndianUnicode instance. The edits are stored back into preceedingCode, so
				// later exports start from them.
				if (this.htmlEncoding != null && 
					this.htmlEncoding != Encoding.UTF8 &&
					this.htmlEncoding != Encoding.Unicode &&
					this.htmlEncoding != Encoding.BigEndianUnicode &&
					preceedingCode[i].ToLower().IndexOf("<meta") != -1)
				{
				    // encoding unicode detection
				    t = 0;
					string pc = this.preceedingCode[i].ToLower();
					string pattern = "http-equiv=\"?content-type\"?";
					if (System.Text.RegularExpressions.Regex.IsMatch(pc, pattern) && pc.IndexOf("charset=") != -1)
					{
						// find charset from source code
						string pci = this.preceedingCode[i].ToLower();
						
						// t walks from the c of charset= to the first quote, space or >. The span
						// b..t, e.g. charset=iso-8859-2, is then replaced by charset= plus the
						// output encoding's BodyName if the old value contained iso, and its
						// HeaderName otherwise.
						t = pci.IndexOf("charset=");
						int b = t;
						char cr = '*';
						while (cr != '"' && cr != '\'' && cr != ' ' && cr != '>')
						{
							cr = pci.Substring(++t, 1).ToCharArray()[0];
						}

						string ct = this.preceedingCode[i].Substring(b, t - b);

						string nl = "charset=";
						if (ct.ToLower().Contains("iso"))
							nl += encoding.BodyName;
						else
							nl += encoding.HeaderName;
					
						this.preceedingCode[i] = this.preceedingCode[i].Remove(b, t-b);
						this.preceedingCode[i] = this.preceedingCode[i].Insert(b, nl);
					} // pattern match

					t = 0;
					
					// content-language detection
					if ((t = this.preceedingCode[i].ToLower().IndexOf("http-equiv=\"content-language\"")) != -1)
					{
						// Replaces the content value of a content-language meta tag with lang.
						// Offsets in pci are relative to b, and content= is looked for after the
						// http-equiv attribute.
						int b = t;
						string pci = this.preceedingCode[i].Substring(t, this.preceedingCode[i].Length - t).ToLower();
						
						t = pci.IndexOf("content=");
						t += 8;
						if (pci[t] == '\"' || pci[t] == '\'')
							t++;

						char cr = '*';
						int h = t;
						while (cr != '\"' && cr != '\'' && cr != ' ' && cr != '>')
						{
							cr = pci.Substring(h++, 1).ToCharArray()[0];
						}

						// The scan leaves h one past the terminator, so h-- makes t..h exactly the
						// value, e.g. content="cs" gives cs.
						h--;
						string nl = lang;
																
						this.preceedingCode[i] = this.preceedingCode[i].Remove(b+t, b+h-(b+t));
						this.preceedingCode[i] = this.preceedingCode[i].Insert(b+t, nl);
					}
				}
				buffer = encoding.GetBytes(preceedingCode[i]);
				outputStream.Write(buffer, 0, buffer.Length);

				buffer = encoding.GetBytes(target[i]);
				outputStream.Write(buffer, 0, buffer.Length);
			}
			buffer = encoding.GetBytes(preceedingCode[i]);
			outputStream.Write(buffer, 0, buffer.Length);
		} // export

		/// <summary>
		/// Requires a seekable stream, because it reads Length and resets Position.
		/// </summary>
		private Encoding detectEncoding(Stream inputStream, Encoding defaultEncoding) 
		{
			// ASCII marks that no BOM was found.
			Encoding encoding = Encoding.ASCII;

			byte[] temp = new byte[1024];
			inputStream.Read(temp, 0, 3);

			// detection of unicode encodings from BOM
			if (temp[0] == 0xEF && temp[1] == 0xBB && temp[2] == 0xBF) 
			{
				encoding = Encoding.UTF8;
			} 
			else if (temp[0] == 0xFF && temp[1] == 0xFE) 
			{
				encoding = Encoding.Unicode;
			} 
			else if (temp[0] == 0xFE && temp[1] == 0xFF) 
			{
				encoding = Encoding.BigEndianUnicode;
			}

			// read whole file content
			byte[] bytes = new byte[inputStream.Length];
			// This read continues after the three bytes already taken; Position is reset to 0
			// afterwards for the caller.
			inputStream.Read(bytes, 0, (int)inputStream.Length);
			inputStream.Position = 0;

			string st = encoding.GetString(bytes);

			// detect meta-tag
			System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex("<meta http-equiv=.*>", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Multiline);
			// Each match runs from <meta http-equiv= to the last > on that line, since . does not
			// cross line breaks.
			System.Text.RegularExpressions.MatchCollection mts = regex.Matches(st);
		
			// if meta-tag is not defined, and unicode encoding is detected (from BOM), return <encoding>,
			if (mts.Count == 0)
				if (encoding != Encoding.ASCII)
					return encoding;
				else
					return defaultEncoding;  // but, if no encoding is detected, return <defaultEncoding>

			// if meta-tag is defined, detect charset from meta-tag (and return it, when success)
			foreach(System.Text.RegularExpressions.Match m in mts)
			{
				string h = m.Value;
				h = h.ToLower();
                // Only the first charset= in each match is tried, e.g. content="text/html;
                // charset=windows-1250"> gives windows-1250.
                int i = h.IndexOf("charset=");
                if (i == -1)
                    continue;
                // The charset value ends at a space, quote, line break or the tag's end, e.g.
                // "charset=utf-8\"" and "charset=utf-8>" give "utf-8".
                string charset = h.Substring(i + 8, h.Length - (i + 8));
                int o = 0;
                while (o < charset.Length && charset[o] != ' ' && charset[o] != '\'' && charset[o] != '"' && charset[o] != '\r' && charset[o] != '\n' && charset[o] != '>') {
                    o++;
                }
				
				string str = charset.Substring(0, o);
				try
				{
					// The first name the framework resolves is returned, and later matches are not
					// checked.
					Encoding e = Encoding.GetEncoding(str);
					return e;
				}
				catch (ArgumentException)
				{
					// A charset name the framework does not know is no encoding.
				}
				catch (NotSupportedException)
				{
					// Nor is one that it knows but holds no data for, e.g. hz-gb-2312 under Mono.
				}
			}
			// if invalid syntax is detected, or no encoding is detected, return <defaultEncoding>
			return defaultEncoding;
		} // detectEncoding

		
		/// <summary>
		/// Must stay sorted in string.Compare order, because isInlineTag's binary search depends on
		/// it. The empty name makes an unfinished tag count as inline.
		/// </summary>
		private static string[] inlineTags = new string[] {
															  "", 
															  "a", 
															  "abbr", 
															  "acronym", 
															  "applet", 
															  "b", 
															  "bdo", 
															  "big", 
															  "blink", 
															  "br", 
															  "button", 
															  "cite", 
															  "del", 
															  "dfn", 
															  "em", 
															  "embed", 
															  "face", 
															  "font", 
															  "i", 
															  "iframe", 
															  "img", 
															  "input", 
															  "ins", 
															  "kbd", 
															  "label", 
															  "map", 
															  "nobr", 
															  "object", 
															  "param", 
															  "q", 
															  "rb", 
															  "rbc", 
															  "rp", 
															  "rt", 
															  "rtc", 
															  "ruby", 
															  "s", 
															  "samp", 
															  "small", 
															  "spacer", 
															  "span", 
															  "strike", 
															  "strong", 
															  "sub", 
															  "sup", 
															  "symbol", 
															  "textarea", 
															  "u", 
															  "var", 
															  "wbr"
														  };

		/// <summary>
		/// Performs a case-insensitive binary search of inlineTags.
		/// </summary>
		private bool isInlineTag(string tag) 
		{
			tag = tag.ToLower();

			int l = 0;
			int u = inlineTags.Length - 1;

			while (l <= u) 
			{
				int i = (l + u)/2;
				int c = string.Compare(tag, inlineTags[i]);

				if (c > 0) 
				{
					l = i + 1;				
				} 
				else if (c < 0) 
				{
					u = i - 1;				
				} 
				else 
				{
					return true;
				}
			}
			return false;
		} // isInlineTag

		/// <summary>
		/// Holds one token from readTag: the text before it, the raw tag, its kind and lower-case
		/// name, and for translatable tags the range TranslateFrom..TranslateTo of FullTag that
		/// holds text.
		/// </summary>
		internal struct Tag 
		{
			public string PrecText;
			public string FullTag;
			public Types Type;
			public string TagName;
			public bool IsTranslateable;
			public int TranslateFrom;
			public int TranslateTo;

			public enum Types 
			{
				/// <summary>
				/// Empty covers self-closing tags, &lt;!...&gt;, &lt;?...&gt;, comments, unfinished
				/// tags, and tags read together with their content.
				/// </summary>
				Opening = 1, Empty = 0, Closing = -1
			}
		} // Tag

		/// <summary>
		/// This element name wraps segments in the temp copy, and detectElements searches for it.
		/// </summary>
		private string segmentTag = "div";
		/// <summary>
		/// Set by detectElements once a scan finds the element count unchanged; import clears it.
		/// </summary>
		private bool isLoaded = false;
		private Tag tag;
		/// <summary>
		/// Buffer shared by readTag and the helpers it passes it to; readTag clears it first.
		/// </summary>
		private StringBuilder sb = new StringBuilder();
		
		/// <summary>
		/// Reads text up to the next &lt;, then the tag through the next &gt;. At end of input
		/// without a &gt;, the result is an Empty tag named "". FullTag is "" only when no &lt; was
		/// left, which ends import's loop.
		/// </summary>
		private void readTag(StreamReader sr)
		{
            sb.Remove(0, sb.Length);
			while (sr.Peek() >= 0 && sr.Peek() != '<')
				sb.Append((char)sr.Read());
			this.tag.PrecText = sb.ToString();
            sb.Remove(0, sb.Length);
			
			char c = '\0';

			while (sr.Peek() >= 0 && c != '>') 
			{
				sb.Append(c = (char)sr.Read());
			}
			this.tag.FullTag = sb.ToString();
			if (c != '>') 
			{
				this.tag.Type = Tag.Types.Empty;
				this.tag.TagName = "";
				this.tag.IsTranslateable = false;
				return;
			}

			if (processComment(sr, sb)) return;

			int p = 0;

			if (sb[1] == '/') 
			{
				this.tag.Type = Tag.Types.Closing;
				p = 2;
			} 
			else 
			{
				// A / before the final >, or a ! or ? right after <, makes the tag Empty.
				this.tag.Type = (sb[sb.Length - 2] == '/' || sb[1] == '!' || sb[1] == '?') ?
					Tag.Types.Empty : Tag.Types.Opening;
				p = 1;
			}

			// The name runs from p to the first whitespace, the final >, or a / just before it,
			// e.g. <br/> gives br and <div class=x> gives div.
			int start = p;
			for (; !(char.IsWhiteSpace(c = sb[p]) || p == sb.Length - 1 || (p == sb.Length - 2 && c == '/')); p++);

			this.tag.TagName = sb.ToString(start, p - start).ToLower();
			this.tag.IsTranslateable = false;

			// These blocks are read whole here, so their content becomes one token instead of
			// being split into segments.
			if (this.tag.TagName == "?php") 
			{
				processPhp(sr, sb);
			}
			else if (this.tag.TagName == "title" || this.tag.TagName == "style") 
			{
				skipTag(sr);
			} 
			else if (this.tag.TagName == "script") 
			{
				skipScript(sr);
			}
		} // readTag

		/// <summary>
		/// Returns false unless the tag starts with &lt;!--, then reads on until --&gt;. Requiring
		/// at least seven characters keeps &lt;!--&gt; from counting as closed. A closed comment's
		/// body, e.g. " hi " in &lt;!-- hi --&gt;, is translatable; an unclosed one becomes an
		/// Empty token named "".
		/// </summary>
		private bool processComment(System.IO.StreamReader sr, System.Text.StringBuilder sb)
		{
			if (sb.Length < 4 || sb.ToString(0, 4) != "<!--")
				return false;

			this.tag.Type = Tag.Types.Empty;

			char c = sb[sb.Length - 1];
			while ((c != '>' || sb.Length < 7 || sb.ToString(sb.Length - 3, 3) != "-->") && sr.Peek() >= 0) 
			{
				sb.Append(c = (char)sr.Read());
			}
			this.tag.FullTag = sb.ToString();
			if (c == '>' && sb.Length >= 7 && sb.ToString(sb.Length - 3, 3) == "-->")
			{
				this.tag.TagName = "!";
				this.tag.IsTranslateable = true;
				this.tag.TranslateFrom = 4;
				this.tag.TranslateTo = sb.Length - 3;
			}
			else 
			{
				this.tag.TagName = "";
				this.tag.IsTranslateable = false;
			}

			return true;
			
		} // processComment

		/// <summary>
		/// Continues past the &gt; that ended readTag until ?&gt; appears outside double quotes;
		/// each " not preceded by a backslash toggles the quoted state. The range starts after the
		/// five characters of &lt;?php and ends before ?&gt;. A block that never closes stays
		/// untranslatable.
		/// </summary>
		private void processPhp(StreamReader sr, StringBuilder sb) 
		{            
			char c = sb[sb.Length - 1];
			bool IsQuoted = false;

			// Counts quotes in the part already read, so the > that ended readTag inside a string
			// is not taken as the end.
			for (int i = 0; i < sb.Length; i++)
				if (sb[i] == '"' && sb[i - 1] != '\\')
					IsQuoted = !IsQuoted;


			while ((c != '>' || sb.ToString(sb.Length - 2, 2) != "?>" || IsQuoted) && sr.Peek() >= 0) 
			{
				sb.Append(c = (char)sr.Read());
				if (c == '"' && sb[sb.Length - 2] != '\\')
					IsQuoted = !IsQuoted;
			}
			this.tag.FullTag = sb.ToString();

			if (c == '>' && sb.ToString(sb.Length - 2, 2) == "?>" && !IsQuoted) 
			{
				this.tag.IsTranslateable = true;
				this.tag.TranslateFrom = 5;
				this.tag.TranslateTo = sb.Length - 2;
			}

		} // processPhp

		private void skipTag(StreamReader sr) 
		{
			// Only an opening title or style is merged; any other kind is returned unchanged.
			if (tag.Type != Tag.Types.Opening) 
				return;

			string PrecText = this.tag.PrecText;
			string tagName = this.tag.TagName;
			
			string fullTag = this.tag.FullTag;
			int from = fullTag.Length;

			// Reads tokens until the closing tag of the same name, joining their text and markup,
			// e.g. <title>Home</title> gives that whole FullTag with range 7..11 around Home.
			readTag(sr);
			while ((this.tag.TagName != tagName || this.tag.Type != Tag.Types.Closing) && 
				sr.Peek() >= 0) 
			{
				fullTag += this.tag.PrecText + this.tag.FullTag;
				readTag(sr);
			}
			fullTag += this.tag.PrecText;
			int to = fullTag.Length;

			fullTag += this.tag.FullTag;

			this.tag.TagName = tagName;
			this.tag.Type = Tag.Types.Empty;
			// The opening tag's preceding text is restored, since the reads above overwrote tag.
			this.tag.PrecText = PrecText;
			this.tag.FullTag = fullTag;
			this.tag.IsTranslateable = true;
			this.tag.TranslateFrom = from;
			this.tag.TranslateTo = to;
		} // skipTag

		private void skipScript(StreamReader sr) 
		{
			int from = this.tag.FullTag.Length;
			string endtag = "</script>";
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			// Reads raw characters up to and including </script>, matched case-insensitively, so a
			// < inside the script is not treated as a tag. Without a closing tag the range runs to
			// end of input.
			while (sr.Peek() != -1 && sb.ToString().ToLower().EndsWith(endtag) != true)
				sb.Append((char)sr.Read());

			this.tag.FullTag += sb.ToString();

			// The translatable text ends before the closing tag.
			int to = this.tag.FullTag.Length - (sb.ToString().ToLower().EndsWith(endtag) ? endtag.Length : 0);
			
			this.tag.Type = Tag.Types.Empty;
			this.tag.IsTranslateable = true;
			this.tag.TranslateFrom = from;
			this.tag.TranslateTo = to;
		} // skipScript

		/// <summary>
		/// Returns true for the empty string too, so empty runs never become segments.
		/// </summary>
		private bool isOnlyWS(string st) 
		{
			foreach (char c in st)
				if (!char.IsWhiteSpace(c)) 
					return false;
			return true;
		} // isOnlyWS

		/// <summary>
		/// Starts at -1 so that the first detectElements after an import always scans.
		/// </summary>
		private int loadedElements = -1;
		private void detectElements()
		{
			// pouze v pripade ze je rezim Asynchronni rendering, tak testovat rendrovani
			if (this.m_ProcessMode == enmProcessMode.Rendering)
			{
				// Messages are pumped until the browser's DocumentComplete has set LoadCompleted.
				while (this.htmlEditorControl.LoadCompleted != true)
					try
					{
						Application.DoEvents(); // Not good, must have for rendering calback.
					} catch{}
			} // if ...

			// if document is already fully loaded, then it's time to escape this function ..
			if (loadedElements == this.htmlEditorControl.HtmlDocument.all.length)
			{
				this.isLoaded = true;
				return;
			}
			else
				loadedElements = this.htmlEditorControl.HtmlDocument.all.length;

			// A scan happens only when the element count differs from the previous call. The first
			// repeat with the same count sets isLoaded, which stops the rescans from
			// SelectedSegmentIndex.
			string currAttrib;

			// get all of elements with tag = segmentTag
			// --------------------------------------
			IHTMLElementCollection elements = this.htmlEditorControl.HtmlDocument.getElementsByTagName(this.segmentTag);

			foreach (IHTMLElement element in elements)
			{
				try 
				{
					object currObject = element.getAttribute("segmentID", 0);
					if (currObject is System.DBNull == true) continue;
					if ((currAttrib = (string)(currObject)) == null) continue;

					// A non-numeric ID, or an index outside the arrays, throws and is skipped by
					// the empty catch.
					int index = int.Parse(currAttrib);
					this.htmlElementSourceIndex[index] = element.sourceIndex; // save element position into collection
					this.htmlElement[index] = element; // save element into collection

					// The wrapper takes its parent's computed colours when the page styles div.
					if (this.hasSegmentTagStyles)
						this.copyStyle(element.style, ((IHTMLElement2)element.parentElement).currentStyle);

				} // try ...
				catch{}
			} // foreach ...


			elements = this.htmlEditorControl.HtmlDocument.getElementsByTagName("a");
			foreach (IHTMLElement element in elements)
			{
				// get all of A targets and set them null
				// ---------------------------------------
				IHTMLAnchorElement anchor = (IHTMLAnchorElement)element;
				// Every anchor's target attribute is cleared where one is set.
				if (anchor.target != null) 
					anchor.target = null;
			} // foreach ...
		} // detectElements

		// definition of the events
		public event SelectedSegmentChangedEventHandler SelectedSegmentChanged;

	} // HtmlEditDocument
}
