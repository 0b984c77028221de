/*
 * Static text helpers applied to segment text before it becomes a token, each rewriting the string
 * passed by ref. ClearWhitespace folds line breaks and the indentation after them into single
 * spaces. EntitiesToString decodes character references using Tagging's tables.
 */
using System;
using System.Globalization;
using System.Resources;
using System.Text;

namespace DnHtmlParser
{
	public class Parsing
	{
		/// <summary>
		/// State 0 copies characters until CR or LF. State 1 drops spaces, tabs, CR and LF until
		/// another character appears, then adds one space before it unless the last copied
		/// character was whitespace. So "a\r\n  b" gives "a b" and "a \n b" gives "a b". prev
		/// starts as a space, so a leading break adds nothing, and a trailing break with its
		/// indentation disappears.
		/// </summary>
		public static void ClearWhitespace(ref string str)
		{
			int state = 0;
			char prev = ' ';
			StringBuilder sb = new StringBuilder(str.Length);
			for(int i = 0; i < str.Length; i++)
			{
				if(state == 0)
				{
					if(str[i] == '\r' || str[i] == '\n')
						state = 1;
					else
					{
						prev = str[i];
						sb.Append(prev);
						continue;
					}
				}
				if(state == 1)
				{
					if(str[i] != ' ' && str[i] != '\r' && str[i] != '\n' && str[i] != '\t')
					{
						if(!char.IsWhiteSpace(prev))
							sb.Append(' ');
						prev = str[i];
						sb.Append(prev);
						state = 0;
					}
				}
			}
			str = sb.ToString();
		}
        /// <summary>
        /// Everything from an '&amp;' up to the next ';' is treated as one reference, so in "a
        /// &amp; b;" the part "&amp; b;" is one, and it stays as written when no table matches.
        /// </summary>
        public static void EntitiesToString(ref string str)
        {
            if (!str.Contains("&"))
                return;
            int state = 0;
            StringBuilder sb = new StringBuilder(str.Length);
            StringBuilder entity = new StringBuilder();
            for (int i = 0; i < str.Length; i++)
            {
                string c = str[i].ToString();
                if (state == 0)
                {
                    if (c == "&")
                        state = 1;
                    else
                    {
                        sb.Append(c);
                        continue;
                    }
                }
                if (state == 1)
                {
                    if (c == ";")
                        state = 2;
                    // The collected entity includes both the leading '&' and the closing ';', so
                    // "&#65;" is held whole and the numeric digits start at index 2.
                    entity.Append(c);
                }
                if (state == 2)
                {
                    string Value = entity.ToString();
                    entity = new StringBuilder();
                    string ReplaceString = "";
                    // A numeric reference is turned into its character, and if
                    // Tagging.m_entityXMLTable lists that character in column 1, the column 0 text
                    // from that row replaces it. A named reference is looked up by its full text
                    // in column 0 of Tagging.m_entityHTMLTable.
                    bool isNum = (Value[1] == '#');
                    int int32 = 0;
                    if (isNum)
                    {
                        int fromBase = 10;
                        int startidx = 2;
                        if (Value[2] == 'x' || Value[2] == 'X')
                        {
                            fromBase = 16;
                            startidx = 3;
                        }
                        // The length subtracts the prefix and the trailing ';'. For "&#x41;",
                        // startidx is 3 and the length is 6 - 4 = 2, so "41" is read in base 16,
                        // which gives 65.
                        // A reference without valid digits or beyond U+10FFFF is kept as written.
                        if (!int.TryParse(Value.Substring(startidx, Value.Length - (startidx + 1)),
                            fromBase == 16 ? NumberStyles.AllowHexSpecifier : NumberStyles.None, CultureInfo.InvariantCulture, out int32)
                            || int32 > 0x10FFFF)
                        {
                            sb.Append(Value);
                            state = 0;
                            continue;
                        }
                        // Values above 0xFFFF need a surrogate pair, so they go through
                        // ConvertFromUtf32 rather than a single char cast.
                        ReplaceString += int32 > 0xFFFF ? char.ConvertFromUtf32(int32) : ((char)int32).ToString();
                        for (int j = 0; j < Tagging.m_entityXMLTable.GetLength(0); j++)
                        {
                            if (Tagging.m_entityXMLTable[j, 1] == ReplaceString)
                            {
                                ReplaceString = Tagging.m_entityXMLTable[j, 0].ToString();
                                break;
                            }
                        }
                    }
                    if (!isNum) //named entity
                    {
                        for (int j = 0; j < Tagging.m_entityHTMLTable.GetLength(0); j++)
                        {
                            if (Tagging.m_entityHTMLTable[j, 0] == Value)
                            {
                                ReplaceString = Tagging.m_entityHTMLTable[j, 1];
                                break;
                            }
                        }
                    }
                    // m_entityTagTable is checked last and wins over the earlier lookups. A
                    // numeric reference matches column 1 by its decimal value, so "&#x41;" is
                    // compared as "65", while a named reference matches column 0 by its full text.
                    string compare = isNum ? int32.ToString() : Value;
                    int col = isNum ? 1 : 0;
                    for (int j = 0; j < Tagging.m_entityTagTable.GetLength(0); j++)
                    {
                        if (Tagging.m_entityTagTable.GetValue(j, col).ToString() == compare)
                        {
                            ReplaceString = Tagging.m_entityTagTable[j, 0];
                            break;
                        }
                    }
                    if (ReplaceString == "") //not Found
                        ReplaceString = Value;    //keep original
                    sb.Append(ReplaceString);
                    state = 0;
                }
            }
            // An '&' with no closing ';' before the end is appended exactly as it was collected.
            if (state == 1)
                sb.Append(entity.ToString());
            str = sb.ToString();
        }

	}
}
