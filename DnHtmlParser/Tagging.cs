using System;
using System.Collections.Generic;
using System.Text;
using Pass.HtmlEditor;
using MelneZo;
using System.Xml.XPath;

namespace DnHtmlParser
{
	/// <summary>
	/// Utility classes to handle editor sources and editor-specific tagging problems.
	/// </summary>
	/// <remarks>
	/// The host's tag reasons as the parser reads them, decided here once: pretranslation is
	/// Checking; fuzzy analysis, which pairs start and end tags, is Statistics; the transfer to and
	/// from Word documents, local or on a server, is TransformTag; every other reason tags for
	/// editing.
	/// </remarks>
	public class Tagging
	{
		/// <summary>
		/// Tagged string control character.
		/// </summary>
		public const char TAG_BEGIN = '\u0002';
		/// <summary>
		/// Tagged string control character.
		/// </summary>
		public const char TAG_END = '\u0003';
		/// <summary>
		/// Tagged string control character.
		/// </summary>
		public const char TAG_DELIM = '\u0004';

		/// <summary>
		/// XML entities.
		/// </summary>
		public static string[,] m_entityXMLTable = {
													{ "&quot;", "\"" },
													{ "&amp;", "&" },
													{ "&lt;", "<" },
													{ "&gt;", ">" }
												   };
		/// <summary>
		/// HTML entities.
		/// </summary>
		public static string[,] m_entityHTMLTable = { 																
													{ "&nbsp;", "\u00A0" },
													{ "&iexcl;", "¡" },
													{ "&cent;", "¢" },
													{ "&pound;", "£" },
													{ "&curren;", "¤" },
													{ "&yen;", "¥" },
													{ "&brvbar;", "¦" },
													{ "&sect;", "§" },
													{ "&uml;", "¨" },
													{ "&copy;", "©" },
													{ "&ordf;", "ª" },
													{ "&laquo;", "«" },
													{ "&not;", "¬" },
													{ "&shy;", "\u00AD" },
													{ "&reg;", "®" },
													{ "&macr;", "¯" },
													{ "&deg;", "°" },
													{ "&plusmn;", "±" },
													{ "&sup2;", "²" },
													{ "&sup3;", "³" },
													{ "&acute;", "´" },
													{ "&micro;", "µ" },
													{ "&para;", "¶" },
													{ "&middot;", "·" },
													{ "&cedil;", "¸" },
													{ "&sup1;", "¹" },
													{ "&ordm;", "º" },
													{ "&raquo;", "»" },
													{ "&frac14;", "¼" },
													{ "&frac12;", "½" },
													{ "&frac34;", "¾" },
													{ "&iquest;", "¿" },
													{ "&Agrave;", "À" },
													{ "&Aacute;", "Á" },
													{ "&Acirc;", "Â" },
													{ "&Atilde;", "Ã" },
													{ "&Auml;", "Ä" },
													{ "&Aring;", "Å" },
													{ "&AElig;", "Æ" },
													{ "&Ccedil;", "Ç" },
													{ "&Egrave;", "È" },
													{ "&Eacute;", "É" },
													{ "&Ecirc;", "Ê" },
													{ "&Euml;", "Ë" },
													{ "&Igrave;", "Ì" },
													{ "&Iacute;", "Í" },
													{ "&Icirc;", "Î" },
													{ "&Iuml;", "Ï" },
													{ "&ETH;", "Ð" },
													{ "&Ntilde;", "Ñ" },
													{ "&Ograve;", "Ò" },
													{ "&Oacute;", "Ó" },
													{ "&Ocirc;", "Ô" },
													{ "&Otilde;", "Õ" },
													{ "&Ouml;", "Ö" },
													{ "&times;", "×" },
													{ "&Oslash;", "Ø" },
													{ "&Ugrave;", "Ù" },
													{ "&Uacute;", "Ú" },
													{ "&Ucirc;", "Û" },
													{ "&Uuml;", "Ü" },
													{ "&Yacute;", "Ý" },
													{ "&THORN;", "Þ" },
													{ "&szlig;", "ß" },
													{ "&agrave;", "à" },
													{ "&aacute;", "á" },
													{ "&acirc;", "â" },
													{ "&atilde;", "ã" },
													{ "&auml;", "ä" },
													{ "&aring;", "å" },
													{ "&aelig;", "æ" },
													{ "&ccedil;", "ç" },
													{ "&egrave;", "è" },
													{ "&eacute;", "é" },
													{ "&ecirc;", "ê" },
													{ "&euml;", "ë" },
													{ "&igrave;", "ì" },
													{ "&iacute;", "í" },
													{ "&icirc;", "î" },
													{ "&iuml;", "ï" },
													{ "&eth;", "ð" },
													{ "&ntilde;", "ñ" },
													{ "&ograve;", "ò" },
													{ "&oacute;", "ó" },
													{ "&ocirc;", "ô" },
													{ "&otilde;", "õ" },
													{ "&ouml;", "ö" },
													{ "&divide;", "÷" },
													{ "&oslash;", "ø" },
													{ "&ugrave;", "ù" },
													{ "&uacute;", "ú" },
													{ "&ucirc;", "û" },
													{ "&uuml;", "ü" },
													{ "&yacute;", "ý" },
													{ "&thorn;", "þ" },
													{ "&yuml;", "ÿ" }
												   };
		/// <summary>
		/// Map between a source string and its tagged instances.
		/// </summary>
		public static string[,] m_entityTagTable = { 																
													{ "&nbsp;", "160" }
												   };
		/// <summary>
		/// List of tag+attribute strings which are considered editable.
		/// </summary>
		public static string[] m_editableAttributes = new string[] { 
																	"img.alt", 
																	"p.title",
																	"a.title"
							};

		/// <summary>
		/// Helper : get tagged string representing XML version to use for tag resolution.
		/// </summary>
		/// <returns>Tagged string representing the version tag.</returns>
		public static string XMLMarker()
		{
			// This marker leads FUZZY output only. Untag reduces its single "x:" field to an empty
			// string, so it vanishes on untagging.
			StringBuilder returnvalue = new StringBuilder();
			returnvalue.Append(Tagging.TAG_BEGIN.ToString());
			returnvalue.Append("x0000c");
			returnvalue.Append(Tagging.TAG_DELIM.ToString());
			returnvalue.Append("x:");
			returnvalue.Append(Tagging.TAG_END.ToString());

			return returnvalue.ToString();
		}

		/// <summary>
		/// Helper which actually creates tagged strings, i.e. parses the source.
		/// <para>Called twice to first parse the tags for deletion and then actually tag the source.</para>
		/// </summary>
		/// <param name="str">The source to 'tag'.</param>
		/// <param name="reason">Indicates why a source is to be tagged.</param>
		/// <param name="taglist">Remember tag instances that are created.</param>
		/// <param name="filltaglist">Tell the algorithm to either remember tag instances in <paramref name="taglist"/> or to take them from there; True means the former.</param>
		/// <returns>The tagged source <paramref name="str"/>.</returns>
		public static string _CreateTaggedString(string str, enmTagReasons reason, ref List<CHtmlTag> taglist, bool filltaglist)
		{
			int state = 0;
			StringBuilder returnstring = new StringBuilder(str.Length);
			// Both passes restart at 1, so a tag gets the same Xid in each. Only non-end tags and
			// entity placeholders are numbered here.
			int tagcounter = 1;
			int closingpairsfoundcounter = 1;
			int openentry = 0;
			char quote = '\0';
			bool intag = false;
			int beginpoint = 0;
			int endpoint = 0;
			string buf;
			CHtmlTag currenttag;

			if (reason == enmTagReasons.Statistics)
				returnstring.Append(XMLMarker());

			//this state machine works like this:
			//start in state 0
			//read characters from source and append them until finding a tag start marker i.e: a '<' or '&'
			//set beginpoint to current position
			//switch to state 1
			//loop reading in characters until either a '"' or "'" or '>' are encountered
			//switch to state 2
			//copy the region between beginpoint & endpoint into the String Buffer Token (buf)
			//create a CHtmlTag instance with the attributes, set the id for this tag
			//append this tag to the result string building a tag marker out of it
			//switch to state 0
			for (int i = 0, length = str.Length; i < length; i++)
			{
				// State 0: Copy string contents as-is until finding a tag marker; a '>' outside a tag
				// is plain text.
				if (state == 0)
				{
					if (str[i] != '<' && str[i] != '&')
					{
						state = 0;
						returnstring.Append(str[i]);
						continue;
					}
					else if (str[i] == '<')
					{
						state = 1;
						beginpoint = i;
					}
					else if (str[i] == '&')
					{
						// An '&' is copied as plain text unless a ';' after it closes a name of
						// letters, digits or '#', which is taken as the entity.
						if (CharFollows(';', str, i) && IsEntityName(str, i + 1))
						{
							state = 3;
							beginpoint = i;
						}
						else
						{
							state = 0;
							returnstring.Append(str[i]);
							continue;
						}
					}
				}
				if (state == 1)
				{
					// MUST be HTML comment... continue with whatever we were doing.
					if (str[i] == '!' && beginpoint == i - 1)
					{
						state = 0;
						returnstring.Append(str[beginpoint]);
						returnstring.Append(str[i]);
						continue;
					}
					// A '>' inside a quoted value does not end the tag. A quote of the other kind
					// inside a quoted value is ignored.
					if (str[i] == '\'' || str[i] == '"')
					{
						if (intag)
						{
							if (str[i] == quote)
							{
								quote = '\0';
								intag = false;
							}
						}
						else
						{
							quote = str[i];
							intag = true;
						}
					}
					else if (str[i] == '>' && intag == false)
					{
						state = 2;
						endpoint = i;
					}
				}
				if (state == 2)
				{
					// The span includes both '<' and '>', as FromHtmlString expects; "<b>" at 4..6
					// gives length 6-4+1 = 3.
					buf = str.Substring(beginpoint, endpoint - (beginpoint - 1));
					currenttag = CHtmlTag.FromHtmlString(buf);
					if (currenttag.Type != TagType.EndTag)
						currenttag.Xid = tagcounter++;

					if (reason == enmTagReasons.Statistics)
					{
						// The first pass only records tags. The second pass walks the same source
						// and pairs them, so both passes must see identical input.
						if (filltaglist == true)
							taglist.Add(currenttag);
						else
						{
							// Loop & set the ids for all open elements.
							if (currenttag.Type == TagType.StartTag)
							{
								int found = 0;
								// A start tag takes the first later end tag of the same name,
								// without regard to nesting. It gets the next pair id (1, 2, …),
								// which is also stored on its first-pass record so that end tag
								// can find it.
								for (int j = openentry; j < taglist.Count; j++)
								{
									if ((taglist[j].TagName == currenttag.TagName) && (taglist[j].Type == TagType.EndTag))
									{
										found = closingpairsfoundcounter++;
										taglist[openentry].Iid = found;
										break;
									}
								}
								currenttag.Iid = found;
							}
							if (currenttag.Type == TagType.EndTag)
							{
								int found = 0;
								// An end tag takes the nearest earlier start tag of its name that
								// still holds a pair id. Clearing that id lets each start tag
								// serve only one end tag. An unmatched end tag gets a fresh Xid
								// and Iid 0.
								for (int j = openentry; j >= 0; j--)
								{
									if ((taglist[j].TagName == currenttag.TagName) &&
										(taglist[j].Type == TagType.StartTag) &&
										(taglist[j].Iid > 0))
									{
										found = taglist[j].Iid;
										taglist[j].Iid = 0;
										break;
									}
								}
								if (found == 0)
									currenttag.Xid = tagcounter++;
								currenttag.Iid = found;
							}
						}
					}
					// This counts HTML tags only, never entities. In the second pass
					// taglist[openentry] is therefore the first-pass record of the tag being
					// handled.
					openentry++;
					returnstring.Append(currenttag.GetTaggedString(reason));
					state = 0;
					beginpoint = 0;
					endpoint = 0;
				}
				else
				{
					if (state == 3 && str[i] == ';')
					{
						state = 4;
						endpoint = i;
					}

					if (state == 4)
					{
						string part = str.Substring(beginpoint, endpoint - (beginpoint - 1));
						object ret = GetEntityString(part);
						if (ret is CHtmlTag)
						{
							CHtmlTag tag = ret as CHtmlTag;
							// Entity placeholders are never put in taglist, so their Iid stays 0.
							tag.Xid = tagcounter++;
							returnstring.Append(tag.GetTaggedString(reason));
						}
						else
							returnstring.Append(ret.ToString());
						state = 0;
						beginpoint = 0;
						endpoint = 0;
					}
				}
			}
			// A '<' that no '>' closes is plain text.
			if (state == 1)
				returnstring.Append(str.Substring(beginpoint));

			return returnstring.ToString();
		}

		/// <summary>
		/// Create a tagged string.
		/// </summary>
		/// <param name="str">The source to tag.</param>
		/// <param name="reason">Indicates why a source is to be tagged.</param>
		/// <returns>The tagged string.</returns>
		public static string CreateTaggedString(string str, enmTagReasons reason)
		{
			List<CHtmlTag> taglist = new List<CHtmlTag>();
			string returnstring = _CreateTaggedString(str, reason, ref taglist, true);

			// Other reasons need one pass only; every Iid stays 0 and end tags keep Xid 0.
			if (reason == enmTagReasons.Statistics)
			{
				// With no tags (plain text or entities only) the first result is final.
				if (taglist.Count > 0)
					returnstring = _CreateTaggedString(str, reason, ref taglist, false);
			}

			return returnstring;
		}

		/// <summary>
		/// Helper to find a character.
		/// </summary>
		/// <param name="c">The character.</param>
		/// <param name="str">String to search in.</param>
		/// <param name="start">Origin of search.</param>
		/// <returns>True if <paramref name="c"/> occurs after <paramref name="start"/>, false otherwise.</returns>
		private static bool CharFollows(char c, string str, int start)
		{
			// The character at start itself is not checked, so a start on the last index returns
			// false.
			for (int i = start + 1, j = str.Length; i < j; i++)
			{
				if (str[i] == c)
					return true;
			}
			return false;
		}

		/// <summary>
		/// True where the characters from start up to the next ';' are letters, digits or '#', as
		/// in "amp" or "#60".
		/// </summary>
		private static bool IsEntityName(string str, int start)
		{
			int end = str.IndexOf(';', start);
			for (int i = start; i < end; i++)
			{
				if (!Char.IsLetterOrDigit(str[i]) && str[i] != '#')
					return false;
			}
			return end > start;
		}

		/// <summary>
		/// Remove all tags from a tagged string.
		/// </summary>
		/// <param name="str">The source to remove the tags from.</param>
		/// <param name="reason">Indicates why a source is to be tagged.</param>
		/// <returns>The untagged string.</returns>
		public static string CreateUntaggedString(string str, MelneZo.enmTagReasons reason)
		{
			StringBuilder returnstring = new StringBuilder(str.Length);
			int state = 0;
			int beginregion = 0;
			int endregion = 0;
			string buf;

			for (int i = 0, j = str.Length; i < j; i++)
			{
				if (state == 0)
				{
					bool dontAppend = false;
					string tmp = str[i].ToString();

					// Only plain text is re-escaped here, e.g. "<" becomes "&lt;"; text inside
					// tagged regions never reaches this check.
					if (reason == enmTagReasons.TransformTag)
					{
						for (int k = 0, l = m_entityXMLTable.GetLength(0); k < l; k++)
						{
							if (m_entityXMLTable[k, 1] == tmp)
							{
								returnstring.Append(m_entityXMLTable[k, 0]);
								dontAppend = true;
								break;
							}
						}
					}
					if (dontAppend == true)
						continue;

					if (str[i] == TAG_BEGIN)
					{
						state = 1;
						beginregion = i;
					}
					else
					{
						returnstring.Append(str[i]);
						continue;
					}
				}
				// If no TAG_END follows, nothing from TAG_BEGIN onward is output.
				if (state == 1)
				{
					if (str[i] == TAG_END)
					{
						state = 2;
						endregion = i;
					}
				}
				if (state == 2)
				{
					// The region keeps TAG_BEGIN and TAG_END, which Untag counts on when it splits
					// and trims.
					buf = str.Substring(beginregion, endregion - (beginregion - 1));
					Untag(ref buf, reason);
					returnstring.Append(buf);
					state = 0;
					beginregion = 0;
					endregion = 0;
					buf = null;
				}
			}
			return returnstring.ToString();
		}

		/// <summary>
		/// Remove tags from a tagged string.
		/// </summary>
		/// <param name="tag">The tag to parse. The return value is passed reference within <paramref name="tag"/>.</param>
		/// <param name="reason">Indicates why a source is to be tagged.</param>
		private static void Untag(ref string tag, enmTagReasons reason)
		{
			string returnvalue = "";
			// Segment 0 is the header (type, ids, clone flag, display text) and the last segment
			// is the empty one after TAG_END; only the fields between are kept. Example: header,
			// "x:=</b", "x:=>", "" gives "</b>".
			string[] splitter = tag.Split(new char[] { TAG_DELIM, TAG_END });
			tag = tag.Remove(tag.Length - 1);

			if (tag.StartsWith("&") && tag.EndsWith(";"))
				return;

			for (int x = 1; x < splitter.Length - 1; x++)
			{
				// skip the first type descriptor directly after TAG_BEGIN and the last.
				if (splitter[x].Length >= 3 && splitter[x][2] == '=')
					returnvalue += splitter[x].Substring(3);
				else
					returnvalue += splitter[x].Substring(2);
			}
			tag = returnvalue;
		}

		/// <summary>
		/// Figure out if an entity is one.
		/// </summary>
		/// <param name="entity">The string to check.</param>
		/// <returns>An entity string if test is positive, <paramref name="entity"/> otherwise.</returns>
		private static object GetEntityString(string entity)
		{
			if (!entity.StartsWith("&"))
				return entity;
			if (!entity.EndsWith(";"))
				return entity;

			if (entity.IndexOf("0x") != -1)
				entity = entity.Remove(entity.IndexOf("0x"), 2);

			// Numeric references are returned as text and copied verbatim into the tagged string.
			if (entity[1] == '#')
				return entity;

			// Only the table entry is lower-cased, so "&NBSP;" misses here; it still becomes a
			// placeholder through the final return.
			for (int x = 0, y = m_entityTagTable.GetLength(0); x < y; x++)
			{
				if (m_entityTagTable.GetValue(x, 0).ToString().ToLower() == entity)
					return CHtmlTag.FromEntity(entity);
			}

			// Only the XML specials become plain characters, e.g. "&lt;" becomes "<". Every other
			// named entity becomes a placeholder.
			for (int x = 0, y = m_entityXMLTable.GetLength(0); x < y; x++)
			{
				if (m_entityXMLTable.GetValue(x, 0).ToString().ToLower() == entity)
					return m_entityXMLTable.GetValue(x, 1).ToString();
			}

			return CHtmlTag.FromEntity(entity);
		}

		/// <summary>
		/// This determines if an attribute is editable based on the global hard-coded exception list <see cref="m_editableAttributes"/>.
		/// </summary>
		/// <param name="elementname">Name of the element to check.</param>
		/// <param name="attributename">Name of the attribute to check.</param>
		/// <returns>True if attribute is editable, false otherwise.</returns>
		public static bool IsEditable(string elementname, string attributename)
		{
			// Both names are trimmed and lower-cased, so "IMG" and " Alt" match "img.alt"; table
			// entries must be lower case.
			string tag = elementname.Trim() + "." + attributename.Trim();
			tag = tag.ToLower();

			for (int i = 0; i < m_editableAttributes.Length; i++)
			{
				if (m_editableAttributes[i].Equals(tag))
					return true;
			}
			return false;
		}
	} // class Tagging
} // namespace DnHtmlParser
