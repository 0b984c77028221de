using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Pass
{
	/// <summary>
	/// Window helpers over the Windows Forms controls that the handles stand for: mapping points
	/// between client and screen coordinates, a window's client rectangle, and passing a message
	/// on to a window.
	/// </summary>
	public class Win32
	{
		public struct RECT
		{
			public int left;
			public int top;
			public int right;
			public int bottom;
		}

		public static bool ClientToScreen(int hWnd, ref Point point)
		{
			Control control = Control.FromHandle(new IntPtr(hWnd));
			if (control == null)
				return false;
			point = control.PointToScreen(point);
			return true;
		}

		public static bool ScreenToClient(int hWnd, ref Point point)
		{
			Control control = Control.FromHandle(new IntPtr(hWnd));
			if (control == null)
				return false;
			point = control.PointToClient(point);
			return true;
		}

		public static bool GetClientRect(IntPtr hWnd, ref RECT rect)
		{
			Control control = Control.FromHandle(hWnd);
			if (control == null)
				return false;
			rect.left = 0;
			rect.top = 0;
			rect.right = control.ClientSize.Width;
			rect.bottom = control.ClientSize.Height;
			return true;
		}

		/// <summary>
		/// Hands the message to the window's own message handling and returns its result.
		/// </summary>
		public static int SendMessage(int hWnd, uint msg, int wParam, int lParam)
		{
			Control control = Control.FromHandle(new IntPtr(hWnd));
			if (control == null)
				return 0;
			object[] args = { Message.Create(control.Handle, (int)msg, new IntPtr(wParam), new IntPtr(lParam)) };
			typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, args);
			return ((Message)args[0]).Result.ToInt32();
		}
	}
}
