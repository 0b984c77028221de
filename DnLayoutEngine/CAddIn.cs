/*
 * Registers a tools add-in with the host and runs its layout optimization. Initialize sets the
 * settings file, then creates and loads the options. ToolOptimizeLayout turns the resource into an
 * XML string with LpxGenerator, copies the options into AutoLayoutLib's static settings, optimizes
 * the XML, and writes the result back with LpxResourceModifier. Setup and ToolOptimizeLayout use
 * the options that Initialize creates, so Initialize must run first. Several other interface
 * members only return fixed codes.
 */
namespace DnLayoutEngine
{
	using System;
	using MelneZo;
	using PassLib;
	using Microsoft.Win32;

	public class CAddIn : IPAINetAddInBase, IPAINetTools
    {
		private CPAIAddIn m_addin = null;
		private CPAIApplicationTools m_apptools = null;
		/// <summary>
		/// Stays null until Initialize runs, and both Setup and ToolOptimizeLayout dereference it.
		/// </summary>
		private Options m_Options = null;

		/// <summary>
		/// The add-in has nothing to load.
		/// </summary>
		[DisregardFunction]
		public int LoadAddIn()
		{
			return 0;
		}

		public int Initialize(CPAIInit init, CPAIApplicationTools apptools, CPAIAddIn addin)
		{
			init.Name = "Layout Engine";
			init.Type = AddinType.PAITYPE_TOOLS;
			init.InfoText = "Engine for the ELNEMEX auto-layout feature";
			init.Style = enmQUASATOStyle.PAISTYLE_SETUPDATA;
			init.Ident = "LayoutEngine";

			m_addin = addin;
			m_apptools = apptools;

			// The settings file is settings.dat in the add-in's data folder, and its name is set
			// before the options are created and loaded.
			string s = addin.GetDataFolder();
			PlProfile.SetProfileName(s + @"\settings.dat", PlProfile.Type.File);

			m_Options = new Options(addin);
			m_Options.Load();

			return 0;
		}

		public int Setup(RegistryKey datakey)
		{
			m_Options.Edit();

			return 0;
		}

		public int Exit()
		{
			return 0;
		}

		public int GetErrorText(long errNr, ref string text)
		{
			return 0;
		}

		[DisregardFunction]
		public int AbortFunction(int cookie)
		{
			return (0);
		}

		public uint ExecuteTool(int nIndex, CPAIApplicationTools apptools)
		{
			return 0;
		}
  
		public uint ToolOptimizeLayout(int nIndex, CPAIResource resource, CPAIOptimizeLayout options)
		{
			// Only indexes below 1 run the optimizer: index 0 optimizes and returns 0, while index
			// 1 or higher returns 1 and leaves the resource unchanged.
			if(nIndex < 1)
			{
				LpxGenerator lpxgen = new LpxGenerator(resource, options);
				string lpx = lpxgen.Generate();

				// The settings are static, so each run overwrites the previous run's values.
				AutoLayoutLib.AutoLayoutLib.AllowSmaller = ((options.Flags & OptimizeLayoutFlags.OLF_ALLOWSMALLER) != 0);
				AutoLayoutLib.AutoLayoutLib.UnusedAreaGrowth = m_Options.nUnusedAreaGrowth;
				AutoLayoutLib.AutoLayoutLib.StretchOverlapped = m_Options.bStretchOverlapped;
				AutoLayoutLib.AutoLayoutLib.StretchCommonEdges = m_Options.bStretchCommonEdges;
				AutoLayoutLib.AutoLayoutLib.ChildTolerance = m_Options.nConfigChildTolerance;
				AutoLayoutLib.AutoLayoutLib.MinimalSpace = m_Options.nConfigMinimalSpace;

				// Optimize takes and returns an XML string, and Modify reads each token's
				// modified/layout element from that returned string.
				lpx = AutoLayoutLib.AutoLayoutLib.Optimize(lpx);
				LpxResourceModifier.Modify(resource, lpx);

				return 0;
			}

			return 1;
		}

		/// <summary>
		/// The add-in offers no tagging data.
		/// </summary>
		[DisregardFunction]
		public uint GetTaggingData(int tagFormat, ref CPAITagging data)
		{
			return 1;
		}

		public uint GetToolInfo(int nIndex, ref CPAIToolInfo toolInfo)
		{
			// Index 0 is the only tool described, and every other index returns 1 without touching
			// toolInfo.
			switch(nIndex)
			{
				case 0 :
					toolInfo.Type = ToolTypes.TT_OPTIMIZELAYOUT;
					toolInfo.MenuName = "Optimize Layout...";
					toolInfo.InfoText = "Automatically optimizes dialog layout.";
					return 0;
			}
			return 1;
		}
    }
}
