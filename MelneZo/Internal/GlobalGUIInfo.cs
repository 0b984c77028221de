/*
 * Holds process-wide static state: a form, a native window pointer and two points. The static
 * constructor sets them to null and (0,0), and nothing here changes them afterwards.
 */
using System.Drawing;
using System.Windows.Forms;
namespace MelneZo.Internal
{
	public class GlobalGUIInfo
	{
		public static Form customEditor_Form;
		public static unsafe HWND__* hParentEditor;
		public static Point pt_resedit_offset;
		public static Point pt_client_pos;
		static unsafe GlobalGUIInfo()
		{
			GlobalGUIInfo.customEditor_Form = null;
			GlobalGUIInfo.hParentEditor = null;
			GlobalGUIInfo.pt_resedit_offset = default(Point);
			GlobalGUIInfo.pt_client_pos = default(Point);
		}
	}
}
