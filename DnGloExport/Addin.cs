/*
 * Registers a combined export and import add-in with the host and gives the host the glo extension
 * and language-collecting file mode. It creates a CExportWriter for each export, passing along the
 * application tools kept from Initialize, so Initialize must run before GetExportWriter. Import,
 * Setup, Exit, GetErrorText and AbortFunction return 0 without doing anything. The explicit
 * interface members at the end forward to the public methods, so both call paths share one body.
 */
using System;
using MelneZo;
using Microsoft.Win32;

namespace DnGloExport
{
    public class Addin : IPAINetAddInBase, IPAINetExportImport
    {
        /// <summary>
        /// Null until Initialize stores the host's tools; every writer from GetExportWriter
        /// receives this same reference and uses it for logging.
        /// </summary>
        CPAIApplicationTools m_apptools;

        #region IPAINetAddInBase Members

        /// <summary>
        /// The add-in has nothing to load.
        /// </summary>
        [DisregardFunction]
        public int LoadAddIn()
        {
            return 0;
        }

        public int Exit()
        {
            return 0;
        }

        public int Initialize(CPAIInit init, CPAIApplicationTools apptools, CPAIAddIn addin)
        {
            m_apptools = apptools;

            init.Name = Strings.AddInName;
            // The flags are combined with a bitwise OR, so the host sees the add-in as both an
            // exporter and an importer.
            init.Type = AddinType.PAITYPE_EXPORT | AddinType.PAITYPE_IMPORT;
            init.ReferFile = "DnGloExport.dll";
            init.InfoText = Strings.AddInInfoText;

            return 0;
        }

        public int Setup(RegistryKey datakey)
        {
            return 0;
        }

        #endregion

        #region IPAINetAddInBase Members

        public int GetErrorText(long err, ref string text)
        {
            return 0;
        }

        #endregion

        #region IPAINetExportImport Members

        public int GetExpImpData(CExpImpData eximpdata)
        {
            // The mode that collects the languages into one file, together with the glo extension,
            // is handed back to the host here.
            eximpdata.MultiFileMode = enmMultiFileMode.MFM_CAN_COLLECT_LANGUAGE;
            // The extension is given without a leading dot.
            eximpdata.Extension = "glo";
            return 0;
        }

        public IPAINetExportWriter GetExportWriter(RegistryKey datakey)
        {
            // Each call returns a fresh writer, so each export collects its strings in its own
            // container.
            return new CExportWriter(m_apptools);
        }

        [DisregardFunction]
        public int Import(string filename, RegistryKey datakey, CPAIImport import)
        {
            return 0;
        }

        #endregion

        #region IPAINetExportImport  Members

        [DisregardFunction]
        public int AbortFunction(int cookie)
        {
            return 0;
        }

        #endregion

        #region IPAINetAddInBase Members

        /// <summary>
        /// Forwarding keeps the interface entry points and the public methods on one
        /// implementation, so changes go in the public method only.
        /// </summary>
        int IPAINetAddInBase.Initialize(CPAIInit init, CPAIApplicationTools apptools, CPAIAddIn addin)
        {
            return Initialize(init, apptools, addin);
        }

        int IPAINetAddInBase.Setup(RegistryKey datakey)
        {
            return Setup(datakey);
        }

        int IPAINetAddInBase.Exit()
        {
            return Exit();
        }

        int IPAINetAddInBase.GetErrorText(long err, ref string text)
        {
            return GetErrorText(err, ref text);
        }

        int IPAINetAddInBase.AbortFunction(int cookie)
        {
            return AbortFunction(cookie);
        }

        #endregion

        #region IPAINetExportImport Members


        int IPAINetExportImport.GetExpImpData(CExpImpData eximpdata)
        {
            return this.GetExpImpData(eximpdata);
        }


        int IPAINetExportImport.Import(string filename, RegistryKey datakey, CPAIImport import)
        {
            return this.Import(filename, datakey, import);
        }

        #endregion
    }
}
