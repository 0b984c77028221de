using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.CodeDom;

using System.Runtime.Serialization.Formatters.Binary;
using System.Resources;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using ELNEMEX.DotNetSupport.ResourceStreams;
using MelneZo;


unsafe internal partial class NetParser
{
    /// <summary>
    /// Returned for a file that is no .NET assembly, .resx or .resources file, or that holds no
    /// resources.
    /// </summary>
    private const int ERR_NOT_HANDLED = unchecked((int)0x800400AC);

    public NetParser(ushort* fileName, int action, IPAICustomFile* customFile, IPAIApplicationTools* appTools) : this()
    {
        FileName = fileName;
        Action = action;
        CustomFile = customFile;
        AppTools = appTools;
    }

    private CPAICustomFile GetCustomFile()
    {
        CPAICustomFile customFile = new CPAICustomFile();
        customFile.Attach(new IntPtr(CustomFile));
        return customFile;
    }

    private void Log(string text)
    {
        CPAIApplicationTools appTools = new CPAIApplicationTools();
        appTools.Attach(new IntPtr(AppTools));
        if (appTools.Attached)
            appTools.WriteLog(text, ATLogType.PAILOG_ERROR);
    }

    /// <summary>
    /// Opens an assembly, a .resx or a .resources file (the source file when path is null). A
    /// referenced assembly that can't be found is recorded in MissingAssembly and
    /// FullMissingAssembly and logged; it does not make the open fail. On failure Error holds
    /// the reason and the result is an error code.
    /// </summary>
    private int OpenFile(string path)
    {
        path = path ?? new string((char*)FileName);
        Error = null;
        MissingAssembly = null;
        FullMissingAssembly = null;
        try
        {
            switch (Path.GetExtension(path).ToLowerInvariant())
            {
                case ".resx":
                    IsResX = 1;
                    new ResourceStreamCFX(path, null).Close();
                    return 0;
                case ".resources":
                    IsResX = 0;
                    using (FileStream stream = File.OpenRead(path))
                        new ResourceStream(stream, null, true);
                    return 0;
                case ".dll":
                case ".exe":
                    IsResX = 0;
                    Ass = Assembly.LoadFrom(path);
                    AssemblyPathes = new StringCollection();
                    AssemblyPathes.Add(Path.GetDirectoryName(Path.GetFullPath(path)));
                    foreach (AssemblyName reference in Ass.GetReferencedAssemblies())
                    {
                        if (!FindAssembly(reference))
                        {
                            MissingAssembly = reference.Name;
                            FullMissingAssembly = reference.FullName;
                            Log("The referenced assembly " + FullMissingAssembly + " could not be found.");
                        }
                    }
                    return 0;
            }
            throw new ParseException(unchecked((uint)ERR_NOT_HANDLED));
        }
        catch (Exception e)
        {
            Error = e.Message;
            return e is ParseException ? e.HResult : ERR_NOT_HANDLED;
        }
    }

    /// <summary>
    /// A referenced assembly is found beside the parsed one or where the framework loads from.
    /// </summary>
    private bool FindAssembly(AssemblyName reference)
    {
        foreach (string folder in AssemblyPathes)
            if (File.Exists(Path.Combine(folder, reference.Name + ".dll")) || File.Exists(Path.Combine(folder, reference.Name + ".exe")))
                return true;
        try
        {
            Assembly.Load(reference);
            return true;
        }
        catch (IOException)
        {
            return false;
        }
    }

    /// <summary>
    /// An opened assembly must hold .resources; an opened .resx or .resources file has been
    /// read already.
    /// </summary>
    private int CheckFile()
    {
        if (Ass != null && Sources(null).Count == 0)
        {
            Error = "The assembly holds no resources.";
            return ERR_NOT_HANDLED;
        }
        return 0;
    }

    /// <summary>
    /// The resource files of the opened file, or of path: the .resources of an assembly, or the
    /// file itself.
    /// </summary>
    private List<string> Sources(string path)
    {
        List<string> sources = new List<string>();
        if (Ass != null)
        {
            foreach (string name in Ass.GetManifestResourceNames())
                if (name.EndsWith(".resources"))
                    sources.Add(name);
        }
        else
            sources.Add(path);
        return sources;
    }

    private Stream OpenSource(string source)
    {
        return Ass != null ? Ass.GetManifestResourceStream(source) : File.OpenRead(source);
    }

    /// <summary>
    /// Runs LIST_CONTENT (1), SCAN_SOURCE (2), GENERATE_TARGET (3) or SCAN_TARGET (4): one host
    /// resource for each resource file, and but for LIST_CONTENT one token for each string, its
    /// key in EXTID. GENERATE_TARGET writes the target file: for an assembly a satellite assembly
    /// of the target culture, else a file of the same kind, with the token texts that the host
    /// handed back, and every other entry carried over.
    /// </summary>
    private int UpdateGenerate(int action)
    {
        CPAICustomFile customFile = GetCustomFile();
        TargetFileName = customFile.GetProperty(enmCFProperties.TARGETFILE) as string;
        object language = customFile.GetProperty(enmCFProperties.TARGETLANGUAGE);
        TargetLanguage = language is int ? (int)language : 0;
        string path = action == (int)enmParsingTypes.SCAN_TARGET ? TargetFileName : new string((char*)FileName);
        int s = OpenFile(path);
        if (s != 0)
            return s;
        try
        {
            if (action == (int)enmParsingTypes.GENERATE_TARGET && Ass != null)
                BeginSatellite();
            foreach (string source in Sources(path))
            {
                int lang = action == (int)enmParsingTypes.SCAN_TARGET ? TargetLanguage : (int)ParseLang;
                CPAIResource resource = customFile.HandleResource(Module1.GetResType(source), Module1.GetResName(source), lang, 0);
                if (action == (int)enmParsingTypes.LIST_CONTENT)
                    continue;
                Stream target = null;
                BaseResourceStream stream;
                if (action == (int)enmParsingTypes.GENERATE_TARGET)
                    target = Ass != null ? new MemoryStream() : (Stream)File.Create(TargetFileName);
                if (IsResX == 1)
                {
                    if (target != null)
                        target.Close();
                    stream = new ResourceStreamCFX(source, target != null ? TargetFileName : null);
                }
                else
                {
                    using (Stream input = OpenSource(source))
                        stream = new ResourceStream(input, target, true);
                }
                HandleEntries(stream, resource, target != null);
                if (target != null)
                {
                    stream.CopyUnknownBlobData();
                    stream.Close();
                    if (Ass != null)
                        Module.DefineManifestResource(Module1.GetResName(source) + "." + CultureInfo.GetCultureInfo(TargetLanguage).Name + ".resources",
                            new MemoryStream(((MemoryStream)target).ToArray()), ResourceAttributes.Public);
                }
            }
            if (AssBuilder != null)
                AssBuilder.Save(Path.GetFileName(TargetFileName));
        }
        catch (Exception e)
        {
            Error = e.Message;
            Log(e.Message);
            return ERR_NOT_HANDLED;
        }
        finally
        {
            AssBuilder = null;
            Module = null;
            CloseFile();
        }
        return 0;
    }

    /// <summary>
    /// Hands each string to the host as a token, in key order; when writing, each string is
    /// written with the text the token holds after HandleToken, and every other entry as it
    /// was.
    /// </summary>
    private void HandleEntries(BaseResourceStream stream, CPAIResource resource, bool write)
    {
        SortedList entries = new SortedList();
        IDictionaryEnumerator en = stream.GetResourceEnumerator();
        while (en.MoveNext())
            entries[en.Key] = en.Value;
        int index = 0;
        foreach (DictionaryEntry entry in entries)
        {
            object value = ((Resource)entry.Value).Value;
            if (value is string)
            {
                CPAIToken token = resource.GetToken(index++, true);
                token.SetProperty(enmTokenProperties.TEXT, (string)value);
                token.SetProperty(enmTokenProperties.EXTID, (string)entry.Key);
                resource.HandleToken();
                if (write)
                    stream.AddResource(entry.Key, token.GetProperty(enmTokenProperties.TEXT) as string);
            }
            else if (write && value != null)
                stream.AddResource(entry.Key, value);
        }
    }

    /// <summary>
    /// Begins the satellite assembly of the target culture: the parsed assembly's name with
    /// ".resources", its version, saved as the target file.
    /// </summary>
    private void BeginSatellite()
    {
        AssemblyName name = new AssemblyName(Ass.GetName().Name + ".resources");
        name.CultureInfo = CultureInfo.GetCultureInfo(TargetLanguage);
        name.Version = Ass.GetName().Version;
        string folder = Path.GetDirectoryName(Path.GetFullPath(TargetFileName));
        Directory.CreateDirectory(folder);
        AssBuilder = AppDomain.CurrentDomain.DefineDynamicAssembly(name, AssemblyBuilderAccess.Save, folder);
        Module = AssBuilder.DefineDynamicModule(Path.GetFileName(TargetFileName), Path.GetFileName(TargetFileName));
    }
}
