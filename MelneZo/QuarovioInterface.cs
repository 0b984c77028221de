/*
 * Declares two add-in contracts. The export/import one hands out an IPAINetExportWriter for a
 * registry key and imports a file. The parser one parses a file for an enmParsingTypes action,
 * edits file options and resolves target paths through ref strings.
 */
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Security.AccessControl;
using System.Security.Principal;
using Microsoft.Win32;
using System.Runtime.InteropServices.ComTypes;

namespace MelneZo
{
    public interface IPAINetExportImport
    {
        IPAINetExportWriter GetExportWriter(RegistryKey datakey);
        int GetExpImpData(CExpImpData eximpdata);
        int Import(string filename, RegistryKey datakey, CPAIImport import);
    }

    public interface IPAINetParser
    {
        int GetCustomParserData(ref CPAICustomParserData parserData);
        long ParseFile(string filename, enmParsingTypes action, CPAICustomFile customFile);
        int EditCustomFileOptions(CPAIFileOptions[] fileOptions, int select);
        int GetTargetPathRule(int index, ref string name, ref string desc, ref string path);
        /// <summary>
        /// result is filled from a parameter string, the project and source paths, and a language
        /// id.
        /// </summary>
        int QueryTargetPath(string par, string projectpath, string srcpath, int langid, ref string result);
    }
}
