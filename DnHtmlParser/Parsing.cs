using System;
using System.Globalization;
using System.Text;
using Pass.HtmlEditor;
using MelneZo;

namespace DnHtmlParser
{
	/// <summary>
	/// Helper class concerned with parsing operations.
	/// </summary>
	public class Parsing
	{
		/// <summary>
		/// Cleanup/unchanged whitespace operation.
		/// </summary>
		/// <param name="str">The string to transform.</param>
		public static void ClearWhitespace(ref string str)
		{
			// State 0 copies characters; state 1 skips a run that began at CR or LF. Spaces and
			// tabs outside such a run are kept.
			int state = 0;					// Keep track of parsing mode.
			char last_non_whitespace = ' ';
			StringBuilder returnvalue = new StringBuilder(str.Length);

			for (int i = 0; i < str.Length; i++)
			{
				// Copying characters as-is?
				if (state == 0)
				{
					// Enter a line break sequence in case of return or newline.
					if (str[i] == '\r' || str[i] == '\n')
						state = 1;
					else
					{
						// Store last copied character for possible insertion when exiting the whitespace sequence.
						last_non_whitespace = str[i];
						returnvalue.Append(last_non_whitespace);
						continue;
					}
				}
				if (state == 1)
				{
					// Only these four characters extend the run; any other character, other
					// Unicode whitespace included, ends it. "a\r\n  b" becomes "a b", and so does
					// "a \r\nb" because no second space is added.
					if (str[i] != ' ' && str[i] != '\r' && str[i] != '\n' && str[i] != '\t')
					{
						// Dont insert a space if it the last element was whitespace.
						if (!Char.IsWhiteSpace(last_non_whitespace))
							returnvalue.Append(' ');

						last_non_whitespace = str[i];
						returnvalue.Append(str[i]);
						state = 0;
					}
				}
			}
			// A run at the very end is dropped with no space added.
			str = returnvalue.ToString();
		}

		/// <summary>
		/// Convert HTML and XML entities to their natural ANSI character equivalent.
		/// </summary>
		/// <param name="str">The string to transform.</param>
		public static void EntitiesToString(ref string str)
		{
			// Optimize a bit.
			if (str.Contains("&") == false)
				return;

			// State 1 collects from '&' through ';'; state 2 resolves the collected text. A second
			// '&' before ';' does not restart collection.
			int state = 0;					// Keep track of parsing mode.
			string entity;
			bool isNumeric;
			int convertedValue = 0;
			int numBase;
			int stringBase;
			int stringStart;
			string searchValue;
			int j, n;
			StringBuilder returnvalue = new StringBuilder(str.Length);
			StringBuilder buffer = new StringBuilder();
			
			for (int i = 0, max = str.Length; i < max; i++)
			{
				String currChar = str[i].ToString();
				
				if (state == 0)
				{
					if (currChar == "&") state = 1;
					else
					{
						returnvalue.Append(currChar);
						continue;
					}
				}
				if (state == 1)
				{
					if (currChar == ";") state = 2;
					buffer.Append(currChar);
				}
				if (state == 2)
				{
					entity = buffer.ToString();
					buffer = new StringBuilder();
					string converted = "";
					isNumeric = entity[1] == '#';
					convertedValue = 0;

					if (isNumeric)
					{
						numBase = 10;
						stringStart = 2;

						if (entity[2] == 'x' || entity[2] == 'X')
						{
							numBase = 16;
							stringStart = 3;
						}

						// "&#x41;": start 3, length 6-4 = 2, so "41" in base 16 gives 65. A
						// reference without valid digits, such as "&#;", or beyond U+10FFFF is kept
						// verbatim.
						if (!int.TryParse(entity.Substring(stringStart, entity.Length - (stringStart + 1)),
							numBase == 16 ? NumberStyles.AllowHexSpecifier : NumberStyles.None, CultureInfo.InvariantCulture, out convertedValue)
							|| convertedValue > 0x10FFFF)
						{
							returnvalue.Append(entity);
							state = 0;
							continue;
						}
						converted += convertedValue > 0xFFFF ? char.ConvertFromUtf32(convertedValue) : ((char)convertedValue).ToString();

						// Numeric results that are XML specials go back to their named entity,
						// e.g. "&#60;" becomes "&lt;", so they stay escaped.
						for (j = 0, n = Tagging.m_entityXMLTable.GetLength(0); j < n; j++)
						{
							if (Tagging.m_entityXMLTable[j, 1] == converted)
							{
								converted = Tagging.m_entityXMLTable[j, 0];
								break;
							}
						}
					}
					if (!isNumeric)
					{
						for (j = 0, n = Tagging.m_entityHTMLTable.GetLength(0); j < n; j++)
						{
							if (Tagging.m_entityHTMLTable[j, 0] == entity)
							{
								converted = Tagging.m_entityHTMLTable[j, 1];
								break;
							}
						}
					}
					// The tag table runs last and overrides earlier results. It matches by name
					// for named entities and by decimal code for numeric ones, so "&nbsp;" and
					// "&#160;" both stay "&nbsp;".
					searchValue = isNumeric ? convertedValue.ToString() : entity;
					stringBase = isNumeric ? 1 : 0;

					for (j = 0, n = Tagging.m_entityTagTable.GetLength(0); j < n; j++)
					{
						if (Tagging.m_entityTagTable.GetValue(j, stringBase).ToString() == searchValue)
						{
							converted = Tagging.m_entityTagTable[j, 0];
							break;
						}
					}
					// Unknown named entities are kept verbatim.
					if (converted == "")
						converted = entity;

					returnvalue.Append(converted);
					state = 0;
				}
			}
			// Text after an '&' that never meets a ';' is appended unchanged.
			if (state == 1)
				returnvalue.Append(buffer.ToString());
			
			str = returnvalue.ToString();
		}
	} // class Parsing
} // namespace DnHtmlParser
