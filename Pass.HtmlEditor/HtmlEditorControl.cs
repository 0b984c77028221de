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
	/// <summary>
	/// Raised when the selected segment changes: its index, or -1 for none.
	/// </summary>
	public delegate void SelectedSegmentChangedEventHandler(object sender, int selectedIndex);

	/// <summary>
	/// Raised when the user clicks into the page: the element under the mouse.
	/// </summary>
	public delegate void SegmentClickedEventHandler(object sender, IHTMLElement element);

	/// <summary>
	/// MSHTML IDocHostUIHandler, through which a host customizes the browser's user interface
	/// (ICustomDoc.SetUIHandler). The editor installs none, so no member is declared.
	/// </summary>
	[ ComVisible( true ) ]
	[ InterfaceType( ComInterfaceType.InterfaceIsIUnknown ) ]
	public interface IDocHostUIHandler {
	}

	/// <summary>
	/// The control that hosts the browser component and shows the page of an
	/// HtmlEditorDocument. A click into the page raises SegmentClicked with the element under the
	/// mouse.
	/// </summary>
	public class HtmlEditorControl : UserControl {
		private AxWebBrowser browser = new AxWebBrowser();
		private bool loadCompleted;

		public event SegmentClickedEventHandler SegmentClicked;

		public HtmlEditorControl() {
			browser.Dock = DockStyle.Fill;
			browser.DocumentComplete += delegate { loadCompleted = true; };
			browser.MouseDown += delegate( object sender, MouseEventArgs e ) {
				IHTMLElement element = HtmlDocument == null ? null : HtmlDocument.elementFromPoint( e.X, e.Y );
				if ( element != null && SegmentClicked != null )
					SegmentClicked( this, element );
			};
			Controls.Add( browser );
		}

		public HTMLDocumentClass HtmlDocument {
			get { return browser.Document as HTMLDocumentClass; }
		}

		/// <summary>
		/// False from LoadHtmlDocument until the browser has the document complete.
		/// </summary>
		public bool LoadCompleted {
			get { return loadCompleted; }
		}

		public void LoadHtmlDocument( string filename ) {
			loadCompleted = false;
			browser.Navigate( filename );
		}

		/// <summary>
		/// Lets go of the loaded page, so that its file can be deleted.
		/// </summary>
		public void FreeDocument() {
			LoadHtmlDocument( "about:blank" );
		}

		public IntPtr GetWebBrowserHandle() {
			return browser.Handle;
		}
	}
}
