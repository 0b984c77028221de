/*
 * Imports the MSHTML ICustomDoc COM interface, whose one method, SetUIHandler, hands the document
 * an IDocHostUIHandler to customize its user interface.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
	
namespace Pass.HtmlEditor {
	[ ComImport ]
		[ Guid( "3050f3f0-98b5-11cf-bb82-00aa00bdce0b" ) ]
		[ InterfaceType( ComInterfaceType.InterfaceIsIUnknown ) ]
		internal interface ICustomDoc {
		[ MethodImplAttribute( MethodImplOptions.PreserveSig ) ]
			void SetUIHandler( IDocHostUIHandler pUIHandler );
	}
}
