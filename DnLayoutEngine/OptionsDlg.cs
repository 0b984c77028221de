/*
 * A fixed-size dialog that edits five layout settings of an Options object through three spin
 * boxes and two check boxes. AddNumber and AddCheck build each one from the option's current value
 * at a given vertical offset. Only the OK button's Click runs CopyBack, which writes every control
 * back into the same Options instance, so Cancel or closing the window leaves it unchanged.
 */
namespace DnLayoutEngine
{
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// Edits the five optimizer settings of an Options object; the values are copied back only
	/// when the dialog is closed with OK.
	/// </summary>
	public class OptionsDlg : Form
	{
		private Options m_Options;
		private NumericUpDown numUnusedAreaGrowth = new NumericUpDown();
		private CheckBox chkStretchOverlapped = new CheckBox();
		private CheckBox chkStretchCommonEdges = new CheckBox();
		private NumericUpDown numChildTolerance = new NumericUpDown();
		private NumericUpDown numMinimalSpace = new NumericUpDown();

		public OptionsDlg(Options options)
		{
			m_Options = options;
			Text = "Layout Engine Options";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterScreen;
			ClientSize = new Size(300, 200);

			AddNumber("Unused area growth (%):", numUnusedAreaGrowth, 12, options.nUnusedAreaGrowth);
			AddCheck("Stretch overlapped controls", chkStretchOverlapped, 42, options.bStretchOverlapped);
			AddCheck("Stretch common edges", chkStretchCommonEdges, 68, options.bStretchCommonEdges);
			AddNumber("Child tolerance:", numChildTolerance, 96, options.nConfigChildTolerance);
			AddNumber("Minimal space:", numMinimalSpace, 126, options.nConfigMinimalSpace);

			Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(124, 164), Name = "OK" };
			Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(210, 164), Name = "Cancel" };
			// Enter also reaches CopyBack, because the form's AcceptButton performs this button's
			// click; Escape maps to Cancel and copies nothing.
			ok.Click += delegate { CopyBack(); };
			Controls.Add(ok);
			Controls.Add(cancel);
			AcceptButton = ok;
			CancelButton = cancel;
		}

		private void AddNumber(string label, NumericUpDown number, int top, int value)
		{
			Controls.Add(new Label { Text = label, Location = new Point(12, top + 2), AutoSize = true });
			number.Name = label;
			// Maximum must be raised before Value is set, since with the default range of 0 to 100
			// a stored value such as 150 would throw ArgumentOutOfRangeException. A negative value
			// still throws, because Minimum stays 0.
			number.Maximum = 1000;
			number.Value = value;
			number.Location = new Point(200, top);
			number.Width = 80;
			Controls.Add(number);
		}

		private void AddCheck(string text, CheckBox check, int top, bool value)
		{
			check.Text = text;
			check.Name = text;
			check.Checked = value;
			check.Location = new Point(12, top);
			check.AutoSize = true;
			Controls.Add(check);
		}

		private void CopyBack()
		{
			// The decimal casts lose nothing, since the spin boxes keep the default of no decimal
			// places.
			m_Options.nUnusedAreaGrowth = (int)numUnusedAreaGrowth.Value;
			m_Options.bStretchOverlapped = chkStretchOverlapped.Checked;
			m_Options.bStretchCommonEdges = chkStretchCommonEdges.Checked;
			m_Options.nConfigChildTolerance = (int)numChildTolerance.Value;
			m_Options.nConfigMinimalSpace = (int)numMinimalSpace.Value;
		}
	}
}
