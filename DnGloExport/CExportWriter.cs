/*
 * Collects translated strings from the host's string lists and writes them as one glossary file.
 * The host calls Write once per list. The first call creates a container whose source language is
 * that list's Lang1, and later lists add target-language columns. Close then writes one row per
 * distinct source string in UTF-16, logs the row count and drops the container, so Close relies on
 * a preceding Write having created it.
 */
using System.Text;
using MelneZo;
using Microsoft.Win32;
using System.Globalization;

namespace DnGloExport
{
    /// <summary>
    /// MelneZo Exportclass
    /// </summary>
    class CExportWriter : IPAINetExportWriter
    {
        /// <summary>
        /// Strings to write into the file
        /// </summary>
        StringContainer m_Container;
        /// <summary>
        /// Used only for the log line in Close.
        /// </summary>
        private CPAIApplicationTools m_apptools = null;

        public CExportWriter(CPAIApplicationTools apptools)
        {
            m_apptools = apptools;
        }

        #region IPAINetExportWriter Members

        public int Close(string filename)
        {
            CultureInfo[] langs = m_Container.GetLanguages();
            // Encoding.Unicode sends GlossaryCreator down its Unicode path: it writes a preamble
            // and encodes every column the same way, without per-language code pages.
            GlossaryCreator file = new GlossaryCreator(filename, langs, Encoding.Unicode);
            int counter =0;
            // Each row holds the source text first, then one text per target language, in the
            // order GetLanguages returned.
            foreach (string[] data in m_Container)
            {
                file.WriteItem(data);
                counter++;
            }
            file.Close();
            // Clearing the container means the next Write starts a new one, with that list's Lang1
            // as the source language.
            m_Container = null;
            m_apptools.WriteLog("Exported " + counter.ToString() + " Items to " + filename, ATLogType.PAILOG_INFO);
            return 0;
        }

        public int Destroy()
        {
            return 0;
        }

        public int Open(string filename)
        {
            return 0;
        }

        public int Write(string filename, CPAIStringList stringlist, CPAIExportOptions expoptions)
        {
            CPAIListInfo list = stringlist.GetListInfo();
            if (m_Container == null)
            {
                // The source language is fixed by the first list, and Lang1 of later lists is not
                // checked against it.
                m_Container = new StringContainer(CultureInfo.GetCultureInfo(list.Lang1));
            }
            CultureInfo targetci = CultureInfo.GetCultureInfo(list.Lang2);
            int tokencount = stringlist.GetTokenCount();
            for (int i = 0; i < tokencount; i++)
            {
                CPAIToken token = stringlist.GetToken(i, false);
                string source = token.GetProperty(enmTokenProperties.TEXT, PropSelectionType.Source).ToString();
                string target = token.GetProperty(enmTokenProperties.TEXT, PropSelectionType.Target).ToString();
                // A token is skipped only when both texts are empty; one empty side is still
                // added.
                if (source.Length == 0 && target.Length == 0)
                {
                    continue;
                }
                // Repeated source texts share a row, and a later non-empty target replaces the
                // earlier one for that language.
                m_Container.AddString(source, target, targetci);
            }
            return 0;
        }

        #endregion

        #region IPAINetExportWriter Members


        int IPAINetExportWriter.Write(string filename, CPAIStringList stringlist, CPAIExportOptions expoptions)
        {
            return Write(filename, stringlist, expoptions);
        }

        int IPAINetExportWriter.Open(string filename)
        {
            return Open(filename);
        }

        int IPAINetExportWriter.Close(string filename)
        {
            return Close(filename);
        }

        int IPAINetExportWriter.Destroy()
        {
            return Destroy();
        }

        #endregion
    }
}
