using System;
using System.Collections.Generic;
using System.Text;
using MelneZo;

namespace DnHtmlParser
{
	/// <summary>
	/// Class representing a tag, i.e. a single tag found in a tagged string
	/// </summary>
	public class CHtmlTag
	{
		/// <summary>
		/// List of attributes of a tag.
		/// </summary>
		private List<CHtmlAttribute> m_attributes = new List<CHtmlAttribute>();
		/// <summary>
		/// Tag type, i.e. open or close tag.
		/// </summary>
		TagType m_type;
		/// <summary>
		/// Signifies that a tag can be cloned.
		/// </summary>
		TagClone m_clone;
		/// <summary>
		/// Id of the tag.
		/// </summary>
		int m_xid;
		/// <summary>
		/// Id linking a start tag to its end tag.
		/// </summary>
		int m_iid;
		/// <summary>
		/// Display text of the tag.
		/// </summary>
		string m_displayName;
		/// <summary>
		/// Name of the tag.
		/// </summary>
		string m_tagName;
		/// <summary>
		/// Matched against the lower-cased tag name, so entries must be lower case. These tags
		/// become placeholders even without a trailing slash.
		/// </summary>
		private static String[] m_SingleHTMLTable = new string[] { 
																 "br",
																 "img"
															};

		/// <summary>
		/// Initialize an instance of a tag from an entity string.
		/// </summary>
		/// <param name="entity">The XML entity.</param>
		/// <returns>The initialized <see cref="CHtmlTag"/> instance.</returns>
		public static CHtmlTag FromEntity(string entity)
		{
			CHtmlTag tag = new CHtmlTag();
			tag.Clone = TagClone.Cloneable;
			// "&nbsp;" shows as "nbsp", while TagName keeps the full entity so GetTaggedString can
			// tell it is one.
			tag.DisplayName = entity.Substring(1, entity.Length - 2);
			tag.TagName = entity;
			tag.Type = TagType.PlaceHolder;
			return tag;
		}

		/// <summary>
		/// Check if the string is a single tag
		/// </summary>
		/// <param name="str">The string to check whether it's a single tag (i.e. placeholder).</param>
		/// <returns>Status of check.</returns>
		public static bool IsSingleHTMLTag(string str)
		{
			str = str.ToLower();
			for (int i = 0; i < m_SingleHTMLTable.Length; i++)
			{
				if (str.Equals(m_SingleHTMLTable[i]))
					return true;
			}
			return false;
		}

		/// <summary>
		/// HTML parsing: find all attributes in a tag and add them to an instance of <see cref="CHtmlTag"/>.
		/// </summary>
		/// <param name="str">The string containing all tags.</param>
		/// <returns><see cref="CHtmlTag"/> instance with all attributes.</returns>
		public static CHtmlTag FromHtmlString(string str)
		{
			CHtmlTag tag = new CHtmlTag();
			int state = 0;
			int marker = 0;
			string testchar = " ";
			string attributekey = null;
			string attributevalue = null;

			// Input must be the whole "<...>" text; "<a href=x>" becomes "a href=x".
			str = str.Substring(1, str.Length - 2);
			if (str.StartsWith("/") == false)
			{
				tag.Type = TagType.StartTag;
				// Without a space there are no attributes, and a self-closing "br/" keeps its
				// slash in TagName.
				if (!str.Contains(" "))
				{
					tag.TagName = str;
					// Display text: placeholders "<name>", start tags "name>", end tags "<name".
					if (str.EndsWith("/") || CHtmlTag.IsSingleHTMLTag(tag.TagName) == true)
					{
						tag.Type = TagType.PlaceHolder;
						tag.DisplayName = "<" + str + ">";
					}
					else
						tag.DisplayName = str + ">";
					return tag;
				}
				// State 0 reads the name up to the first space, state 1 a key up to '=', state 2 a
				// value. A marker of 0 means unset, which works because index 0 always belongs to
				// the name.
				for (int i = 0; i < str.Length; i++)
				{
					string tmp = str[i].ToString();
					if (state == 0 && tmp == " ")
					{
						state = 1;
						tag.TagName = str.Substring(0, i);
						if (str.EndsWith("/") || CHtmlTag.IsSingleHTMLTag(tag.TagName) == true)
						{
							tag.Type = TagType.PlaceHolder;
							tag.DisplayName = "<" + tag.TagName + ">";
						}
						else
							tag.DisplayName = tag.TagName + ">";
					}
					else
					{
						if (state == 1)
						{
							if (marker == 0)
								marker = i;

							if (tmp == "=")
							{
								// Keys can carry leading whitespace from between attributes;
								// IsEditable and GetTaggedString trim it.
								attributekey = str.Substring(marker, i - marker);
								marker = 0;
								state = 2;
								continue;
							}
							// A key that whitespace or the tag's end closes before any '=' is an
							// attribute without a value, e.g. "checked".
							if (Char.IsWhiteSpace(tmp, 0) || i == str.Length - 1)
							{
								attributekey = str.Substring(marker, i + 1 - marker).Trim().TrimEnd('/');
								if (attributekey.Length > 0)
								{
									tag.AddHtmlAttribute(attributekey, null, false);
									marker = 0;
								}
								attributekey = null;
							}
						}
						if (state == 2)
						{
							if (marker == 0)
							{
								// Whitespace after '=' is skipped. An opening quote becomes the
								// terminator; otherwise whitespace ends the value.
								if (Char.IsWhiteSpace(tmp, 0) == false)
								{
									marker = i;
									if (tmp == "\"" || tmp == "'")
										testchar = tmp;
									else
										testchar = " ";
								}
							}
							// A value may end where it starts: one character at the tag's end.
							if (marker != 0 && (marker != i || i == str.Length - 1))
							{
								if ((tmp == testchar || i == str.Length - 1) ||
										(testchar == " " && Char.IsWhiteSpace(tmp, 0)))
								{
									bool editable;
									// Both ends are included: a closing quote at 7 and an opening
									// one at 5 give length 3, "\"x\"", before the quotes are
									// stripped.
									attributevalue = str.Substring(marker, i - (marker - 1));
									if ((tmp == "\"" || tmp == "'") && attributevalue.Length > 1)
										attributevalue = attributevalue.Substring(1, attributevalue.Length - 2);

									editable = Tagging.IsEditable(tag.TagName, attributekey);

									tag.AddHtmlAttribute(attributekey, attributevalue, editable);
									state = 1;
									marker = 0;
									attributekey = null;
									attributevalue = null;
								}
							}
						}
					}
				}
			}
			else
			{
				// "/p" becomes "p".
				tag.TagName = str.Substring(1, str.Length - 1);
				tag.DisplayName = "<" + tag.TagName;
				tag.Type = TagType.EndTag;
				tag.Clone = TagClone.NotCloneable;
			}
			return tag;
		}

		/// <summary>
		/// Initialize an empty <see cref="CHtmlTag"/> instance.
		/// </summary>
		public CHtmlTag()
		{
		}
		/// <summary>
		/// Accessor: Display text of the tag.
		/// </summary>
		public string DisplayName
		{
			get { return m_displayName; }
			set { m_displayName = value; }
		}
		/// <summary>
		/// Accessor: Tag's tag name, i.e. HTML/XML tag for this tag.
		/// </summary>
		public string TagName
		{
			get { return m_tagName; }
			set { m_tagName = value; }
		}
		/// <summary>
		/// Accessor: How many <see cref="CHtmlAttribute"/>s does this instance have?
		/// </summary>
		public int AttributeCount
		{
			get { return m_attributes.Count; }
		}
		/// <summary>
		/// Accessor: Id of the tag.
		/// </summary>
		public int Xid
		{
			get { return m_xid; }
			set { m_xid = value; }
		}
		/// <summary>
		/// Accessor: Id linking a start tag to its end tag.
		/// </summary>
		public int Iid
		{
			get { return m_iid; }
			set { m_iid = value; }
		}
		/// <summary>
		/// Accessor: Tag type, i.e. if it's a <see cref="TagType.EndTag"/> or <see cref="TagType.StartTag"/>.
		/// </summary>
		public TagType Type
		{
			get { return m_type; }
			set { m_type = value; }
		}
		/// <summary>
		/// Accessor: Tag can be cloned?
		/// </summary>
		public TagClone Clone
		{
			get { return m_clone; }
			set { m_clone = value; }
		}

		/// <summary>
		/// Get tagged string that can be passed to QUASATO.
		/// </summary>
		/// <param name="reason">What does QUASATO require the tagged string for, i.e. fuzzy analyses, update, new?</param>
		/// <returns>The tagged string.</returns>
		public string GetTaggedString(enmTagReasons reason)
		{
			StringBuilder returnvalue = new StringBuilder();
			// Layout: TAG_BEGIN, type letter, Xid, Iid, clone letter, display text, then fields,
			// each led by TAG_DELIM, then TAG_END. A non-fuzzy end tag b with Iid 1 gives
			// [02]e0001n<b[04]x:=</b[04]x:=>[03].
			returnvalue.Append(Tagging.TAG_BEGIN.ToString());

			switch (Type)
			{
				case TagType.StartTag:
					returnvalue.Append("s");
					break;
				case TagType.EndTag:
					returnvalue.Append("e");
					break;
				default:
					returnvalue.Append("p");
					break;
			}
			string tmp;
			// Hex, padded to at least two digits: 10 gives "0a", 26 gives "1a"; values of 256 and
			// above take three digits.
			tmp = String.Format("{0:x}", Xid);
			if (Xid < 16)
				tmp = "0" +tmp;

			returnvalue.Append(tmp);
			tmp = String.Format("{0:x}", Iid);
			if (Iid < 16)
				tmp = "0" + tmp;

			returnvalue.Append(tmp);

			switch (Clone)
			{
				case TagClone.Cloneable:
					returnvalue.Append("c");
					break;
				case TagClone.NotCloneable:
					returnvalue.Append("n");
					break;
			}

			// Server side: BR gets a special display character, all other tags a blank.
			if (reason == enmTagReasons.TransformTag)
			{
				// Comparison ignores case, so "br" and "BR" match; "br/" does not.
				if (TagName.ToUpper().Equals("BR"))
					returnvalue.Append((char)(Tagging.TAG_DELIM + 1));
				else
					returnvalue.Append(" ");
			}
			else
				returnvalue.Append(DisplayName);

			returnvalue.Append(Tagging.TAG_DELIM);	// Append 04h.
			returnvalue.Append("x:=");
			// Entities get no '<' and no closing ">" field, so they untag back to their bare text,
			// e.g. "&nbsp;".
			if (TagName.StartsWith("&") == false)
				returnvalue.Append("<");

			if (Type == TagType.EndTag)
				returnvalue.Append('/');

			returnvalue.Append(TagName);

			// Fuzzy analysis: Editable attributes are not separated with TAG_DELIM before <key>,
			// editable <value>s are separated with TAG_DELIM.
			if (reason == enmTagReasons.Statistics)
			{
				// notOneEditable is true when zero or several attributes are editable; only a single
				// editable attribute is marked "e:".
				bool notOneEditable = false;
				int editablecounter = 0;
				foreach (CHtmlAttribute field in m_attributes)
				{
					if (field.IsEditable)
						editablecounter++;
				}
				if (editablecounter != 1)
					notOneEditable = true;

				string fieldtype = "x:";
				foreach (CHtmlAttribute field in m_attributes)
				{
					if ((field.IsEditable) && !notOneEditable)
						fieldtype = "e:";
					else
						fieldtype = "x:";

					// The value is split into its own field between the quote fields. Untagging
					// joins them back into key="value".
					if (field.IsEditable)
					{
						returnvalue.Append(" ");
						returnvalue.Append(field.Key.Trim());
						returnvalue.Append("=\"");

						returnvalue.Append(Tagging.TAG_DELIM);
						returnvalue.Append(fieldtype);
						returnvalue.Append("=");
						returnvalue.Append(field.Value.Trim());
						returnvalue.Append(Tagging.TAG_DELIM);
						returnvalue.Append("x:");
						returnvalue.Append("=\"");
					}
					else
					{
						returnvalue.Append(" ");
						returnvalue.Append(field.Key.Trim());
						// An attribute without a value is written as its key alone.
						if (field.Value != null)
						{
							returnvalue.Append("=\"");
							returnvalue.Append(field.Value.Trim());
							returnvalue.Append("\"");
						}
					}
				}
				//Check if it is an entity
				if (TagName.StartsWith("&") == false)
				{
					// fieldtype holds the last attribute's marking; if that was "e:", the closing
					// '>' needs its own "x:" field. With no attributes it stays "x:".
					if (fieldtype == "x:")
						returnvalue.Append(">");
					else
					{
						returnvalue.Append(Tagging.TAG_DELIM);
						returnvalue.Append("x:=>");
					}
				}
			}
			// QUASATO integration: All attributes are passed separately.
			else
			{
				// Every attribute becomes an "e: key=\"value\"" field; the space after "e:"
				// survives untagging as the separator.
				foreach (CHtmlAttribute field in m_attributes)
				{
					string fieldtype = "e:";
					returnvalue.Append(Tagging.TAG_DELIM);
					returnvalue.Append(fieldtype);
					returnvalue.Append(" ");

					returnvalue.Append(field.Key.Trim());
					if (field.Value != null)
					{
						returnvalue.Append("=\"");
						returnvalue.Append(field.Value.Trim());
						returnvalue.Append("\"");
					}
				}
				//Check if it is an entity
				if (TagName.StartsWith("&") == false)
				{
					returnvalue.Append(Tagging.TAG_DELIM);
					returnvalue.Append("x:=>");
				}
			}

			returnvalue.Append(Tagging.TAG_END.ToString());
			return returnvalue.ToString();
		}

		/// <summary>
		/// Add a <see cref="CHtmlAttribute"/> instance to this tag.
		/// </summary>
		/// <param name="key">Attribute key string.</param>
		/// <param name="value">Attribute value string.</param>
		/// <param name="editable">Heuristic search determined if this attribute is editable.</param>
		public void AddHtmlAttribute(string key, string value, bool editable)
		{
			m_attributes.Add(new CHtmlAttribute(key, value, editable));
		}

		/// <summary>
		/// Get a <see cref="CHtmlAttribute"/> at a specified index.
		/// </summary>
		/// <param name="index">Index to retrieve the attribute from.</param>
		/// <returns>The attribute at the given index.</returns>
		public CHtmlAttribute GetAttribute(int index)
		{
			return m_attributes[index];
		}
	}
}
