/*
 * Decides by reflection whether a type has a public instance method of a given name that is not
 * marked with DisregardFunction, and keeps static GUI state for a custom editor in GlobalGUIInfo.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.Runtime.InteropServices;
using MelneZo.Internal;

public class MethodFinder 
	{
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool ImplementsMethod(Type type, string methodName)
		{
			MemberInfo[] ssMembers = type.GetMember(methodName, 
				MemberTypes.Method, BindingFlags.Public | 
				BindingFlags.Instance);

			if (ssMembers.Length > 0)
			{
				// Only the first member GetMember returns is checked, so with overloads the result
				// depends on which one reflection lists first.
				object[] objAttrs = ssMembers[0].GetCustomAttributes(Type.GetType("MelneZo.DisregardFunction"), false);

				if ( objAttrs == null || objAttrs.Length == 0)
					return true;
			}
			return false;
		}


	}
namespace MelneZo
{

	namespace Internal
	{
		public class GlobalGUIInfo
		{
			public static Form customEditor_Form;
			public unsafe static HWND__* hParentEditor;
			public static Point pt_resedit_offset  = new Point();
			public static Point pt_client_pos  = new Point();
		}
	}

	/// <summary>
	/// This attribute disregards a custom editor method.
	/// </summary> 
	public class DisregardFunction : System.Attribute
	{
	}
	
}
