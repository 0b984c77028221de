using System.Text;
using System.Collections.Generic;

namespace DnHtmlParser
{
	/// <summary>
	/// This class presents a pair of html tags - a start and an end tag
	/// <tagname attr_key=attr_value, ...>...</tagname>
	/// </summary>
	public class CHtmlTag
	{
		#region Public Methods

		/// <summary>
		/// Builds a placeholder from an entity such as "&amp;amp;": the display name drops the
		/// first and last character, so input shorter than two characters throws.
		/// </summary>
		public static CHtmlTag FromEntity(string entity)
		{
			CHtmlTag tag = new CHtmlTag();
			tag.Clone = TagClone.Cloneable;
			tag.DisplayName = entity.Substring(1, entity.Length - 2);
			tag.TagName = entity;
			tag.Type = TagType.PlaceHolder;
			return tag;
		}

		/// <summary>
		/// Expects the whole tag including its angle brackets; both are stripped first, so input
		/// shorter than two characters throws.
		/// </summary>
		public static CHtmlTag FromHtmlString(string str)
		{
			CHtmlTag tag = new CHtmlTag();
			int state = 0;
			int index = 0;
			string quote = " ";
			string key = null;
			string val = null;
			str = str.Substring(1, str.Length - 2);

			// An end tag becomes a non-cloneable placeholder whose display name starts with "<",
			// which GetTaggedString later reads as the end-tag marker.
			if (str.StartsWith("/"))
			{
				tag.TagName = str.Substring(1, str.Length - 1);
				tag.DisplayName = "<" + tag.TagName;
				tag.Type = TagType.PlaceHolder;
				tag.Clone = TagClone.NotCloneable;
				return tag;
			}

			//We don't allow redundant space!!!
			if (!str.Contains(" "))
			{
				tag.TagName = str;
				tag.DisplayName = str + ">";
				return tag;
			}

			// State 0 reads the tag name, 1 reads an attribute key up to "=", 2 reads its value;
			// quoted values end at the matching quote, unquoted ones at whitespace or the last
			// character.
			for (int i = 0; i < str.Length; i++)
			{
				string chr = str[i].ToString();

				//get tagname,warning there's a space after tagname
				if (state == 0)
				{
					if (chr == " ")
					{
						state = 1;
						tag.TagName = str.Substring(0, i);
						tag.DisplayName = tag.TagName + ">";
					}
				}
				else
				{
					//get key
					if (state == 1)
					{
						// Index 0 doubles as "not started"; this works because position 0 is
						// always inside the tag name.
						if (index == 0)
						{
							index = i;
						}

						if (chr == "=")
						{
							// The key keeps any leading spaces between attributes; GetTaggedString
							// trims them on output.
							key = str.Substring(index, i - index);
							index = 0;
							state = 2;
							continue;
						}

					}

					//get value
					if (state == 2)
					{
						if (index == 0)
						{
							if (!char.IsWhiteSpace(chr, 0))
							{
								index = i;
								if (chr == "\"" || chr == "'")
								{
									quote = chr;
								}
								else
								{
									quote = " ";
								}
							}
						}
						// A value may end where it starts: one character at the tag's end.
						if (index != 0 && (index != i || i == str.Length - 1))
						{
							//found second quote
							if (chr == quote || (quote == " " && char.IsWhiteSpace(chr, 0) || i == str.Length - 1))
							{
								// The length i - index + 1 keeps the closing quote or whitespace
								// character, e.g. index 6, i 10 gives five characters.
								val = str.Substring(index, i - (index - 1));
								// Every parsed attribute is added as editable.
								tag.AddHtmlAttribute(key, val, true);
								state = 1;
								index = 0;
								key = null;
								val = null;
							}
						}
					}
				}
			}

			return tag;
		}

		#endregion

		#region Public Member Fields

		/// <summary>
		/// The html name of the tag
		/// </summary>
		public string DisplayName
		{
			get { return m_displayName; }
			set { m_displayName = value; }
		}

		/// <summary>
		/// The token name of the tag
		/// </summary>
		public string TagName
		{
			get { return m_tagName; }
			set { m_tagName = value; }
		}

		public int AttributeCount
		{
			get { return m_attributes.Count; }
		}

		/// <summary>
		/// Unique id of the tag
		/// </summary>
		public int Id
		{
			get { return m_id; }
			set { m_id = value; }
		}

		/// <summary>
		/// Type of the tag, PlaceHolder or Paired
		/// </summary>
		public TagType Type
		{
			get { return m_type; }
			set { m_type = value; }
		}

		/// <summary>
		/// Test whether the tag can be cloned
		/// </summary>
		public TagClone Clone
		{
			get { return m_clone; }
			set { m_clone = value; }
		}

		#endregion

		#region Public Methods

		public string GetTaggedString(bool edittag)
		{
			StringBuilder sb = new StringBuilder();
			sb.Append('\u0002');
			if (Type == TagType.PlaceHolder)
				sb.Append("p");
			
			// Ids below 16 get a leading zero so the id is at least two hex digits, e.g. 10 gives
			// "0a".
			string id = string.Format("{0:x}", Id);
			if (Id < 16)
				id = "0" + id;

			sb.Append(id);
			switch (Clone)
			{
				case TagClone.Cloneable:
					sb.Append("c");
					break;
				case TagClone.NotCloneable:
					sb.Append("n");
					break;
			}

			if (edittag)
				sb.Append(DisplayName);
			else
			{
				if (TagName.ToUpper().Equals("BR"))
					sb.Append("\u0005");
				else
					sb.Append(" ");
			}
			sb.Append('\u0004');
			sb.Append("x:");

			//this is the tag we parsed
			if (!TagName.StartsWith("&"))
				sb.Append("<");

			// A display name starting with "<" marks a tag built from an end tag, so "/" is
			// written before the name.
			if (DisplayName.StartsWith("<"))
			{
				sb.Append('/');
			}
			sb.Append(TagName);

			//add attributes
			string flag = null;
			foreach (CHtmlAttribute v in m_attributes)
			{
				flag = v.IsEditable ? "e:" : "x:";
				sb.Append('\u0004');
				sb.Append(flag);
				sb.Append(v.Key.Trim());
				sb.Append("=");
				sb.Append(v.Value.Trim());
			}

			sb.Append('\u0003');
			return sb.ToString();
		}

		#endregion

		#region Attribute Methods

		public void AddHtmlAttribute(string key, string value, bool editable)
		{
			m_attributes.Add(new CHtmlAttribute(key, value, editable));
		}

		public CHtmlAttribute GetAttribute(int index)
		{
			return m_attributes[index];
		}
		#endregion

		#region Private Member Fields

		private TagType m_type;

		private TagClone m_clone;

		private int m_id;

		private string m_displayName;

		private string m_tagName;

		private List<CHtmlAttribute> m_attributes = new List<CHtmlAttribute>();

		#endregion
	}
}
