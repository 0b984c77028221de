/*
 * Holds five auto-layout settings with defaults and reads and writes them as add-in properties.
 * Booleans are stored as the integers 1 and 0. Edit shows a dialog and saves the current values
 * only when the dialog returns OK.
 */
namespace DnLayoutEngine
{
	using MelneZo;
	using PassLib;
	using System.Windows.Forms;
	using AutoLayoutLib;

	public class Options
	{
		private CPAIAddIn m_AddIn;
		/// <summary>
		/// These defaults match the fallbacks in Load, and CAddIn reads the fields directly.
		/// </summary>
		internal int nUnusedAreaGrowth = 30;
		internal bool bStretchOverlapped = true;
		internal bool bStretchCommonEdges = true;
		internal int nConfigChildTolerance = 3;
		internal int nConfigMinimalSpace = 3;

		public Options(CPAIAddIn addin)
		{
			m_AddIn = addin;
		}

		/// <summary>
		/// Only a boxed int is converted, so 0 gives false and 5 gives true. Any other type,
		/// including a string "1", gives the default.
		/// </summary>
		private bool PropertyToBoolean(object o, bool def)
		{
			if(o != null && o is int)
				return ((int)o != 0);

			return def;
		}

		private int PropertyToInt(object o, int def)
		{
			if(o != null && o is int)
				return (int)o;

			return def;
		}

		public bool Load()
		{
			// Without an add-in, the fields keep their current values and false is returned.
			if(m_AddIn == null)
				return false;

			nUnusedAreaGrowth = PropertyToInt(m_AddIn.GetProperty("UnusedAreaGrowth"), 30);
			bStretchOverlapped = PropertyToBoolean(m_AddIn.GetProperty("StretchOverlapped"), true);
			bStretchCommonEdges = PropertyToBoolean(m_AddIn.GetProperty("StretchCommonEdges"), true);
			nConfigChildTolerance = PropertyToInt(m_AddIn.GetProperty("ChildTolerance"), 3);
			nConfigMinimalSpace = PropertyToInt(m_AddIn.GetProperty("MinimalSpace"), 3);

			return true;
		}

		public bool Save()
		{
			if(m_AddIn == null)
				return false;

			m_AddIn.SetProperty("UnusedAreaGrowth", nUnusedAreaGrowth);
			// Booleans are written as 1 or 0, which PropertyToBoolean reads back.
			m_AddIn.SetProperty("StretchOverlapped", (bStretchOverlapped) ? 1 : 0);
			m_AddIn.SetProperty("StretchCommonEdges", (bStretchCommonEdges) ? 1 : 0);
			m_AddIn.SetProperty("ChildTolerance", nConfigChildTolerance);
			m_AddIn.SetProperty("MinimalSpace", nConfigMinimalSpace);

			return true;
		}

		public bool Edit()
		{
			// The dialog receives this instance and is disposed after it closes. True is returned
			// only after OK and a save.
			using(OptionsDlg dlg = new OptionsDlg(this))
			{
				if(dlg.ShowDialog() == DialogResult.OK)
				{
					Save();
					return true;
				}
				return false;
			}
		}
	}
}
