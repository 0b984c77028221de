using System.Text;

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
        /// Every character the target encoding cannot round-trip is replaced by its named entity
        /// from the table, or else by a decimal one. U+4E2D without a table entry becomes
        /// "&amp;#20013;". A literal '?' is never replaced.
        /// </summary>
        public void ConvertText(ref string srcText)
        {
            for (int i = 0; i < srcText.Length; i++)
            {
                // A character outside the BMP is a surrogate pair and is taken whole.
                string unicodeStr = char.IsSurrogatePair(srcText, i) ? srcText.Substring(i, 2) : srcText[i].ToString();
                string transformedStr = m_trn_enc.GetString(m_trn_enc.GetBytes(unicodeStr));

                if (unicodeStr != "?" && transformedStr != unicodeStr)
                {
                    //找出它的HTML实体，并赋值给htmlEntity，如果不存在，则返回一个Unicode实体
                    string htmlEntity = "";
                    for (int x = 0; x < Tagging.m_entityHTMLTable.GetLength(0); x++)
                    {
                        if (Tagging.m_entityHTMLTable[x, 1] == unicodeStr)
                        {
                            htmlEntity = Tagging.m_entityHTMLTable[x, 0];
                            break;
                        }
                    }
                    //没有找到合适的实体
                    if (htmlEntity == "")
                    {
                        htmlEntity = "&#" + (unicodeStr.Length == 2 ? char.ConvertToUtf32(unicodeStr, 0) : unicodeStr[0]) + ";";
                    }
                    // Replace changes all later occurrences too, and i then skips the inserted
                    // entity.
                    srcText = srcText.Replace(unicodeStr, htmlEntity);
                    i += htmlEntity.Length - 1;
                }
                // A pair that the target encoding holds is passed over whole.
                else if (unicodeStr.Length == 2)
                    i++;
            }
        }
    }
}
