/*
 * Static helpers that scan HTML text or raw page bytes with small character-by-character state
 * machines, each deciding from the leading content alone. CHtmlView calls SkipXHTMLInstructions to
 * find where markup starts before loading a page.
 */
using System;
using System.Text;

namespace DnHtmlParser
{
	public class Tools
	{
		#region Public Methods

		/// <summary>
		/// Looks only at the first non-whitespace character; a string shorter than four characters
		/// never matches, and all-whitespace gives false.
		/// </summary>
		public static bool IsComment(string str)
		{
			if(str == null)
				return false;

			int count = str.Length;
			for (int i = 0; i < count - 3; i++)
			{
				//skip whitespace
				if(!char.IsWhiteSpace(str[i]))
				{
					if(str[i] == '<' && str[i + 1] == '!' && str[i + 2] == '-' && str[i + 3] == '-')
						return true;
					return false;
				}
			}

			return false;
		}

		public static int SkipXHTMLInstructions(byte[] buffer)
		{
			// A zero byte in the first testLen bytes switches the scan to steps of two bytes;
			// ntOffset picks the even or odd byte of each pair from the parity of the first zero
			// found.
			int whitespaceTest = 1;
			int ntOffset = 0;
			int testLen = 100;

			//Look for a NULL character at the start
			if (buffer.Length < testLen)
				testLen = buffer.Length;
			// Kept even so the parity test covers whole byte pairs.
			if (testLen % 2 != 0)
				testLen--;

			int i = 0;
			for (i = 0; i < testLen; i++)
			{
				if (buffer[i] == 0)
				{
					whitespaceTest = 2;
					if (i % 2 == 0)
						break;
					else
					{
						ntOffset = 1;
						break;
					}
				}
			}
			int skipIndex = 0;
			int state = 1;
			// Stopping 100 bytes early keeps the lookahead (at most 19 bytes) in range; a buffer
			// of 100 bytes or fewer is not scanned and gives 0.
			for (i = 0; i < buffer.Length - 100; i += whitespaceTest)
			{
				if (state == 1)
				{
					if (buffer[i + ntOffset] == (byte) '<')
					{
						//check for the xml preamble (starts with <?xml )
						if (buffer[i + ntOffset + whitespaceTest] == (byte) '?'
							&& buffer[i + ntOffset + 2 * whitespaceTest] == (byte) 'x'
							&& buffer[i + ntOffset + 3 * whitespaceTest] == (byte) 'm'
							&& buffer[i + ntOffset + 4 * whitespaceTest] == (byte) 'l'
							&& Char.IsWhiteSpace((char) buffer[i + ntOffset + 5 * whitespaceTest]))
						{
							state = 2;
						}
						else
						{
							// Any other first tag means there is no declaration to skip, so 0 is
							// returned.
							return skipIndex;
						}
					}
				}
				if (state == 2)
				{
					if (buffer[i + ntOffset] == (byte) '>')
					{
						// For <?xml version="1.0"?> the '>' sits at 20, so skipIndex becomes 21.
						skipIndex = i + 1;
						state = 3;
					}
				}
				if (state == 3)
				{
					if (buffer[i + ntOffset] == (byte) '<')
					{
						//check for the xml declaration (starts with <!DOCTYPE )
						if (buffer[i + ntOffset + whitespaceTest] == (byte) '!'
							&& buffer[i + ntOffset + 2 * whitespaceTest] == (byte) 'D'
							&& buffer[i + ntOffset + 3 * whitespaceTest] == (byte) 'O'
							&& buffer[i + ntOffset + 4 * whitespaceTest] == (byte) 'C'
							&& buffer[i + ntOffset + 5 * whitespaceTest] == (byte) 'T'
							&& buffer[i + ntOffset + 6 * whitespaceTest] == (byte) 'Y'
							&& buffer[i + ntOffset + 7 * whitespaceTest] == (byte) 'P'
							&& buffer[i + ntOffset + 8 * whitespaceTest] == (byte) 'E'
							&& Char.IsWhiteSpace((char) buffer[i + ntOffset + 9 * whitespaceTest]))
						{
							state = 4;
						}
						else
						{
							// No DOCTYPE follows, so the page starts right after the XML
							// declaration.
							return skipIndex;
						}
					}
				}
				if (state == 4)
				{
					if (buffer[i + ntOffset] == (byte) '>')
					{
						skipIndex = i + 1;
						state = 5;
					}
				}
				if (state == 5)
				{
					if (buffer[i + ntOffset] == (byte) '<')
					{
						// After the DOCTYPE, the next '<' is where the page starts.
						return i;
					}
				}
			}
			return skipIndex;
		}

		/// <summary>
		/// Returns true when str holds only whitespace, &amp;nbsp; entities, end tags and start
		/// tags named in m_emptyelements, all compared case-insensitively; any other text, entity,
		/// tag or a '!' after '&lt;' gives false. An empty string gives true, and str must not be
		/// null. For example "&lt;a href='x'&gt; &amp;nbsp;&lt;/a&gt;" is true.
		/// </summary>
		public static bool IsEmptyString(string str)
		{
			StringBuilder tag = new StringBuilder(str.Length);

			const int STATE_LOOP = 1;
			const int STATE_TAGBEGIN = 2;
			const int STATE_TAGEND = 3;
			const int STATE_ENTITY = 4;
			int state = STATE_LOOP;
			int count = str.Length;
			for (int i = 0; i < count; i++)
			{
				if (state == STATE_LOOP)
				{
					//skip whitespace
					if (!char.IsWhiteSpace(str[i]))
					{
						if (str[i] == '<')
						{
							state = STATE_TAGBEGIN;
						}
						else if(str[i] == '&')
						{
							state = STATE_ENTITY;
						}
						else
							return false;
					}
				}
				else
				{
					if (state == STATE_TAGBEGIN)
					{
						if (str[i] == '/')
						{
							state = STATE_TAGEND;
							continue;
						}
						
						if (str[i] == '!')//make sure it's not an XHTML Preface, e.g. <!DOCTYPE>
						{
							return false;
						}
						
						// The tag name ends at '>' or whitespace and is compared lowercased.
						if (str[i] == '>' || char.IsWhiteSpace(str[i]))
						{
							bool found = false;
							foreach (string s in m_emptyelements)
							{
								if (s.Equals(tag.ToString().ToLower()))
								{
									found = true;
									break;
								}
							}
							if (!found)
								return false;
							
							// The rest of a known start tag, attributes included, is skipped up to
							// '>'.
							state = STATE_TAGEND;
						}
						else
						{
							tag.Append(str[i]);
							continue;
						}
					}

					// End tags of any name pass, since this state only waits for '>'.
					if (state == STATE_TAGEND)
					{
						if (str[i] == '>')
						{
							state = STATE_LOOP;
							tag.Length = 0;
						}
					}
					else if (state == STATE_ENTITY)
					{
						if (str[i] == ';')
						{
							if (!tag.ToString().ToLower().Equals("nbsp"))
								return false;
							
							state = STATE_LOOP;
							tag.Length = 0;
						}
						else
						{
							tag.Append(str[i]);
						}
					}
				}
			}

			return true;
		}

		#endregion

		#region Private Member Fields

		/// <summary>
		/// Only start tags with these names count as empty content.
		/// </summary>
		private readonly static string[] m_emptyelements = new string[]{"a","hr"};

		#endregion
	}
}
