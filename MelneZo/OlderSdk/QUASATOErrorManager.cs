using System;
using System.Runtime.InteropServices;

namespace MelneZo
{
	/// <summary>
	/// The QUASATOErrorManager class holds error information of the wrapper
	/// Whenever a (possibly) problematic call is made into the native world then the returned
	/// error code is stored to this class. After the call is done the caller can check the last
	/// error code by calling HasError() to see if the call was successful or not.
	/// 
	/// The class is a statically implemented singleton. Automatic reset can *not* be implemented this way
	/// </summary>
	public class QUASATOErrorManager
	{
		/// <summary>
		/// Shared by every caller in the process; each stored code replaces the previous one, so
		/// check it right after the call it belongs to.
		/// </summary>
		private static int m_LastErrorCode = 0;

		/// <summary>
		/// Returned as a one-byte bool so native callers read it as a single byte.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool HasError() 
		{
			return m_LastErrorCode != 0;
		}
		public static int GetLastErrorCode() { return m_LastErrorCode; }

		/// <summary>
		/// Zero means success, so passing 0 clears the error state.
		/// </summary>
		public static void SetErrorCode(int errCode) { m_LastErrorCode = errCode; }

		/// <summary>
		/// Protected constructor
		/// </summary>
		protected QUASATOErrorManager() 
		{
			// Resets the shared code for everyone, not just for this instance.
			m_LastErrorCode = 0;
		}
	}

	/// <summary>
	/// The CPAIException is just a trivial extension to the .NET Common Exception class
	///  that implements a constructor which expects only one parameter
	/// </summary>
	public class CPAIException : Exception 
	{
		/// <summary>
		/// The native error code is carried in HResult, so callers can read it from the caught
		/// exception.
		/// </summary>
		public CPAIException(int errorCode) { this.HResult = errorCode; }
		public CPAIException() : base() {}
	}
}
