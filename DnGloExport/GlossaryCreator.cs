/*
 * Writes a tab-separated glossary text file. The constructor creates the file and writes a header
 * line with each language as "primary sub" ids, separated by tabs. WriteItem then writes one line
 * per row, with fields separated by tabs and ended by CRLF, and Close flushes and closes the
 * stream. For the four Unicode encodings checked, all text uses the target encoding after its
 * preamble. Otherwise each column is encoded with the ANSI code page of its language.
 */
using System.Text;
using System.IO;
using System.Globalization;

namespace DnGloExport
{
    public class GlossaryCreator
    {
        FileStream stream;
        Encoding[] encoders;
        /// <summary>
        /// Chooses between one encoding for every field and the per-column encoders array.
        /// </summary>
        bool isUnicode;
        Encoding targetFileEncoding;

        /// <summary>
        /// Encoded once in the target encoding; on the non-Unicode path the separators still use
        /// this encoding while the fields use the column encoders.
        /// </summary>
        byte[] tab;
        byte[] rn;

        public GlossaryCreator(string filename, CultureInfo[] languages,Encoding targetEncoding)
        {
            // FileMode.Create truncates an existing file, and FileShare.None keeps other openers
            // out until Close.
            stream = new FileStream(filename, FileMode.Create, FileAccess.ReadWrite, FileShare.None);
            targetFileEncoding = targetEncoding;
            if (targetEncoding is UnicodeEncoding || targetEncoding is UTF32Encoding || targetEncoding is UTF7Encoding
                || targetEncoding is UTF8Encoding)
            {
                isUnicode = true;
                // For Encoding.Unicode the preamble is the UTF-16 little-endian byte order mark FF
                // FE; an empty preamble writes nothing.
                byte[] preamble = targetEncoding.GetPreamble();
                if (preamble != null)
                {
                    stream.Write(preamble, 0, preamble.Length);
                }
            }
            else
            {
                // The encoders are built only here, so on this path a row passed to WriteItem must
                // not be longer than the languages array.
                InitializeEncoders(languages);
            }
            string firstline = null;
            int langcount;
            int lcid;
            for (langcount = 0; langcount < languages.Length; langcount++)
            {
                // Example: LCID 0x0409 gives "9 1" and 0x0407 gives "7 1", so the header for both
                // is "9 1\t7 1\r\n".
                lcid = languages[langcount].LCID;
                firstline += GetPrimaryId(lcid);
                firstline += ' ';
                firstline += GetSubId(lcid);
                if (langcount + 1 < languages.Length)
                {
                    firstline += '\t';
                }
            }
            firstline +="\r\n";
            // The header is encoded with the target encoding even when the fields later use
            // per-language code pages.
            byte[] data = targetEncoding.GetBytes(firstline);
            stream.Write(data, 0, data.Length);

            tab = targetFileEncoding.GetBytes("\t");
            rn = targetFileEncoding.GetBytes("\r\n");
        }

        public void WriteItem(string[] data)
        {
            byte[] tmp;
            Encoding targetEncoding = targetFileEncoding;
            for (int i = 0; i < data.Length; i++)
            {
                if (!isUnicode)
                {
                    targetEncoding = encoders[i];
                }
                // A null field becomes empty but still gets its separator, which keeps later
                // columns aligned; the caller's array is changed in place.
                if (data[i] == null)
                {
                    data[i] = string.Empty;
                }
                else
                {
                    // Escaping line breaks and tabs keeps a field from splitting the row or the
                    // line.
                    ClearString(ref data[i]); 
                }
                tmp = targetEncoding.GetBytes(data[i]);
                stream.Write(tmp, 0, tmp.Length);
                // A tab follows every field except the last, which gets CRLF, so an empty array
                // writes nothing at all.
                if (i < data.Length -1 )
                {
                    stream.Write(tab, 0, tab.Length);
                }
                else
                {
                    stream.Write(rn, 0, rn.Length);
                }
            }
        }

        public void Close()
        {
            stream.Flush();
            // No other member closes the stream, so skipping Close leaves the file open and
            // possibly unflushed.
            stream.Close();
        }

        private void InitializeEncoders(CultureInfo[] languages)
        {
            encoders = new Encoding[languages.Length];
            for (int i = 0; i < languages.Length; i++)
            {
                // Characters that the code page cannot represent are replaced by that encoding's
                // fallback.
                encoders[i] = Encoding.GetEncoding(languages[i].TextInfo.ANSICodePage);
            }
        }

        /// <summary>
        /// Replace all EOL, Tab characters with stuff that the stringlib can live with
        /// </summary>
        /// <param name="str"></param>
        private void ClearString (ref string str)
        {
            // Each real CR, LF or tab becomes a backslash followed by r, n or t, so "a", CR, LF,
            // "b" turns into a six-character string.
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < str.Length; i++)
            {
                if (str[i] == '\r')
                {
                    sb.Append(@"\r");
                }
                else if (str[i] == '\n')
                {
                    sb.Append(@"\n");
                }
                else if (str[i] == '\t')
                {
                    sb.Append(@"\t");
                }
                else
                    sb.Append(str[i]);
            }
            str = sb.ToString();
        }

        #region helper functions
        static int GetPrimaryId(int lcid)
        {
            // The low 10 bits of an LCID hold the primary language id.
            return lcid & 0x000003ff;
        }

        static int GetSubId(int lcid)
        {
            // Shifting out the 10 primary bits leaves the sublanguage id, together with any higher
            // bits of the LCID.
            return (lcid >> 10);
        }
        #endregion
    }
}
