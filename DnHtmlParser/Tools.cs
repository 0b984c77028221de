/*
 * Static helpers that inspect raw HTML. One helper tests whether text opens with a comment after
 * leading whitespace. One finds the byte offset where markup begins after a leading XML
 * declaration and DOCTYPE, guessing one or two bytes per character from zero bytes near the start.
 * One decides whether a fragment holds only whitespace, nbsp entities, end tags and tags from the
 * m_emptyelements list, which is the only state the helpers share.
 */
using System;
using System.Text;

namespace DnHtmlParser
{
	public class Tools
	{
		public Tools(){}

		/// <summary>
		/// Start-tag names IsEmptyString accepts; each tag name is lowercased before it is compared
		/// with this list.
		/// </summary>
		private static string[] m_emptyelements = new string[]
		{
			"a", "hr"
		};

		public static bool IsComment(string str)
		{
			if(str == null)
				return false;

			int len = str.Length;

			// Stopping at len-3 keeps str[i+3] in range, so any string shorter than 4 characters
			// returns false.
			for (int i = 0; i < len-3; i++)
			{
				if (!Char.IsWhiteSpace(str[i]))
				{
					if (str[i]=='<' && str[i+1]=='!' && str[i+2]=='-' && str[i+3]=='-')
					{
						return true;
					}
					else
					{
						return false;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Returns the number of bytes to skip because they correspond to an XML or DOCTYPE header.
		/// byteLength: either 1 or 2.
		/// </summary>
		public static int SkipXHTMLInstructions(byte[] buffer)
		{
			int byteLength = 1; 

			int byteLengthCheckOffset = 0;

			// Try to detect UNICODE by taking the first 100 chars (if under 100 bytes)
			// and take every other char to see if it equals 0
			int checkzofs = 100;

			if (buffer.Length<checkzofs)
				checkzofs = buffer.Length;

			// Rounds the scanned length down to an even count, so a 7-byte buffer scans 6 bytes.
			if (checkzofs%2 != 0)
				checkzofs--;
				
			int di;
			for (di=0; di<checkzofs; di++)
			{
				// The index of the first zero byte sets the stride: an even index gives offset 0
				// and an odd one gives offset 1, and each character is then read as
				// buffer[i+offset].
				if (buffer[di]==0)
				{
					byteLength = 2;
					if (di%2 == 0)
					{
						break;
					}
					else
					{
						byteLengthCheckOffset = 1;
						break;
					}
				}
			}

			// zofs holds the result. Mode 1 looks for '<?xml', mode 2 waits for its '>', mode 3
			// looks for '<!DOCTYPE', mode 4 waits for its '>', and mode 5 waits for the next '<'.
			int zofs = 0; //real start, skip XML header, line breaks etc.
			int mode = 1;
			int i=0;
			// Stopping 100 bytes short keeps the lookahead of up to 9*byteLength+1 bytes in
			// bounds, so a buffer of 100 bytes or less returns 0.
			for (i=0; i<buffer.Length-100; i+=byteLength)
			{
				if (mode == 1 && buffer[i+byteLengthCheckOffset]=='<')
				{
					if (buffer[i+byteLengthCheckOffset+byteLength]=='?' && 
						buffer[i+byteLengthCheckOffset+2*byteLength]=='x' && 
						buffer[i+byteLengthCheckOffset+3*byteLength]=='m' && 
						buffer[i+byteLengthCheckOffset+4*byteLength]=='l' && 
						Char.IsWhiteSpace((char)(buffer[i+byteLengthCheckOffset+5*byteLength])))
					{
						mode = 2;
					}
					else
					{
						// Any first '<' that does not open an XML declaration ends the scan, so a
						// buffer starting with <!DOCTYPE and no declaration returns 0.
						return zofs;
					}
				}

				if (mode == 2)
				{
					if (buffer[i+byteLengthCheckOffset]=='>')
					{
						zofs = i+1;
						mode = 3;
					}
				}

				if (mode == 3 && buffer[i+byteLengthCheckOffset]=='<')
				{
					if (buffer[i+byteLengthCheckOffset+byteLength]=='!' &&
						buffer[i+byteLengthCheckOffset+2*byteLength]=='D' &&
						buffer[i+byteLengthCheckOffset+3*byteLength]=='O' &&
						buffer[i+byteLengthCheckOffset+4*byteLength]=='C' &&
						buffer[i+byteLengthCheckOffset+5*byteLength]=='T' &&
						buffer[i+byteLengthCheckOffset+6*byteLength]=='Y' &&
						buffer[i+byteLengthCheckOffset+7*byteLength]=='P' &&
						buffer[i+byteLengthCheckOffset+8*byteLength]=='E' &&
						Char.IsWhiteSpace((char)(buffer[i+byteLengthCheckOffset+9*byteLength])))	
					{
						mode = 4;
					}
					else
					{
						return zofs;
					}
				}

				if (mode == 4)
				{
					if(buffer[i+byteLengthCheckOffset]=='>')
					{
						zofs = i+1;
						mode = 5;
					}
				}

				if (mode == 5 && buffer[i+byteLengthCheckOffset]=='<')
				{
					return i;
				}
			}

			return zofs;
		}

		public static bool IsEmptyString(string str)
		{
			int len = str.Length;
			StringBuilder name = new StringBuilder(len);
			int state = 1;
			for (int i=0; i < len; i++)
			{
				// State 1 skips whitespace, state 2 reads a tag name, state 3 skips to '>', and
				// state 4 reads an entity name. Any other visible character means the text is not
				// empty.
				if(state == 1) //Between Tags
				{
					if (!Char.IsWhiteSpace(str[i]))
					{
						name.Length = 0;
						if(str[i] == '<')
							state = 2;
						else if(str[i] == '&')
							state = 4; //Added to eliminate  's
						else 
							return false;
					}
				}
				else if (state == 2) //TagName
				{
					// A '/' anywhere in the name skips to '>' without the list check, so "</div>"
					// is accepted.
					if (str[i] == '/')
						state = 3;
					else if (str[i] == '!')
						return false;
					else if (str[i]  == '>' || Char.IsWhiteSpace(str[i]))
					{
						bool found = false;
						for (int y = 0; y < m_emptyelements.Length; y++)
						{
							if (m_emptyelements[y].Equals(name.ToString().ToLower()))
							{
								found = true;
								break;
							}
						}
						if (!found)
							return false;
						// Whitespace after an accepted name skips the attributes, so "<a href=x>"
						// passes.
						state = str[i] == '>' ? 1 : 3;
					}
					else 
						name.Append(str[i]);
				}
				else if (state == 3) //Search for closing tag
				{
					if (str[i] == '>')
						state = 1;
				}
				else if (state == 4) //String after &
				{
					if (str[i] == ';')
					{
						// Only "nbsp" in any case passes: "&nbsp;" continues, while "&amp;"
						// returns false.
						if(!name.ToString().ToLower().Equals("nbsp"))
							return false;
						state = 1;
						continue;
					}
					name.Append(str[i]);
				}
			}
			// Ending in any state counts as empty, so "", "  " and an unterminated "<a" all return
			// true.
			return true;
		}
	}
}
