/*
 * Rewrites characters that a target encoding cannot hold as HTML entities. It uses the name from
 * Tagging.m_entityHTMLTable when a row matches and a decimal reference otherwise.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace DnHtmlParser
{
    public class EntityConverter
    {
        private Encoding m_trn_enc;
        public EntityConverter(Encoding trnEncoding)
        {
            m_trn_enc = trnEncoding;
        }
        /// <summary>
        /// Round-trips each character, or surrogate pair, through the encoding, and a changed
        /// result means it cannot be represented. Replace swaps every occurrence, and i then skips
        /// past the inserted entity. A literal "?" is never converted.
        /// </summary>
        public void ConvertText(ref string srcText)
        {
            for (int i = 0; i < srcText.Length; i++)
            {
                // A character outside the BMP is a surrogate pair and is taken whole.
                string srcChar = char.IsSurrogatePair(srcText, i) ? srcText.Substring(i, 2) : srcText[i].ToString();
                string dstChar = m_trn_enc.GetString(m_trn_enc.GetBytes(srcChar));
                if (srcChar != "?" && dstChar != srcChar)
                {
                    string entity = "";
                    for (int j = 0; j < Tagging.m_entityHTMLTable.GetLength(0); j++)
                    {
                        if (Tagging.m_entityHTMLTable[j, 1] == srcChar)
                        {
                            entity = Tagging.m_entityHTMLTable[j, 0];
                            break;
                        }
                    }
                    if (entity == "") //not found
                    {
                        char[] arr = srcChar.ToCharArray();
                        // Both branches yield an int, so a BMP character is written as its number.
                        // For example, U+00E9 with no table row becomes "&#233;".
                        entity = "&#" + (arr.Length == 2 ? char.ConvertToUtf32(srcChar, 0) : arr[0]) + ";";
                    }
                    srcText = srcText.Replace(srcChar, entity);
                    i += (entity.Length - 1);
                }
                // A pair that the target encoding holds is passed over whole.
                else if (srcChar.Length == 2)
                    i++;
            }
        }
    }    
}
