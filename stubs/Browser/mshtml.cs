// Stand-in for the browser's document object model (mshtml), outside code that can't be had:
// only the members that the HTML editor (Pass.HtmlEditor) calls. HTMLDocumentClass parses the
// page file that the browser stand-in loads into a plain element tree; elements give their
// attributes, their inner HTML (read and written), their style and their place in the page.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Linq;
using System.Text.RegularExpressions;

namespace mshtml
{
	public struct tagPOINT
	{
		public int x;
		public int y;
	}

	public interface IHTMLStyle
	{
		string borderStyle { get; set; }
		object borderColor { get; set; }
		object borderWidth { get; set; }
		object color { get; set; }
		object backgroundColor { get; set; }
		string cssText { get; set; }
	}

	public interface IHTMLCurrentStyle
	{
		object color { get; }
		object backgroundColor { get; }
	}

	public interface IHTMLElement
	{
		string tagName { get; }
		string innerHTML { get; set; }
		string innerText { get; }
		IHTMLStyle style { get; }
		IHTMLElement parentElement { get; }
		int sourceIndex { get; }
		object getAttribute(string strAttributeName, int lFlags);
		void scrollIntoView(object varargStart);
	}

	public interface IHTMLElement2
	{
		IHTMLCurrentStyle currentStyle { get; }
	}

	public interface IHTMLAnchorElement
	{
		string target { get; set; }
	}

	public interface IHTMLElementCollection : IEnumerable
	{
		int length { get; }
	}

	public interface IHTMLStyleSheetRule
	{
		string selectorText { get; }
		IHTMLStyle style { get; }
	}

	public interface IHTMLStyleSheetRulesCollection
	{
		int length { get; }
		IHTMLStyleSheetRule item(int index);
	}

	public interface IHTMLStyleSheet
	{
		IHTMLStyleSheetRulesCollection rules { get; }
	}

	public interface IHTMLStyleSheetsCollection : IEnumerable
	{
		int length { get; }
	}

	/// <summary>
	/// Inline style: the properties the editor sets, kept as they were given; a change is
	/// reported to the browser, which shows the page again.
	/// </summary>
	public class HTMLStyle : IHTMLStyle, IHTMLCurrentStyle
	{
		readonly Dictionary<string, object> m_values = new Dictionary<string, object>();
		internal Action Changed;

		object Get(string name)
		{
			object value;
			return m_values.TryGetValue(name, out value) ? value : null;
		}

		void Set(string name, object value)
		{
			m_values[name] = value;
			if (Changed != null)
			{
				Changed();
			}
		}

		public string borderStyle { get { return (string)Get("borderStyle"); } set { Set("borderStyle", value); } }
		public object borderColor { get { return Get("borderColor"); } set { Set("borderColor", value); } }
		public object borderWidth { get { return Get("borderWidth"); } set { Set("borderWidth", value); } }
		public object color { get { return Get("color"); } set { Set("color", value); } }
		public object backgroundColor { get { return Get("backgroundColor"); } set { Set("backgroundColor", value); } }
		public string cssText { get { return (string)Get("cssText"); } set { Set("cssText", value); } }
	}

	class Collection<T> : List<T>, IHTMLElementCollection, IHTMLStyleSheetsCollection, IHTMLStyleSheetRulesCollection where T : class
	{
		public int length
		{
			get { return Count; }
		}

		public IHTMLStyleSheetRule item(int index)
		{
			return this[index] as IHTMLStyleSheetRule;
		}
	}

	class StyleRule : IHTMLStyleSheetRule, IHTMLStyleSheet
	{
		public string selectorText { get; set; }
		public IHTMLStyle style { get; set; }
		public IHTMLStyleSheetRulesCollection rules { get; set; }
	}

	/// <summary>
	/// A node of the page: an element, or (with a null tag name) a piece of text, comment or
	/// declaration kept as it was written.
	/// </summary>
	public class HTMLElement : IHTMLElement, IHTMLElement2, IHTMLAnchorElement
	{
		static readonly string[] Void = { "area", "base", "br", "col", "embed", "hr", "img", "input", "link", "meta", "param", "source", "wbr" };
		static readonly Regex Attribute = new Regex(@"([^\s=/>""']+)(?:\s*=\s*(""[^""]*""|'[^']*'|[^\s>]+))?");

		internal readonly HTMLDocumentClass Document;
		internal readonly string Name;
		internal readonly string Raw;
		internal readonly List<KeyValuePair<string, string>> Attributes = new List<KeyValuePair<string, string>>();
		internal readonly List<HTMLElement> Children = new List<HTMLElement>();
		internal HTMLElement Parent;
		internal int Index;
		/// <summary>Where the browser drew the element, in page coordinates.</summary>
		public Rectangle Bounds;
		readonly HTMLStyle m_style = new HTMLStyle();

		internal HTMLElement(HTMLDocumentClass document, string name, string raw)
		{
			Document = document;
			Name = name;
			Raw = raw;
			m_style.Changed = document.OnChanged;
		}

		public string tagName
		{
			get { return Name == null ? null : Name.ToUpperInvariant(); }
		}

		public IHTMLStyle style
		{
			get { return m_style; }
		}

		public IHTMLElement parentElement
		{
			get { return Parent; }
		}

		public int sourceIndex
		{
			get { return Index; }
		}

		public IHTMLCurrentStyle currentStyle
		{
			get
			{
				HTMLStyle current = new HTMLStyle();
				for (HTMLElement e = this; e != null; e = e.Parent)
				{
					current.color = current.color ?? e.m_style.color;
					current.backgroundColor = current.backgroundColor ?? e.m_style.backgroundColor;
				}
				return current;
			}
		}

		public string target
		{
			get { return getAttribute("target", 0) as string; }
			set { SetAttribute("target", value); }
		}

		/// <summary>
		/// The attribute's value, or DBNull where the element has no such attribute.
		/// </summary>
		public object getAttribute(string strAttributeName, int lFlags)
		{
			foreach (var pair in Attributes)
			{
				if (string.Equals(pair.Key, strAttributeName, StringComparison.OrdinalIgnoreCase))
				{
					return pair.Value;
				}
			}
			return DBNull.Value;
		}

		void SetAttribute(string name, string value)
		{
			Attributes.RemoveAll(pair => string.Equals(pair.Key, name, StringComparison.OrdinalIgnoreCase));
			if (value != null)
			{
				Attributes.Add(new KeyValuePair<string, string>(name, value));
			}
		}

		public void scrollIntoView(object varargStart)
		{
			Document.ScrollTo = this;
			if (Document.Layout != null)
			{
				Document.Layout();
			}
		}

		public string innerHTML
		{
			get
			{
				StringBuilder sb = new StringBuilder();
				foreach (HTMLElement child in Children)
				{
					child.Write(sb);
				}
				return sb.ToString();
			}
			set
			{
				Children.Clear();
				Parse(value ?? "");
				Document.Renumber();
				Document.OnChanged();
			}
		}

		/// <summary>
		/// The text of the element and its children, entities read, as the browser shows it.
		/// </summary>
		public string innerText
		{
			get
			{
				if (Name == null)
				{
					return Raw.StartsWith("<") ? "" : System.Net.WebUtility.HtmlDecode(Raw);
				}
				StringBuilder sb = new StringBuilder();
				foreach (HTMLElement child in Children)
				{
					sb.Append(child.Name == "script" || child.Name == "style" || child.Name == "title" ? "" : child.innerText);
				}
				return sb.ToString();
			}
		}

		void Write(StringBuilder sb)
		{
			if (Name == null)
			{
				sb.Append(Raw);
				return;
			}
			sb.Append('<').Append(Name);
			foreach (var pair in Attributes)
			{
				sb.Append(' ').Append(pair.Key);
				if (pair.Value != null)
				{
					sb.Append("=\"").Append(pair.Value).Append('"');
				}
			}
			sb.Append('>');
			if (Array.IndexOf(Void, Name) < 0)
			{
				sb.Append(innerHTML).Append("</").Append(Name).Append('>');
			}
		}

		/// <summary>
		/// Reads HTML into this element's children: start and end tags, void elements, raw text
		/// of script and style, comments, and text.
		/// </summary>
		internal void Parse(string html)
		{
			HTMLElement current = this;
			int pos = 0;
			while (pos < html.Length)
			{
				int lt = html.IndexOf('<', pos);
				if (lt < 0 || lt + 1 >= html.Length)
				{
					current.Add(new HTMLElement(Document, null, html.Substring(pos)));
					break;
				}
				if (lt > pos)
				{
					current.Add(new HTMLElement(Document, null, html.Substring(pos, lt - pos)));
				}
				string end = string.CompareOrdinal(html, lt, "<!--", 0, 4) == 0 ? "-->" : ">";
				int gt = html.IndexOf(end, lt + 1, StringComparison.Ordinal);
				gt = gt < 0 ? html.Length : gt + end.Length;
				string tag = html.Substring(lt, gt - lt);
				pos = gt;
				if (tag.StartsWith("</"))
				{
					string closing = tag.Substring(2).TrimEnd('>').Trim().ToLowerInvariant();
					for (HTMLElement e = current; e != this; e = e.Parent)
					{
						if (e.Name == closing)
						{
							current = e.Parent;
							break;
						}
					}
					continue;
				}
				if (tag.StartsWith("<!") || tag.StartsWith("<?") || !char.IsLetter(tag[1]))
				{
					current.Add(new HTMLElement(Document, null, tag));
					continue;
				}
				Match name = Regex.Match(tag, @"^<([^\s/>]+)");
				HTMLElement element = new HTMLElement(Document, name.Groups[1].Value.ToLowerInvariant(), null);
				foreach (Match m in Attribute.Matches(tag.Substring(name.Length).TrimEnd('>')))
				{
					element.Attributes.Add(new KeyValuePair<string, string>(m.Groups[1].Value, m.Groups[2].Success ? m.Groups[2].Value.Trim('"', '\'') : null));
				}
				current.Add(element);
				if (element.Name == "script" || element.Name == "style")
				{
					int close = html.IndexOf("</" + element.Name, pos, StringComparison.OrdinalIgnoreCase);
					close = close < 0 ? html.Length : close;
					element.Add(new HTMLElement(Document, null, html.Substring(pos, close - pos)));
					pos = close;
					current = element;
				}
				else if (Array.IndexOf(Void, element.Name) < 0 && !tag.EndsWith("/>"))
				{
					current = element;
				}
			}
		}

		void Add(HTMLElement child)
		{
			child.Parent = this;
			Children.Add(child);
		}

		internal IEnumerable<HTMLElement> Descendants()
		{
			foreach (HTMLElement child in Children)
			{
				if (child.Name != null)
				{
					yield return child;
					foreach (HTMLElement e in child.Descendants())
					{
						yield return e;
					}
				}
			}
		}
	}

	/// <summary>
	/// The page that the browser stand-in loaded.
	/// </summary>
	public class HTMLDocumentClass
	{
		readonly HTMLElement m_root;
		/// <summary>The element that scrollIntoView asked the browser to show.</summary>
		public HTMLElement ScrollTo;
		/// <summary>The browser's placing of the elements, run before a point is looked up.</summary>
		public Action Layout;
		/// <summary>What the browser does when the page changed.</summary>
		public Action Changed;

		internal void OnChanged()
		{
			if (Changed != null)
			{
				Changed();
			}
		}

		public HTMLDocumentClass(string html)
		{
			m_root = new HTMLElement(this, "#document", null);
			m_root.Parse(html);
			Renumber();
		}

		/// <summary>The top-level nodes of the page.</summary>
		public HTMLElement Root
		{
			get { return m_root; }
		}

		public string designMode { get; set; }

		internal void Renumber()
		{
			int index = 0;
			foreach (HTMLElement e in m_root.Descendants())
			{
				e.Index = index++;
			}
		}

		public IHTMLElementCollection all
		{
			get
			{
				Collection<HTMLElement> all = new Collection<HTMLElement>();
				all.AddRange(m_root.Descendants());
				return all;
			}
		}

		public IHTMLElementCollection getElementsByTagName(string v)
		{
			Collection<HTMLElement> found = new Collection<HTMLElement>();
			found.AddRange(((IEnumerable<HTMLElement>)all).Where(e => e.Name == v.ToLowerInvariant()));
			return found;
		}

		/// <summary>
		/// One sheet for each style element, with a rule for each "selector { declarations }".
		/// </summary>
		public IHTMLStyleSheetsCollection styleSheets
		{
			get
			{
				Collection<StyleRule> sheets = new Collection<StyleRule>();
				foreach (HTMLElement style in (IEnumerable<HTMLElement>)getElementsByTagName("style"))
				{
					Collection<StyleRule> rules = new Collection<StyleRule>();
					foreach (Match m in Regex.Matches(style.innerHTML, @"([^{}]+)\{([^}]*)\}"))
					{
						rules.Add(new StyleRule { selectorText = m.Groups[1].Value.Trim(), style = new HTMLStyle { cssText = m.Groups[2].Value.Trim() } });
					}
					sheets.Add(new StyleRule { rules = rules });
				}
				return sheets;
			}
		}

		/// <summary>
		/// The innermost element that the browser drew at this point of the page, or null.
		/// </summary>
		public IHTMLElement elementFromPoint(int x, int y)
		{
			if (Layout != null)
			{
				Layout();
			}
			HTMLElement hit = null;
			foreach (HTMLElement e in m_root.Descendants())
			{
				if (e.Bounds.Contains(x, y))
				{
					hit = e;
				}
			}
			return hit;
		}

		public void clear()
		{
			m_root.innerHTML = "";
		}
	}
}
