/*
 * Holds one error code shared by the whole process, where zero means no error.
 */
namespace MelneZo
{
	public class QUASATOErrorManager
	{
		private static int m_LastErrorCode;
		public static bool HasError()
		{
			return m_LastErrorCode != 0;
		}
		public static int GetLastErrorCode()
		{
			return m_LastErrorCode;
		}
		public static void SetErrorCode(int errCode)
		{
			m_LastErrorCode = errCode;
		}
		protected QUASATOErrorManager()
		{
			// Constructing any instance clears the shared code for every caller.
			m_LastErrorCode = 0;
		}
		static QUASATOErrorManager()
		{
		}
	}
}
