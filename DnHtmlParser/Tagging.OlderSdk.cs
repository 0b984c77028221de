/*
 * Converts HTML or XML text to and from a tagged form, in which markup is replaced by text from
 * CHtmlTag set between the control characters TAG_BEGIN and TAG_END. CreateTaggedString walks the
 * input with a small state machine. It passes each complete tag to CHtmlTag.FromHtmlString and
 * each entity to GetEntityString, and numbers the resulting tags in document order.
 * CreateUntaggedString reverses this: it re-escapes the XML special characters in plain text and
 * hands each TAG_BEGIN..TAG_END span to Untag. The static entity tables are shared by both
 * directions.
 */
using System;
using System.Text;

namespace DnHtmlParser
{
	public class Tagging
	{
		/// <summary>
		/// Control characters that bracket each tag in the tagged string; Untag also looks for
		/// TAG_DELIM followed by "e:" or "x:".
		/// </summary>
		public const char TAG_BEGIN		= '\x02';
		public const char TAG_END			= '\x03';
		public const char TAG_DELIM		= '\x04';


		/// <summary>
		/// HTML Character Entity References
		/// </summary>
		public static string [,] m_entityXMLTable =
		{	{"&quot;","\""},
			{"&amp;","&"},
			{"&lt;","<"},
			{"&gt;",">"}
		};

		/// <summary>
		/// Maps named entities to single characters, with the same two-column layout as
		/// m_entityXMLTable.
		/// </summary>
		public static string [,] m_entityHTMLTable =
		{	{"&nbsp;","\x00A0"},
			{"&iexcl;","\x00A1"},
			{"&cent;","\x00A2"},
			{"&pound;","\x00A3"},
			{"&curren;","\x00A4"},
			{"&yen;","\x00A5"},
			{"&brvbar;","\x00A6"},
			{"&sect;","\x00A7"},
			{"&uml;","\x00A8"},
			{"&copy;","\x00A9"},
			{"&ordf;","\x00AA"},
			{"&laquo;","\x00AB"},
			{"&not;","\x00AC"},
			{"&shy;","\x00AD"},
			{"&reg;","\x00AE"},
			{"&macr;","\x00AF"},
			{"&deg;","\x00B0"},
			{"&plusmn;","\x00B1"},
			{"&sup2;","\x00B2"},
			{"&sup3;","\x00B3"},
			{"&acute;","\x00B4"},
			{"&micro;","\x00B5"},
			{"&para;","\x00B6"},
			{"&middot;","\x00B7"},
			{"&cedil;","\x00B8"},
			{"&sup1;","\x00B9"},
			{"&ordm;","\x00BA"},
			{"&raquo;","\x00BB"},
			{"&frac14;","\x00BC"},
			{"&frac12;","\x00BD"},
			{"&frac34;","\x00BE"},
			{"&iquest;","\x00BF"},
			{"&Agrave;","\x00C0"},
			{"&Aacute;","\x00C1"},
			{"&Acirc;","\x00C2"},
			{"&Atilde;","\x00C3"},
			{"&Auml;","\x00C4"},
			{"&Aring;","\x00C5"},
			{"&AElig;","\x00C6"},
			{"&Ccedil;","\x00C7"},
			{"&Egrave;","\x00C8"},
			{"&Eacute;","\x00C9"},
			{"&Ecirc;","\x00CA"},
			{"&Euml;","\x00CB"},
			{"&Igrave;","\x00CC"},
			{"&Iacute;","\x00CD"},
			{"&Icirc;","\x00CE"},
			{"&Iuml;","\x00CF"},
			{"&ETH;","\x00D0"},
			{"&Ntilde;","\x00D1"},
			{"&Ograve;","\x00D2"},
			{"&Oacute;","\x00D3"},
			{"&Ocirc;","\x00D4"},
			{"&Otilde;","\x00D5"},
			{"&Ouml;","\x00D6"},
			{"&times;","\x00D7"},
			{"&Oslash;","\x00D8"},
			{"&Ugrave;","\x00D9"},
			{"&Uacute;","\x00DA"},
			{"&Ucirc;","\x00DB"},
			{"&Uuml;","\x00DC"},
			{"&Yacute;","\x00DD"},
			{"&THORN;","\x00DE"},
			{"&szlig;","\x00DF"},
			{"&agrave;","\x00E0"},
			{"&aacute;","\x00E1"},
			{"&acirc;","\x00E2"},
			{"&atilde;","\x00E3"},
			{"&auml;","\x00E4"},
			{"&aring;","\x00E5"},
			{"&aelig;","\x00E6"},
			{"&ccedil;","\x00E7"},
			{"&egrave;","\x00E8"},
			{"&eacute;","\x00E9"},
			{"&ecirc;","\x00EA"},
			{"&euml;","\x00EB"},
			{"&igrave;","\x00EC"},
			{"&iacute;","\x00ED"},
			{"&icirc;","\x00EE"},
			{"&iuml;","\x00EF"},
			{"&eth;","\x00F0"},
			{"&ntilde;","\x00F1"},
			{"&ograve;","\x00F2"},
			{"&oacute;","\x00F3"},
			{"&ocirc;","\x00F4"},
			{"&otilde;","\x00F5"},
			{"&ouml;","\x00F6"},
			{"&divide;","\x00F7"},
			{"&oslash;","\x00F8"},
			{"&ugrave;","\x00F9"},
			{"&uacute;","\x00FA"},
			{"&ucirc;","\x00FB"},
			{"&uuml;","\x00FC"},
			{"&yacute;","\x00FD"},
			{"&thorn;","\x00FE"},
			{"&yuml;","\x00FF"}
		};

		/// <summary>
		/// Entities listed here become CHtmlTag objects rather than text; GetEntityString reads
		/// only column 0.
		/// </summary>
		public static string [,] m_entityTagTable =
		{
			{"&nbsp;","160"}
		};

		/// <summary>
		/// Translates the given HTML or XML string to a tagged string.<br/>
		/// Tagged string calculates position for each tags(with open-close pair).
		/// </summary>
		/// <param name="str">HTML or XML string.</param>
		/// <param name="edittag">True returns a Visible tags, False returns invisible 2 byte spaces</param>
		/// <returns>The tagged string</returns>
		public static string CreateTaggedString(string str, bool edittag)
		{
			// States are 0 for plain text, 1 inside '<...', 2 for a complete tag, 3 inside '&...'
			// and 4 for a complete entity. Several blocks can run on the same character, so the
			// '>' that moves state 1 to 2 is emitted in that same iteration.
			int m_curstat = 0;
			StringBuilder strTag = new StringBuilder(str.Length);
			
			int ntagcount = 0;

			char oldattchar = '\0';

			// Stays true inside a quoted attribute value, with oldattchar holding the opening
			// quote. This keeps a '>' or the other quote kind, as in "a>b" or "it's", from ending
			// the tag.
			bool doubletag = false;

			int fIndex = 0;
			int eIndex = 0;


			for(int i = 0; i != str.Length; i++)
			{
				if (m_curstat == 0)
				{
					if(str[i] != '<' && str[i] != '&')
					{
						m_curstat = 0;
						strTag.Append(str[i]);
						continue;
					}

					if(str[i] == '<')
					{
						m_curstat = 1;	//'<'
						fIndex = i;
					}
					else if(str[i] == '>' && m_curstat == 1)
					{
						m_curstat = 2;	//'>'
						eIndex = i;
					}
					else if(str[i] == '&')
					{
						// An '&' starts an entity only if a ';' after it closes a name of letters,
						// digits or '#'; any other '&' is copied through as text.
						if(CharFollows(';', str, i) && IsEntityName(str, i + 1))
						{
							m_curstat = 3;  //'&'
							fIndex = i;
						}
						else
						{
							m_curstat = 0;
							strTag.Append(str[i]);
							continue;
						}
					}
				}


					if (m_curstat == 1)	//'<'
				{
					// A "<!" is copied as text and parsing returns to state 0, so comments and
					// declarations are not tagged and their closing '>' passes through as plain
					// text.
					if(str[i] == '!' && fIndex == i - 1)
					{
						m_curstat = 0 ;
						strTag.Append(str[fIndex]);
						strTag.Append(str[i]);

						continue;
					}
					
					if(str[i] == '\'' || str[i] == '"')
					{
						if (doubletag)
						{
							if (str[i] == oldattchar)
							{
								oldattchar = '\0';
								doubletag = false;
							}
							else
								continue;
						}
						else
						{
							oldattchar = str[i];
							doubletag = true;
							continue;
						}
					}

					if(str[i] == '>' && !doubletag)
					{
						m_curstat = 2;	//'>'
						eIndex = i;
					}
				}

				if (m_curstat == 2)
				{
					// The length eIndex - fIndex + 1 keeps both delimiters. With '<' at 3 and '>'
					// at 7, Substring(3, 5) yields all five characters.
					string val = str.Substring(fIndex, eIndex - (fIndex-1));

					CHtmlTag tag = CHtmlTag.FromHtmlString(val);

					// ntagcount is also used for entity tags, so ids run 0, 1, 2 across both kinds
					// in document order.
					tag.Id = ntagcount++;

					strTag.Append(tag.GetTaggedString(edittag));

					m_curstat = 0;
					fIndex = 0; eIndex = 0;
				}

				// State 3 is entered only after IsEntityName found a ';' ahead, so it always
				// reaches state 4 before the input ends.
				if(m_curstat == 3 && str[i] == ';')
				{
					m_curstat = 4;
					eIndex = i;
				}

				if(m_curstat == 4)
				{
					string val = str.Substring(fIndex, eIndex - (fIndex-1));

					object obj = GetEntityString(val);

					if(obj is CHtmlTag)
					{
						CHtmlTag tag = (CHtmlTag)obj;
						tag.Id = ntagcount++;
						// Entity tags are made visible whatever edittag says.
						strTag.Append(tag.GetTaggedString(true));
					}
					else
					{
						strTag.Append(obj.ToString());
					}

					m_curstat = 0;
					fIndex = 0; eIndex = 0;
				}

			}
			// A '<' that no '>' closes is plain text.
			if (m_curstat == 1)
				strTag.Append(str.Substring(fIndex));

			return strTag.ToString();
		}

		/// <summary>
		/// True where the characters from start up to the next ';' are letters, digits or '#', as
		/// in "amp" or "#60".
		/// </summary>
		private static bool IsEntityName(string str, int start)
		{
			// With no ';', end is -1, the loop is skipped and the result is false. "&;" gives end
			// == start, which is also false.
			int end = str.IndexOf(';', start);
			for(int i = start; i < end; i++)
			{
				if(!char.IsLetterOrDigit(str[i]) && str[i] != '#')
					return false;
			}
			return end > start;
		}

		/// <summary>
		/// True when c occurs anywhere after start, not only at start + 1.
		/// </summary>
		private static bool CharFollows(char c, string str, int start)
		{
			int strlen = str.Length;
			int nPos = start + 1;
			while(nPos < strlen)
			{
				if(str[nPos] == c)
					return true;

				nPos++;
			}

			return false;
		}


		/// <summary>
		/// Translates tagged string to original untagged.
		/// </summary>
		/// <param name="str">Tagged string</param>
		/// <returns></returns>
		public static string CreateUntaggedString(string str)
		{
			int m_curstat = 0;

			StringBuilder strTag = new StringBuilder(str.Length);
			
			string newTagString = null;

			int fIndex = 0;
			int eIndex = 0;


			for(int i = 0; i != str.Length; i++)
			{
				if (m_curstat == 0)
				{
					// In plain text each character found in column 1 of m_entityXMLTable is
					// written back as its entity, undoing the decoding done by GetEntityString.
					// Characters inside a tagged span are left as they are, since this runs only
					// in state 0.
					bool bFind = false;
					string oldChar = str[i].ToString();
					for(int j = 0; j < m_entityXMLTable.GetLength(0); j++)
					{
						if(m_entityXMLTable[j, 1] == oldChar)
						{
							strTag.Append(m_entityXMLTable[j, 0]);
							bFind = true;
							break;
						}
					}

					if(bFind)
						continue;

					if(str[i] == TAG_BEGIN)
					{
						m_curstat = 1;	//tag begin
						fIndex = i;
					}
					else
					{
						strTag.Append(str[i]);
						continue;
					}

				}

				if (m_curstat == 1)		//tag begin
					if(str[i] == TAG_END)
					{
						m_curstat = 2;	//tag end
						eIndex = i;
					}

				if (m_curstat == 2)
				{
					// Same inclusive substring, so newTagString holds both TAG_BEGIN and TAG_END.
					newTagString = str.Substring(fIndex, eIndex - (fIndex-1));

					Untag(ref newTagString);

					strTag.Append(newTagString);

					m_curstat = 0;
					fIndex = 0; eIndex = 0;
					
					newTagString = null;
				}
			}

			return strTag.ToString();
		}

		private static void Untag(ref string tag)
		{
			// Keeps the text after the first ':' and drops the last character, the TAG_END. With
			// no ':', IndexOf gives -1 and the span is kept from its start.
			tag = tag.Substring(tag.IndexOf(':') + 1);
			tag = tag.Remove(tag.Length - 1);

			// Entities return without the '>' appended below.
			if(tag.StartsWith("&") && tag.EndsWith(";"))
				return;

			bool issingletag = true;
			while(issingletag)
			{
				string singletag;
				int starttagafter;
				// Each pass replaces every occurrence of one marker with a space, first TAG_DELIM
				// + "e:" and then TAG_DELIM + "x:". The loop ends when neither is left, after at
				// most three passes.
				singletag = TAG_DELIM + "e:";
				starttagafter = tag.IndexOf(singletag);
				if (starttagafter == -1)
				{
					singletag = TAG_DELIM + "x:";
					starttagafter = tag.IndexOf(singletag);
				}
				if (starttagafter != -1)
					tag = tag.Replace(singletag, " "); 
				else
					issingletag = false;
			}

			tag = tag + ">";

		}

		/// <summary>
		/// Returns either a string or a CHtmlTag; CreateTaggedString checks which type it got.
		/// </summary>
		private static object GetEntityString(string entity)
		{
			if(!entity.StartsWith("&")) return entity;
			if(!entity.EndsWith(";")) return entity;

			// Only the first "0x" is removed, so "&#0x41;" becomes "&#41;" and is then returned as
			// text by the '#' check.
			if(entity.IndexOf("0x") != -1)
				entity = entity.Remove(entity.IndexOf("0x"), 2);

			if(entity[1] == '#')
				return entity;

			// Keys are compared against the entity as written, so "&NBSP;" or "&AMP;" miss both
			// tables and reach FromEntity at the end. This table is checked before the XML one.
			for(int i = 0; i < m_entityTagTable.GetLength(0); i++)
			{
				if(m_entityTagTable.GetValue(i, 0).ToString().ToLower() == entity)
					return CHtmlTag.FromEntity(entity);
			}

			for(int i = 0; i < m_entityXMLTable.GetLength(0); i++)
			{
				if(m_entityXMLTable.GetValue(i, 0).ToString().ToLower() == entity)
					return m_entityXMLTable.GetValue(i, 1).ToString();
			}

			return CHtmlTag.FromEntity(entity);
		}
	}

	/// <summary>
	/// Each value is set explicitly, so the numbers stay fixed if members are reordered.
	/// </summary>
	public enum TagType
	{
		PlaceHolder	= 0,
		StartTag		= 1,
		EndTag			= 2,
		AccessKey		= 3,
		CharEscape		= 4
	}

	public enum TagClone
	{
		Cloneable		= 0,
		NotCloneable	= 1
	}
}
