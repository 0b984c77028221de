using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using AxSHDocVw;
using mshtml;

namespace Pass.HtmlEditor {
	/// <summary>
	/// OLE IAdviseSink, declared for COM interop. The method order must match the vtable.
	/// </summary>
	[ ComVisible( true ) ]
	[ Guid( "0000010f-0000-0000-C000-000000000046" ) ]
	[ InterfaceType( ComInterfaceType.InterfaceIsIUnknown ) ]
	interface IAdviseSink {
		void OnDataChange( [ In ] object pFormatetc, [ In ] object pStgmed );

		void OnViewChange( [ In, MarshalAs( UnmanagedType.U4 ) ] int dwAspect,
			[ In, MarshalAs( UnmanagedType.I4 ) ] int lindex );

		void OnRename( [ In, MarshalAs( UnmanagedType.Interface ) ] UCOMIMoniker pmk );

		void OnSave();

		void OnClose();
	}

	/// <summary>
	/// MSHTML IDocHostShowUI, which lets the host replace message boxes and help. PreserveSig
	/// returns the HRESULT directly.
	/// </summary>
	[ InterfaceType( ComInterfaceType.InterfaceIsIUnknown ) ]
	[ Guid( "C4D244B0-D43E-11CF-893B-00AA00BDCE1A" ) ]
	[ ComImport ]
	public interface IDocHostShowUI {
		[ PreserveSig ]
		uint ShowMessage( IntPtr hwnd,
			[ MarshalAs( UnmanagedType.BStr ) ] string lpstrText,
			[ MarshalAs( UnmanagedType.BStr ) ] string lpstrCaption,
			uint dwType,
			[ MarshalAs( UnmanagedType.BStr ) ] string lpstrHelpFile,
			uint dwHelpContext,
			out int lpResult );

		[ PreserveSig ]
		uint ShowHelp( IntPtr hwnd,
			[ MarshalAs( UnmanagedType.BStr ) ] string pszHelpFile,
			uint uCommand, uint dwData, tagPOINT ptMouse,
			[ MarshalAs( UnmanagedType.IDispatch ) ] object pDispatchObjectHit );
	}

	/// <summary>
	/// DOCHOSTUIINFO layout passed to MSHTML. cbSize must hold the struct size.
	/// </summary>
	[ StructLayout( LayoutKind.Sequential, CharSet = CharSet.Ansi ) ]
	public struct DOCHOSTUIINFO {
		public uint cbSize;
		public uint dwFlags;
		public uint dwDoubleClick;
		[ MarshalAs( UnmanagedType.BStr ) ] public string pchHostCss;
		[ MarshalAs( UnmanagedType.BStr ) ] public string pchHostNS;
	}
}
