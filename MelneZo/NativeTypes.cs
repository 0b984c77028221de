using System.Runtime.InteropServices;

namespace MelneZo
{
	// The native types that the bridge passes by pointer, in their plainest form. The bridge only
	// reads and writes them at the byte offsets that Module1 and the CPAI* wrappers use, so each
	// one needs no more than its size.

	// Opaque window-system handles and value types of the native side.
	public struct HWND__ { public int unused; }
	public struct HDC__ { public int unused; }
	public struct HKEY__ { public int unused; }
	public struct tagPOINT { public int x; public int y; }
	public struct tagSIZE { public int cx; public int cy; }
	public struct tagRECT { public int left; public int top; public int right; public int bottom; }
	[StructLayout(LayoutKind.Sequential, Size = 16)]
	public struct tagVARIANT { }

	// The data blocks that the host hands to the add-in, sized to the last field the wrappers use.
	[StructLayout(LayoutKind.Sequential, Size = 52)]
	public struct PAISTRUCT_INTERFACE_VERSION { }
	[StructLayout(LayoutKind.Sequential, Size = 1364)]
	public struct PAISTRUCT_INIT { }
	[StructLayout(LayoutKind.Sequential, Size = 40)]
	public struct PAISTRUCT_EXPIMPDATA { }
	[StructLayout(LayoutKind.Sequential, Size = 48)]
	public struct PAISTRUCT_LISTINFO { }
	[StructLayout(LayoutKind.Sequential, Size = 260)]
	public struct PAISTRUCT_TOKENINFO { }
	[StructLayout(LayoutKind.Sequential, Size = 680)]
	public struct PAISTRUCT_TOOLINFO { }
	[StructLayout(LayoutKind.Sequential, Size = 4)]
	public struct PAISTRUCT_OPTIMIZELAYOUT { }
	[StructLayout(LayoutKind.Sequential, Size = 1028)]
	public struct PAISTRUCT_CUSTOMPARSERDATA { }
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	public struct PAISTRUCT_CEINFO { }
	[StructLayout(LayoutKind.Sequential, Size = 28)]
	public struct PAISTRUCT_CCINFO { }
	[StructLayout(LayoutKind.Sequential, Size = 1128)]
	public struct PAISTRUCT_EXTPROJECT { }
	[StructLayout(LayoutKind.Sequential, Size = 4)]
	public struct PAISTRUCT_SPELLCHECKDATA { }
	[StructLayout(LayoutKind.Sequential, Size = 4)]
	public struct PAISTRUCT_TAGGING { }
	[StructLayout(LayoutKind.Sequential, Size = 76)]
	public struct PAISTRUCT_RESOURCEDISPLAY { }

	// The host's objects: the first 32-bit field holds a GCHandle of the host's managed object,
	// which implements the IHost* interface of the same name (see HostInterfaces.cs).
	public struct IPAIApplicationTools { public int Handle; }
	public struct IPAIAddIn { public int Handle; }
	public struct IPAIStringList { public int Handle; }
	public struct IPAIExportOptions { public int Handle; }
	public struct IPAIToken { public int Handle; }
	public struct IPAIResource { public int Handle; }
	public struct IPAICustomFile { public int Handle; }
	public struct IPAIResData { public int Handle; }
	public struct IPAIFileOptions { public int Handle; }
	public struct IPAIResourceEditor { public int Handle; }
	public struct IPAITokenSelection { public int Handle; }
	public struct IPAIImport { public int Handle; }
	public struct IPAIProject { public int Handle; }
	public struct IPAITokenCheck { public int Handle; }
	public struct IPAITranslations { public int Handle; }
	public struct IPAISpellCheckResult { public int Handle; }
	public struct IPAITokenSegments { public int Handle; }

	// Roots that keep one managed object alive: a GCHandle in the first 32-bit field.
	public struct GcRootObject { public int Handle; }
	public struct GcRootAppTools { public int Handle; }
	public struct GcRootAddIn { public int Handle; }
	public struct GcRootExportWriter { public int Handle; }
	public struct GcRootCustomControls { public int Handle; }
	public struct GcRootCustomEditor { public int Handle; }
	public struct GcRootSpellCheck { public int Handle; }
	public struct GcRootSegmenter { public int Handle; }
	public struct GcRootStandardResourceInfo { public int Handle; }
	public struct GcRootExtProject { public int Handle; }
}

namespace MelneZo.Internal
{
	// The objects that the bridge hands the host for an add-in's sub-object: the host's slot at
	// +0, and at +4 the GCHandle of the add-in object that Module1's Editor*, ExportWriter*, ...
	// functions call.
	public struct CInternalExportWriter { public int Host; public int Handle; }
	public struct CInternalCustomControls { public int Host; public int Handle; }
	public struct CInternalCustomEditor { public int Host; public int Handle; }
	public struct CInternalExtProject { public int Host; public int Handle; }
	public struct CInternalSegmenter { public int Host; public int Handle; }
	public struct CInternalSpellCheck { public int Host; public int Handle; }
	public struct CInternalStandardResourceInfo { public int Host; public int Handle; }
}
