/*
 * Translation lookups: Translate and GetConcordances take a minimum match and a maximum count and
 * fill CPAITranslations, while StoreTranslation saves a source/target pair with languages.
 */
namespace MelneZo
{
    /// <summary>
    /// Behaviour of the PAINETTranslations interface
    /// </summary>
    public interface IPAINetTranslations
    {
        uint Translate(string str, int minmatch, int maxcount, CPAITranslations trans);
        uint GetTerminology(string str, CPAITranslations trans, long cookie);
        uint GetConcordances(string str, int minmatch, int maxcount, CPAITranslations trans);
        uint StoreTranslation(string srcstr, string trnstr, int lang1, int lang2, int cat);
    }
}
