// Part of the host stand-in: the window standing for the host's resource editor. It lists the
// resource's tokens, holds the custom editor's control, reports token selections to the custom
// editor and takes its Select calls; mouse messages that it forwards go through the bridge too.
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using MelneZo;

namespace QuarovioHost
{
	public class EditorForm : Form, IHostResourceEditor, IHostTokenSelection
	{
		readonly Func<string, object[], int> m_call;
		readonly Resource m_resource;
		readonly StringList m_list;
		readonly TextWriter m_out;
		readonly ListBox m_tokens = new ListBox();
		readonly Panel m_panel = new Panel();
		IntPtr m_editor;
		int m_selected = -1;
		bool m_selecting;

		internal EditorForm(Func<string, object[], int> call, Resource resource, StringList list, TextWriter output)
		{
			m_call = call;
			m_resource = resource;
			m_list = list;
			m_out = output;
			Text = "Resource editor";
			ClientSize = new System.Drawing.Size(760, 420);
			m_tokens.Dock = DockStyle.Left;
			m_tokens.Width = 220;
			foreach (Token token in resource.Tokens)
			{
				m_tokens.Items.Add(token.GetProperty((int)enmTokenProperties.TEXT, PropSelectionType.Target));
			}
			m_tokens.SelectedIndexChanged += delegate { SelectToken(m_tokens.SelectedIndex); };
			m_panel.Dock = DockStyle.Fill;
			m_panel.Resize += delegate { ReportSize(); };
			Controls.Add(m_panel);
			Controls.Add(m_tokens);
		}

		/// <summary>The custom editor's block, from PAIFN_CreateCustomEditor.</summary>
		internal IntPtr Editor
		{
			set
			{
				m_editor = value;
				ReportSize();
			}
		}

		/// <summary>The token selected in the editor, -1 for none.</summary>
		public int SelectedToken
		{
			get { return m_selected; }
		}

		/// <summary>The control that the custom editor put into the editor window.</summary>
		public Control Child
		{
			get { return m_panel.Controls.Count > 0 ? m_panel.Controls[0] : null; }
		}

		void ReportSize()
		{
			if (m_editor != IntPtr.Zero)
			{
				IntPtr size = Blocks.Zeroed(8);
				Marshal.WriteInt32(size, m_panel.ClientSize.Width);
				Marshal.WriteInt32(size, 4, m_panel.ClientSize.Height);
				m_call("EditorOnSize", new object[] { m_editor, size });
			}
		}

		/// <summary>
		/// Selects a token (-1: none) and reports the selection to the custom editor.
		/// </summary>
		public void SelectToken(int index)
		{
			if (m_selecting)
			{
				return;
			}
			m_selected = index;
			m_out.WriteLine("selection: token " + index);
			IntPtr redraw = Blocks.Zeroed(4);
			m_call("EditorOnSelChange", new object[] { m_editor, Blocks.Of(this), redraw });
		}

		/// <summary>
		/// Forwards a left mouse button press at a point of the editor's client area, as the host
		/// forwards the mouse messages that the custom editor asks for.
		/// </summary>
		public void ClickAt(int x, int y)
		{
			m_out.WriteLine("click at " + x + "," + y);
			IntPtr cancel = Blocks.Zeroed(4);
			m_call("EditorOnWindowMessage", new object[] { m_editor, 0x0201u, 1u, (y << 16) | (x & 0xffff), cancel });
		}

		public PropSelectionType GetCurrentDisplay()
		{
			return PropSelectionType.Target;
		}

		public int SetChild(Control child, bool fill)
		{
			child.Dock = fill ? DockStyle.Fill : DockStyle.None;
			m_panel.Controls.Add(child);
			return 0;
		}

		public IntPtr GetStringList()
		{
			return Blocks.Of(m_list);
		}

		public int Select(int index, bool select)
		{
			m_out.WriteLine("Select: token " + index);
			m_selecting = true;
			m_selected = index;
			m_tokens.SelectedIndex = index;
			m_selecting = false;
			return 0;
		}

		public int GetCount()
		{
			return m_selected < 0 ? 0 : 1;
		}

		public IntPtr GetToken(int index, out int tokenIndex)
		{
			tokenIndex = m_selected;
			return m_resource.GetToken(m_selected, false);
		}
	}
}
