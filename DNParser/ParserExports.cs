/*
 * Registers the parser with the host and runs its parse jobs. PAIFN_Initialize fills the host's
 * init block with name, description, type and DLL, and keeps the tools pointer;
 * PAIFN_GetCustomParserData sets the extensions and dialog filter; PAIFN_ParseFile passes file
 * name, action, custom file and that pointer to a DomainWorker as raw addresses. Initialize must
 * run first, or the worker gets a null tools address.
 */
using System;
using MelneZo;

/// <summary>
/// The functions that the host calls in this module: the parser's start.
/// </summary>
partial class Module1
{
	// The application tools that the host handed to Initialize.
	private unsafe static IPAIApplicationTools* m_apptools;

	internal unsafe static int PAIFN_Initialize(PAISTRUCT_INIT* init, IPAIApplicationTools* apptools, IPAIAddIn* addin)
	{
		CPAIInit info = new CPAIInit();
		info.Attach(new IntPtr(init));
		info.Name = ".NET Parser";
		info.InfoText = "Parser for .NET assemblies and resource files";
		info.Type = AddinType.PAITYPE_CUSTOMPARSER;
		info.ReferFile = "DNParser.dll";
		m_apptools = apptools;
		return 0;
	}

	internal unsafe static int PAIFN_GetCustomParserData(PAISTRUCT_CUSTOMPARSERDATA* customparserdata)
	{
		CPAICustomParserData data = new CPAICustomParserData();
		data.Attach(new IntPtr(customparserdata));
		data.FileExt = "dll;exe;resx;resources";
		data.FileDesc = ".NET Parser (*.dll;*.exe;*.resx;*.resources)|*.dll;*.exe;*.resx;*.resources";
		return 0;
	}

	internal unsafe static int PAIFN_ParseFile(char* filename, int action, IPAICustomFile* customfile)
	{
		DomainWorker worker = new DomainWorker();
		worker.SourceFile = (nint)filename;
		worker.Action = action;
		worker.CustomFile = (nint)customfile;
		worker.AppTools = (nint)m_apptools;
		return worker.Run();
	}
}
