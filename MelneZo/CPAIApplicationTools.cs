/*
 * Forwards logging, property lookups, translations and concordance results to the host object
 * whose handle sits in the wrapped block's first field, and returns the host's results unchanged.
 */
namespace MelneZo
{
	public partial class CPAIApplicationTools : CPAIWrapperBase
	{
		/// <summary>
		/// Sends no source text and no info, with a match rate of 100.
		/// </summary>
		public uint SendTranslation(int cookie, string trnstr)
		{
			return this.SendTranslation(cookie, trnstr, null, 100, null);
		}
		/// <summary>
		/// Uses the same defaults as the short SendTranslation: match rate 100 and no info.
		/// </summary>
		public uint SendConcordance(int cookie, string srcstr, int from, int len, string trnstr)
		{
			return this.SendConcordance(cookie, srcstr, from, len, trnstr, 100, null);
		}
		public void WriteLog(string text, ATLogType type)
		{
			this.Host<IHostApplicationTools>().WriteLog(text, type);
		}
		public object GetProperty(ATProperties prop)
		{
			return this.Host<IHostApplicationTools>().GetProperty(prop);
		}
		public uint SendTranslation(int cookie, string trnstr, string srcstr, int matchrate, string info)
		{
			return this.Host<IHostApplicationTools>().SendTranslation(cookie, trnstr, srcstr, matchrate, info);
		}
		public uint SendConcordance(int cookie, string srcstr, int from, int len, string trnstr, int matchrate, string info)
		{
			return this.Host<IHostApplicationTools>().SendConcordance(cookie, srcstr, from, len, trnstr, matchrate, info);
		}
	}
}
