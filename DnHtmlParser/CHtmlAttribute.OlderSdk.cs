/*
 * Holds one HTML attribute as a key, a value and an editable flag; all three are set once by the
 * constructor and only read afterwards through get-only properties.
 */
namespace DnHtmlParser
{
	/// <summary>
	/// This class defines an html attribute (like key="value")
	/// </summary>
	public class CHtmlAttribute
	{
		#region Public Methods

		public CHtmlAttribute(string key, string value, bool editable)
		{
			m_key = key;
			m_value = value;
			m_editable = editable;
		}

		public string Key
		{
			get { return m_key; }
		}

		public string Value
		{
			get { return m_value; }
		}

		public bool IsEditable
		{
			get { return m_editable; }
		}

		#endregion

		#region Private Member Fields

		private string m_key;

		private string m_value;

		private bool m_editable = true;

		#endregion
	}
}
