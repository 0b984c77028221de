using System.Windows.Forms;

namespace DnHtmlParser
{
	/// <summary>
	/// The settings dialog.
	/// </summary>
	public partial class frmOptions : Form
	{
		/// <summary>
		/// Initialize with default values.
		/// </summary>
		public frmOptions()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Whether HandleData removes carriage return/whitespace sequences from the texts.
		/// </summary>
		public bool RemoveWhitespace
		{
			get { return chkRemoveWhitespace.Checked; }
			set { chkRemoveWhitespace.Checked = value; }
		}
	}
}
