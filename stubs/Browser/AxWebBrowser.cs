// Stand-in for the browser component (AxSHDocVw.AxWebBrowser), outside code that can't be had:
// a control that loads a page file into the document stand-in (mshtml.HTMLDocumentClass),
// reports that the document is complete, and shows it plainly: block elements one below the
// other, their text wrapped to the width, a frame where an element's style asks for one, and
// scrolling to the element that asked to be shown. The document finds an element by point from
// where it was drawn.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using mshtml;

namespace AxSHDocVw
{
	public class AxWebBrowser : Control
	{
		static readonly string[] Blocks = { "html", "body", "div", "p", "h1", "h2", "h3", "h4", "h5", "h6", "pre", "ul", "ol", "li", "table", "tr", "blockquote", "form" };
		static readonly string[] Hidden = { "head", "script", "style", "title" };

		HTMLDocumentClass m_document;
		readonly List<KeyValuePair<Rectangle, string>> m_texts = new List<KeyValuePair<Rectangle, string>>();
		int m_scroll;
		int m_spaceWidth;

		public event EventHandler DocumentComplete;

		public AxWebBrowser()
		{
			BackColor = Color.White;
			DoubleBuffered = true;
		}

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
			m_document.Layout = LayoutDocument;
			m_document.Changed = Invalidate;
			m_scroll = 0;
			Invalidate();
			if (DocumentComplete != null)
			{
				DocumentComplete(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Places every element of the page; an element that asked to be shown is scrolled into
		/// view.
		/// </summary>
		void LayoutDocument()
		{
			m_spaceWidth = TextRenderer.MeasureText("a a", Font).Width - TextRenderer.MeasureText("aa", Font).Width;
			m_texts.Clear();
			int x = 8, y = 8 - m_scroll, lineHeight = Font.Height;
			Place(m_document.Root, ref x, ref y, lineHeight, false);
			HTMLElement target = m_document.ScrollTo;
			m_document.ScrollTo = null;
			if (target != null && (target.Bounds.Top < 0 || target.Bounds.Bottom > ClientSize.Height))
			{
				m_scroll = Math.Max(0, m_scroll + target.Bounds.Top - 8);
				LayoutDocument();
			}
		}

		void Place(HTMLElement node, ref int x, ref int y, int lineHeight, bool pre)
		{
			if (node.Name == null)
			{
				PlaceText(node.innerText, ref x, ref y, lineHeight, pre);
				return;
			}
			bool block = Array.IndexOf(Blocks, node.Name) >= 0;
			if (block && x > 8)
			{
				x = 8;
				y += lineHeight;
			}
			int top = y, left = x, count = m_texts.Count;
			foreach (HTMLElement child in node.Children)
			{
				if (child.Name == null || Array.IndexOf(Hidden, child.Name) < 0)
				{
					Place(child, ref x, ref y, lineHeight, pre || node.Name == "pre");
				}
			}
			if (block && x > 8)
			{
				x = 8;
				y += lineHeight;
			}
			Rectangle bounds = block ? new Rectangle(4, top, Math.Max(0, ClientSize.Width - 8), y - top) : Rectangle.Empty;
			for (int i = count; i < m_texts.Count; i++)
			{
				bounds = bounds.IsEmpty ? m_texts[i].Key : Rectangle.Union(bounds, m_texts[i].Key);
			}
			node.Bounds = bounds.IsEmpty ? new Rectangle(left, top, 0, 0) : bounds;
		}

		void PlaceText(string text, ref int x, ref int y, int lineHeight, bool pre)
		{
			string[] lines = pre ? text.Replace("\r", "").Split('\n') : new[] { System.Text.RegularExpressions.Regex.Replace(text, @"\s+", " ") };
			for (int l = 0; l < lines.Length; l++)
			{
				if (l > 0)
				{
					x = 8;
					y += lineHeight;
				}
				foreach (string word in System.Text.RegularExpressions.Regex.Split(lines[l], @"(?<= )"))
				{
					if (word.Length == 0 || (word == " " && x == 8 && !pre))
					{
						continue;
					}
					// Measuring leaves a trailing space out, so its width is added.
					Size size = TextRenderer.MeasureText(word.TrimEnd(' '), Font, Size.Empty, TextFormatFlags.NoPadding | TextFormatFlags.NoPrefix);
					size.Width += word.EndsWith(" ") ? m_spaceWidth : 0;
					if (x > 8 && x + size.Width > ClientSize.Width - 8)
					{
						x = 8;
						y += lineHeight;
					}
					m_texts.Add(new KeyValuePair<Rectangle, string>(new Rectangle(x, y, size.Width, lineHeight), word));
					x += size.Width;
				}
			}
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (m_document == null)
			{
				return;
			}
			LayoutDocument();
			foreach (var text in m_texts)
			{
				TextRenderer.DrawText(e.Graphics, text.Value, Font, text.Key.Location, ForeColor, TextFormatFlags.NoPadding | TextFormatFlags.NoPrefix);
			}
			foreach (HTMLElement element in (IEnumerable<HTMLElement>)m_document.all)
			{
				string color = element.style.borderColor as string;
				if (element.style.borderStyle == "solid" && color != null)
				{
					using (Pen pen = new Pen(Color.FromName(color), 2))
					{
						e.Graphics.DrawRectangle(pen, Rectangle.Inflate(element.Bounds, 1, 1));
					}
				}
			}
		}
	}
}
