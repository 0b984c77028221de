/*
 * An exception whose HResult is the error code passed in, when one is given.
 */
using System;
namespace MelneZo
{
	public class CPAIException : Exception
	{
		public CPAIException(int errorCode)
		{
			base.HResult = errorCode;
		}
		public CPAIException()
		{
		}
	}
}
