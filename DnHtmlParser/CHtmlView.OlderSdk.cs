/*
 * Hosts an HTML design view as a custom editor: the constructor reads the page bytes, skips
 * leading XML and DOCTYPE declarations, loads the rest into an HtmlEditorDocument and fills every
 * segment with the names of the tokens that share its index. Selection flows both ways:
 * OnSelChange moves the document to the segment of the host's selected token, and the document's
 * SelectedSegmentChanged event selects the first matching token in the editor. Coordinate messages
 * reaching OnWindowMessage are either forwarded to the browser window or used to select the
 * segment under the pointer.
 */
using System;
using System.Windows.Forms;
using System.Text;
using System.IO;
using System.Drawing;
using Pass;
using Pass.HtmlEditor;
using MelneZo;
using System.ComponentModel.Design;

namespace DnHtmlParser
{
    //Custom editor
    public class CHtmlView : IPAINetCustomEditor
    {
		#region Public Methods

		public CHtmlView(CPAIResourceEditor editor, CPAIResource resource, CPAIAddIn addin)
        {
			try
			{
				int finalsz = 0;
				m_editor = editor;
				m_resource = resource;
				// The display chosen here decides which token properties are read everywhere below
				// and which file option is handed to SetHtml.
				m_Selection = editor.GetCurrentDisplay();
				m_control = new HtmlEditorControl();
				m_control.BorderStyle = BorderStyle.FixedSingle;

				m_document = new HtmlEditorDocument(m_control);
				m_document.ProcessMode = HtmlEditorDocument.enmProcessMode.HTML_EDIT;
				m_document.SelectedSegmentChanged += new SelectedSegmentChangedEventHandler(m_document_SelectedSegmentChanged);
				m_control.Dock = DockStyle.Fill;

				m_selectedChangeHandler += m_document_SelectedSegmentChanged;

				editor.SetChild(m_control, true);
				// Kept hidden until OnSize first gives it a size.
				m_control.Hide();

				//Get resource file to init
				string characterEncoding = editor.GetStringList().GetFileOptions().GetProperty(enmFOProperties.FILEOPTIONS_HTMLTAGS) as string;
				string attributes = editor.GetStringList().GetFileOptions().GetProperty(enmFOProperties.FILEOPTIONS_HTMLATTRIBUTES) as string;

				// With a stored resource file the bytes come from that file; otherwise the
				// resource's HTMLPage property must hold a byte array.
				m_tmp_file_path = editor.GetStringList().GetResFile(addin, enmResFileStoreType.RESFILESTORE_RESFILESTORAGE, "file");
				byte[] bytes;
				int length;
				if (m_tmp_file_path != null)
				{
					FileStream stream = new FileStream(m_tmp_file_path, FileMode.Open, FileAccess.Read, FileShare.Read);
					length = (int)stream.Length;
					bytes = new byte[length];
					stream.Read(bytes, 0, length);
					stream.Close();
				}
				else
				{
					object htmlPage = resource.GetProperty("HTMLPage");
					bytes = (byte[])htmlPage;
					length = bytes.Length;
				}
				
				//skip xhtml directives
				int pos = Tools.SkipXHTMLInstructions(bytes);
				// The stream starts past the skipped declarations; with pos 21 on a 1000-byte page
				// the document sees 979 bytes.
				MemoryStream ms = new MemoryStream(bytes, pos, length - pos);

				string attr = m_Selection == PropSelectionType.Source ? characterEncoding : attributes;

				m_document.SetHtml(ms, Encoding.UTF8, attr);
				m_document.SetDesignMode();
				m_control.Refresh();
				
				finalsz = 0;
				int i = 0;
				// SetSegmentData returns its index until that index reaches the token count, then
				// -1, so every token is visited once.
				while (finalsz != -1)
				{
					finalsz = SetSegmentData(i++);
				}
				// May still be zero here; DispatchMessage asks for the handle again when it is.
				m_rootWindow = m_control.GetWebBrowserHandle();
				
				m_control.Refresh();
			}
			catch(Exception ex)
			{
				string a = ex.Message;
				// A view that could not load its page is no view: the failure goes on to the caller.
				throw;
			}
        }


        public int Destroy()
        {
            // Must be the last call on this view: m_document is null afterwards.
            m_document.Cleanup(string.Empty);
            m_document = null;
            m_control.Dispose();
            m_tmp_file_path = null;
            return 0;
        }


        public int GetInfoData(ref CPAICEInfo info)
        {
            info.SizeMode = enmCustomEditorSizeMode.CEC_SIZEMODE_TOKEN;
            info.Flags = enmCustomControlFlags.CCF_TOOLBARACTIONS | enmCustomControlFlags.CCF_SELECTTOKEN;
            return 0;
        }

        public Size GetSize()
        {
            return new Size(0, 0);
        }

        public int OnSelChange(CPAITokenSelection tokensel, ref bool redraw)
        {
            int count = tokensel.GetCount();
            if(count == 0)
                return 0;

            int index = 0;
            CPAIToken token = tokensel.GetToken(0, ref index, false);
            if (token == null)
                return 0;

            // Refreshes the text of the segment holding the selected token before the document
            // selection moves.
            SetSegmentData(index);

            index = (int)token.GetProperty(enmTokenProperties.GTP_INDEX, m_Selection);
            // m_lasttokenIndex starts at -1, so the first call always pushes the selection; later
            // selections inside the same segment leave the document alone.
            if (m_lasttokenIndex != index)
                m_document.SelectedSegmentIndex = index;

            m_lasttokenIndex = index;
            return 0;
        }

        public int OnWindowMessage(System.Windows.Forms.Message msg, ref bool cancel)
        {
			int newx, newy;
			// False only for a coordinate message inside the browser area; the original
			// control-client coordinates are then used.
			if (!DispatchMessage(msg, out newx, out newy))
			{
				m_document.SelectSegmentByCoord(newx, newy);
			}
			return 0;
        }

		public int Paint(int hdc)
		{
			return 0;
		}

		public int OnSize(System.Drawing.Size size)
		{
			m_control.ClientSize = size;
			if (!m_control.Visible)
			{
				m_control.Show();
			}
			return 0;
		}

		/// <summary>
		/// Refreshes only the segment holding token inx; flags are not used.
		/// </summary>
		public int UpdateCtrl(int inx, int flags)
		{
			SetSegmentData(inx);
			return 0;
		}
		#endregion

		#region Private Methods

		/// <summary>
		/// Returns -1 once index is at or past the token count, else index itself. It walks back to
		/// the start of the run of neighbouring tokens with the same GTP_INDEX, then forward to its
		/// end, joining their names with spaces: tokens 3 to 5 with index 2 and names a, b, c give
		/// SetSegmentText(2, "a b c") for any index from 3 to 5.
		/// </summary>
		private int SetSegmentData(int index)
        {
			int ret = index;

            int count = (int)m_resource.GetProperty(enmDefaultResourceProperties.tokenCount);
			if(index >= count)
				return -1;

			string value = null;
			
			CPAIToken token = m_resource.GetToken(index, false);
			int curVal = (int)token.GetProperty(enmTokenProperties.GTP_INDEX, m_Selection);
			int newVal = (int)curVal;
			int first = index;

			while (index > 0)
			{
				index--;
				token = m_resource.GetToken(index, false);
				newVal = (int)token.GetProperty(enmTokenProperties.GTP_INDEX, m_Selection);
				if (newVal != curVal)
					break;
				first--;
			}
			token = m_resource.GetToken(first, false);
			value = (string)token.GetProperty(enmTokenProperties.GTP_TOKNAME, m_Selection);
			
			// Only the contiguous run counts; a token with the same index past a token with a
			// different index is left out.
			while (++first < count)
			{
				token = m_resource.GetToken(first, false);
				newVal = (int)token.GetProperty(enmTokenProperties.GTP_INDEX, m_Selection);
				if (newVal != curVal)
					break;

				value = value + " " + (string)token.GetProperty(enmTokenProperties.GTP_TOKNAME, m_Selection);
			}
			
			m_document.SetSegmentText(curVal, value);

			return ret;
        }

		private void m_document_SelectedSegmentChanged(object sender, int selectedIndex)
		{
			int selection = (int)m_resource.GetProperty(enmDefaultResourceProperties.tokenCount);


			// Linear scan; the first token whose GTP_INDEX matches is selected, and with no match
			// nothing is selected.
			for (int i = 0; i < selection; i++)
			{
				CPAIToken token = m_resource.GetToken(i, false);
				int val = (int)token.GetProperty(enmTokenProperties.GTP_INDEX, m_Selection);
				if (selectedIndex == val)
				{
					m_editor.Select(i, true, false);
					break;
				}
			}
		}

		/// <summary>
		/// True means the caller does nothing: no browser window yet, a message outside the range,
		/// or a message already forwarded.
		/// </summary>
		private bool DispatchMessage(Message msg, out int coordX, out int coordY)
		{
			coordX = 0;
			coordY = 0;
			if (m_rootWindow == IntPtr.Zero)
			{
				//Get the root window from the browser
				m_rootWindow = m_control.GetWebBrowserHandle();
			}
			if (m_rootWindow == IntPtr.Zero)
				return true;

			if (msg.Msg > 0x200 && msg.Msg < 0x209)
			{
				int xy, key, hwnd;
				uint message;
				message = (uint)msg.Msg;
				IntPtr ptr = msg.LParam;
				xy = ptr.ToInt32();
				ptr = msg.WParam;
				key = ptr.ToInt32();
				hwnd = m_control.Handle.ToInt32();

				int x, y;
				// Low 16 bits hold x, high 16 bits y: an lParam of 0x00320014 gives x 20 and y 50.
				coordX = x = xy & 0xffff;
				coordY = y = xy >> 16;
				Point pt = new Point(x, y);
				//convert ccordinate
				Win32.ClientToScreen(hwnd, ref pt);
				Win32.ScreenToClient(((IntPtr)m_rootWindow).ToInt32(), ref pt);
				//judge the area
				Win32.RECT rect = new Win32.RECT();
				Win32.GetClientRect(m_rootWindow, ref rect);

				int sbwith = System.Windows.Forms.SystemInformation.VerticalScrollBarWidth;
				int sbheight = System.Windows.Forms.SystemInformation.HorizontalScrollBarHeight;
				// Trimming the scrollbar width and height makes points over the scrollbars fall
				// outside, so those messages are forwarded to the browser window with converted
				// coordinates.
				rect.right = rect.right - sbwith;
				rect.bottom = rect.bottom - sbheight;

				if (pt.X > rect.right || pt.Y > rect.bottom)
				{
					xy = MakeDWord(pt.X, pt.Y);
					Win32.SendMessage(((IntPtr)m_rootWindow).ToInt32(),
						message, key, xy);
					return true;
				}
				return false;
			}
			return true;
		}

		private int MakeDWord(int loWord, int hiWord)
		{
			// Packs the reverse of the split above: (20, 50) gives 0x00320014; masking loWord
			// keeps a negative x out of the high word.
			return (hiWord << 16 | loWord & 0xFFFF);
		}

        #endregion

        #region Private Member Fields

		HtmlEditorControl m_control;
		HtmlEditorDocument m_document;
        string m_tmp_file_path; // Temp file path of the resource file
        CPAIResourceEditor m_editor;
        CPAIResource m_resource;
		SelectedSegmentChangedEventHandler m_selectedChangeHandler;
		PropSelectionType m_Selection;

		IntPtr m_rootWindow = IntPtr.Zero;

		private int m_lasttokenIndex = -1;

        #endregion
	}
}
