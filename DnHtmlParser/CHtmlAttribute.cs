namespace DnHtmlParser
{
	/// <summary>
	/// Class modelling a tag attribute.
	/// </summary>
	public class CHtmlAttribute
	{
		/// <summary>
		/// Tag attribute key.
		/// </summary>
		string m_key;
		/// <summary>
		/// Tag attribute value.
		/// </summary>
		string m_value;
		/// <summary>
		/// <b>true</b> iff this attribute can be edited.
		/// </summary>
		bool m_editable = true;

		/// <summary>
		/// Initialize with a tag attribute key/value pair.
		/// </summary>
		/// <param name="key">Key string.</param>
		/// <param name="value">Value string.</param>
		/// <param name="editable">Is this editable according to heuristics?</param>
		public CHtmlAttribute(string key, string value, bool editable)
		{
			// Nothing changes these values after construction, so editability is fixed when the
			// tag is parsed.
			m_key = key;
			m_value = value;
			m_editable = editable;
		}
		/// <summary>
		/// Get tag attribute key.
		/// </summary>
		public string Key
		{
			get { return m_key; }
		}
		/// <summary>
		/// Get tag attribute value.
		/// </summary>
		public string Value
		{
			get { return m_value; }
		}
		/// <summary>
		/// Can the attribute be edited?
		/// </summary>
		public bool IsEditable
		{
			// Decides whether an attribute becomes a separate "e:" field in fuzzy tagged strings.
			get { return m_editable; }
		}
	}
}
