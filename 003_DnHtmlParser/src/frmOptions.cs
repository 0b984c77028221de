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
			// The checkbox starts unchecked because nothing here sets its state.
			InitializeComponent();
		}
	}
}
