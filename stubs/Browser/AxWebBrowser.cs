// Stand-in for the browser component (AxSHDocVw.AxWebBrowser), outside code that can't be had:
// a control that loads a page file into the document stand-in (mshtml.HTMLDocumentClass) and
// reports that the document is complete.
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using mshtml;

namespace AxSHDocVw
{
	public class AxWebBrowser : Control
	{
		HTMLDocumentClass m_document;

		public event EventHandler DocumentComplete;

		public object Document
		{
			get { return m_document; }
		}

		/// <summary>
		/// Loads the page file (a path or a file: URL); "about:blank" gives an empty page. The
		/// file is read at once and not kept open.
		/// </summary>
		public void Navigate(string url)
		{
			string path = url.StartsWith("file:") ? new Uri(url).LocalPath : url;
			m_document = new HTMLDocumentClass(url == "about:blank" ? "" : File.ReadAllText(path, Encoding.UTF8));
			Invalidate();
			if (DocumentComplete != null)
			{
				DocumentComplete(this, EventArgs.Empty);
			}
		}
	}
}
