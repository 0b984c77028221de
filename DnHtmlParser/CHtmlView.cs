/*
 * Shows a resource's HTML page in an embedded editor control and keeps it in step with the
 * resource editor's token list. The constructor loads the page and fills every segment from the
 * tokens of the current display, source or translation. Each token's INDEX names its segment, and
 * SetSegmentData joins a segment's tokens into its text. Selection runs both ways: a token chosen
 * in the editor selects its segment, and a segment chosen in the page, by event or by mouse
 * coordinates, selects the first token with that INDEX.
 */
using System;
using MelneZo;
using System.Windows.Forms;
using System.Drawing;
using Pass;
using Pass.HtmlEditor;
using System.IO;
using System.Text;

namespace DnHtmlParser
{
    public class CHtmlView : IPAINetCustomEditor
    {
        private HtmlEditorControl m_control;
        private HtmlEditorDocument m_document;
        /// <summary>
        /// Path of the stored source file, or null when none was stored; the page then comes from
        /// the resource's "HTMLPage" property.
        /// </summary>
        private string m_file_path;
        /// <summary>
        /// Stores the segment index of the last selected token
        /// </summary>
        private int m_lastSegmentIndex = -1;
        /// <summary>
        /// Stores RootWindow handle
        /// </summary>
        private IntPtr m_rootWindow = IntPtr.Zero;

        //关注下面的四个属性
        private CPAIResourceEditor m_editor;
        private CPAIResource m_resource;
        private SelectedSegmentChangedEventHandler m_selectedChangeHandler;
        /// <summary>
        /// The display chosen when the view was made; every token property read passes it, so the
        /// page shows source or translated text, and it picks which file name SetHtml gets.
        /// </summary>
        private PropSelectionType m_Selection;

        public CHtmlView(CPAIResourceEditor editor, CPAIResource resource, CPAIAddIn addin)
        {
            try
            {
                // Starts at 0 so the fill loop runs at least once; SetSegmentData turns it into -1
                // once the index passes the token count.
                int count = 0;

                m_editor = editor;
                m_resource = resource;
                m_Selection = editor.GetCurrentDisplay();

                m_control = new HtmlEditorControl();
                m_control.BorderStyle = BorderStyle.FixedSingle;
                m_document = new HtmlEditorDocument(m_control);
                m_document.ProcessMode = HtmlEditorDocument.enmProcessMode.Rendering;

                // A segment selected inside the page selects its token in the editor through this
                // handler.
                m_document.SelectedSegmentChanged += new SelectedSegmentChangedEventHandler(m_document_SelectedSegmentChanged);
                m_control.Dock = DockStyle.Fill;
                m_selectedChangeHandler += new SelectedSegmentChangedEventHandler(m_document_SelectedSegmentChanged);
                editor.SetChild(m_control, true);//（之前的译文编辑器的不是直接嵌入的）
                // The control stays hidden until the first OnSize shows it.
                m_control.Hide();

                // retrieve all data needed to present text in HtmlEditorControl
                string sourceinfo = editor.GetStringList().GetFileOptions().GetProperty(enmFOProperties.SOURCEFILE) as string;
                string targetinfo = editor.GetStringList().GetFileOptions().GetProperty(enmFOProperties.TARGETFILE) as string;

                // ParseFile stores the parsed file under the name "file"; a resource scanned from
                // memory has none, and RscScan stores its bytes in "HTMLPage" instead.
                m_file_path = editor.GetStringList().GetResFile(addin, enmResFileStoreType.SOURCELIST, "file");

                byte[] content;
                int pbLen;
                if (m_file_path != null)
                {

                    FileStream fileStream = new FileStream(m_file_path, FileMode.Open, FileAccess.Read, FileShare.Read);
                    pbLen = (int)fileStream.Length;
                    content = new byte[pbLen];
                    fileStream.Read(content, 0, pbLen);
                    fileStream.Close();
                }
                else
                {
                    content = (byte[])resource.GetProperty("HTMLPage");
                    pbLen = content.Length;
                }



                // The stream starts at the offset this returns. If it were 38, the stream would
                // cover bytes 38 to pbLen-1, a length of pbLen-38.
                int skipInst = Tools.SkipXHTMLInstructions(content);
                
                MemoryStream ms = new MemoryStream(content, skipInst, pbLen - skipInst);

                // The page gets the source file name for the source display and the target file
                // name for any other display.
                string name = (m_Selection == PropSelectionType.Source) ? sourceinfo : targetinfo;
                //第一步，以HTMLDocument的方式加载
                m_document.SetHtml(ms, Encoding.UTF8, name);

                //将文档模式切前编辑模式
                m_document.SetDesignMode();

                //设置当前时刻，所有的Segment的文本内容
                m_control.Refresh();
                int index = 0;
                while (count != -1)
                {
                    // Each token index is visited once, so a segment of n tokens is rebuilt n
                    // times. With 3 tokens, calls 0, 1 and 2 rebuild and call 3 returns -1.
                    count = SetSegmentData(index++);
                }
                

                // get webbrowser handle
                m_rootWindow = m_control.GetWebBrowserHandle();
                // The handle may still be zero here; DispatchMessage asks for it again.
                m_control.Refresh();
            }
            catch (Exception)
            {
                // A view that could not load its page is no view: the failure goes on to the caller.
                throw;
            }
        }

        /// <summary>
        /// Rebuilds the whole segment that token index belongs to and returns index, or -1 once
        /// index reaches the token count. Tokens of one segment must be contiguous, because the
        /// scan stops at the first different INDEX in each direction.
        /// </summary>
        private int SetSegmentData(int index)
        {
            int requestedIndex = index;
            int cnt = (int)m_resource.GetProperty(enmDefaultResourceProperties.TOKENCOUNT);
            // An index past the end is no error; the fill loop and UpdateCtrl both rely on this
            // -1.
            if (index >= cnt)
            {
                return -1;
            }
            string data = null;
            CPAIToken tok = m_resource.GetToken(index);
            int segmentIndex = (int)tok.GetProperty(enmTokenProperties.INDEX, m_Selection);

            int currentSegment = segmentIndex;

            // find first token data
            int firstToken = index;
            while (index > 0)
            {
                index--;
                tok = m_resource.GetToken(index);
                currentSegment = (int)tok.GetProperty(enmTokenProperties.INDEX, m_Selection);

                if (currentSegment != segmentIndex)
                    break;

                firstToken--;
            }

            // Example: tokens 4, 5 and 6 share INDEX 2. For index 5 the backward scan stops at
            // 4, and segment 2 gets the three texts joined by single spaces.
            tok = m_resource.GetToken(firstToken);
            data = (string)tok.GetProperty(enmTokenProperties.TEXT, m_Selection);

            // append all other tokens in the segment
            while (++firstToken < cnt)
            {
                tok = m_resource.GetToken(firstToken);
                currentSegment = (int)tok.GetProperty(enmTokenProperties.INDEX, m_Selection);

                if (currentSegment != segmentIndex)
                    break;

                data += " " + (string)tok.GetProperty(enmTokenProperties.TEXT, m_Selection);
            }

            // The joined text replaces the segment's whole text, so tokens outside the contiguous
            // run are left out of it.
            m_document.SetSegmentText(segmentIndex, data);
            return requestedIndex;
        }

        private void m_document_SelectedSegmentChanged(object sender, int selectedIndex)
        {
            int count = (int)m_resource.GetProperty(enmDefaultResourceProperties.TOKENCOUNT);
            // A linear scan on every change; if no token has that INDEX, nothing is selected.
            for (int i = 0; i < count; i++)
            {
                CPAIToken tok = m_resource.GetToken(i);
                int transpos = (int)tok.GetProperty(enmTokenProperties.INDEX, m_Selection);
                if (selectedIndex == transpos)
                {
                    m_editor.Select(i, true);
                    break;
                }
            }
        }


		public int Destroy()
		{
			// The document is cleaned up before the control it was built on is disposed.
			m_document.Cleanup("");		// destruct eventually loaded display control
			m_document = null;
			m_control.Dispose();		// is not automaticly cleaned up by form container
			m_file_path = null;
			return 0;
		}


		public int GetInfoData(ref CPAICEInfo info)
        {
            info.SizeMode = enmCustomEditorSizeMode.CSM_MAXCLIENT;
            // These flags go with the callbacks this view relies on, OnWindowMessage and
            // OnSelChange.
            info.Flags = enmCustomControlFlags.WANT_MOUSEMESSAGES | enmCustomControlFlags.WANT_SELCHANGE;
            return 0;
        }

        public Size GetSize()
        {
            return new Size(0, 0);
        }

        public int OnSelChange(CPAITokenSelection tokensel, ref bool redraw)
        {
            // We need to track token index for selection synchronization
            if (tokensel.GetCount() == 0)
                return 0;

            int index = 0;

            // The token's list position comes back in index; its segment is rebuilt first, so the
            // page shows the current texts before it selects.
            CPAIToken tok = tokensel.GetToken(0, ref index, false);
            if (tok == null)
            {
                return 0;
            }

            // If caret was located inside another segment than the selcted one.
            SetSegmentData(index);
            int segmentIndex = (int)tok.GetProperty(enmTokenProperties.INDEX, m_Selection);
            // Moving between tokens of one segment leaves the page selection alone.
            if (m_lastSegmentIndex != segmentIndex)
            {
                m_document.SelectedSegmentIndex = segmentIndex;
            }
            // Remember index
            m_lastSegmentIndex = segmentIndex;

            return 0;
        }

        public int OnWindowMessage(Message msg, ref bool cancel)
        {
            int coordX;
            int coordY;
            // False means a mouse button message landed inside the page area; its coordinates,
            // relative to the control, then pick a segment.
            if (!DispatchMessage(msg, out coordX, out coordY))
            {
                m_document.SelectSegmentByCoord(coordX, coordY);
            }
            return 0;
        }

        private bool DispatchMessage(Message msg, out int coordX, out int coordY)
        {
            coordX = 0;
            coordY = 0;
            if (m_rootWindow == IntPtr.Zero)
            {
                m_rootWindow = m_control.GetWebBrowserHandle();
            }

            if (m_rootWindow == IntPtr.Zero)
            {
                // With no browser window yet, every message is passed over.
                return true;
            }

            Win32.RECT rc;
            int x;
            int y;
            int lParam;
            IntPtr webWindow;
            int wParam;
            uint uMsg;
            Point p;


            // Only messages 0x0201 to 0x0208 go on, the button messages; mouse move (0x0200) and
            // anything above 0x0208 are passed over.
            if (msg.Msg <= 0x0200 || msg.Msg >= 0x0209)
            {
                return true;
            }



            lParam = (int)msg.LParam;
            wParam = (int)msg.WParam;
            webWindow = m_rootWindow;
            uMsg = (uint)msg.Msg;


            // The low word of lParam is x and the high word is y. For lParam 0x00300020, x is 32
            // and y is 48.
            x = coordX = lParam & 0xffff;
            y = coordY = (lParam >> 16) & 0xffff;
            p = new Point(x, y);

            // The point moves from the control's client coordinates to those of the browser
            // window.
            Win32.ClientToScreen(m_control.Handle.ToInt32(), ref p);
            Win32.ScreenToClient(webWindow.ToInt32(), ref p);
            rc = new Win32.RECT();
            Win32.GetClientRect(m_rootWindow, ref rc);

            // The control size includes the scrollbars -- included in activex size, but not in htmldocument size 
            int vscrollWidth = SystemInformation.VerticalScrollBarWidth;
            int hscrollWidth = SystemInformation.HorizontalScrollBarHeight;
            // The client rectangle includes the scrollbars, so cutting their sizes off makes a
            // click on a scrollbar fall outside the page.
            rc.right -= vscrollWidth;
            rc.bottom -= hscrollWidth;
            if (p.X > rc.right || p.Y > rc.bottom)
            {
                // A point right of or below the page goes to the browser window with its converted
                // coordinates, and true keeps it from selecting a segment.
                lParam = MakeDWord(p.X, p.Y);

                Win32.SendMessage(webWindow.ToInt32(), uMsg, wParam, lParam);
                return true;
            }
            return false;
        }

        private int MakeDWord(int loWord, int hiWord)
        {
            // For loWord 32 and hiWord 48 the result is 0x00300020. Only loWord is masked to 16
            // bits.
            return ((hiWord << 16) | (loWord & 0xffff));
        }

        public int Paint(int hdc)
        {
            return 0;
        }

        public int OnSize(Size size)
        {
            m_control.ClientSize = size;
            // The first resize shows the control hidden since construction.
            if (!m_control.Visible)
                m_control.Show();
            return 0;
        }

        public int UpdateCtrl(int inx, int flags)
        {
            // Rebuilds the segment that token inx belongs to; an index at or past the token count
            // does nothing.
            SetSegmentData(inx);
            return 0;
        }

        public int OnTextInput(CPAITokenSelection toksel, string text)
        {
            // Text Input is handled by document interface.
            return 0;
        }
    }
}
