namespace DnHtmlParser
{
	/// <summary>
	/// Result codes that the parser hands the host besides 0 (S_OK).
	/// </summary>
	public enum HRESULTS
	{
		/// <summary>
		/// Success with nothing to give, e.g. past the last common tag.
		/// </summary>
		S_FALSE = 1
	}
}
