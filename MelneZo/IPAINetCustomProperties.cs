namespace MelneZo
{
    /// <summary>
    /// Behaviour of the Elnemex's Custom Properties
    /// </summary>
    public interface IPAINetCustomProperties
    {
        /// <summary>
        /// The property definitions are filled into propdefs, which the caller supplies.
        /// </summary>
        int GetPropertyDefinitions(object[] names, CPAIPropertyDefinitions propdefs);
    }
}
