namespace MelneZo
{
    /// <summary>
    /// Behaviour of the Addin_Tagging
    /// </summary>
    public interface IPAINetTagging
    {
        /// <summary>
        /// TagString and UntagString are meant to undo each other for the same reason and flags.
        /// </summary>
        string TagString(string str, enmTagReasons reason, int flags);
        string UntagString(string tagstr, enmTagReasons reason, int flags);
    }
}
