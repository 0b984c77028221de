/*
 * Parses a resource file for a host. ParseFile takes the language from the file name, then either
 * checks that the file can be handled or passes the action to UpdateGenerate. The fields hold the
 * host pointers, the opened assembly and the last error message, and CloseFile clears the opened
 * assembly after a check.
 */
using System;
using System.Reflection;
using System.Reflection.Emit;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Collections.Specialized;
using System.Security;
using System.Resources;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Xml.XPath;
using MelneZo;

unsafe internal partial class NetParser
{
    public NetParser()
    {
        Ass = null;
    }
    
    private void CloseFile()
    {
        if (Ass != null)
            Ass = null;
    }

    public int ParseFile()
    {
        int s = 0;
        ParseLang = (UInt32)Module1.GetLangID(new string((char*)FileName));
        // An action not listed here leaves s at 0, so it reports success without doing any work.
        switch (Action) {
            case (int)enmParsingTypes.CHECK_FILE:
                s = CheckValidSourceFile();
                break;
            case (int)enmParsingTypes.LIST_CONTENT:
            case (int)enmParsingTypes.SCAN_SOURCE:
            case (int)enmParsingTypes.GENERATE_TARGET:
            case (int)enmParsingTypes.SCAN_TARGET:
            case 98:
            case 99:
                s = UpdateGenerate(Action);
                break;
        }
        return s;
    }
    
    public int CheckValidSourceFile()
    {
        int s = OpenFile(null);
        // A recorded missing reference makes the result 0, even when the open or CheckFile failed.
        if ((s == 0) || (MissingAssembly != null)) {
            if (MissingAssembly != null)
                s = 0;
            else {
                s = CheckFile();
                if (MissingAssembly != null)
                    s = 0;
            }
        }
        CloseFile();
        return s;
    }

    /// <summary>
    /// OpenFile resets this message to null, and a failed open, check or update sets it again.
    /// </summary>
    public string GetError()
    {
        return Error;
    }
    
    unsafe private ushort* FileName;
    
    private int Action;
    private unsafe void* CallBackPtr;
    private unsafe void* DataPtr;
    private unsafe IPAICustomFile* CustomFile;
    private unsafe IPAIApplicationTools* AppTools;
    private string Error;
    private string MissingAssembly;
    private string FullMissingAssembly;
    private string TargetFileName;
    private StringCollection AssemblyPathes;
    private int TargetLanguage;
    private int LangRTL;
    private UInt32 ParseLang;
    private IResourceWriter IResWriter;
    private Assembly Ass;
    private AssemblyBuilder AssBuilder;
    private ModuleBuilder Module;
    public AppDomain appdomain2;
    public int IsResX;
}
