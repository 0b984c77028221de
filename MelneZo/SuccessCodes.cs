namespace MelneZo
{
    /// <summary>
    /// General standard return values. <c>SuccessCodes.Ok</c> indicates no error
    /// on a QUASATO operation.
    /// </summary>
    public enum SuccessCodes
    {
        /// <summary>
        /// Ok is 0; any value other than zero is an error.
        /// </summary>
        Ok = 0,
        Error = 1
    }
}
