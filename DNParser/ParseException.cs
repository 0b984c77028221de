/*
 * Exceptions that carry an error code in HResult, 0 without one; MyException exposes it through
 * GetHResult.
 */
using System;
using System.Resources;

internal class ParseException : Exception
{
    public ParseException(UInt32 error)
    {
        HResult = (int)error;
    }
    public ParseException()
    {
        HResult = 0;
    }
}

internal class MyException : ParseException
{
    public int GetHResult()
    {
        return HResult;
    }
}
