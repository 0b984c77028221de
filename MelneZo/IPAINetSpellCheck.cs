/*
 * Spell checker handed out by IPAINetSpelling.GetSpellChecker; results come back through
 * CPAISpellCheckResult and Destroy releases it.
 */
namespace MelneZo
{
    public interface IPAINetSpellCheck
    {
        uint SetLanguage(int langid, uint codepage);
        uint SetCustomDictionaries(string[] paths);
        uint CheckSpelling(string word, uint flags, CPAISpellCheckResult result);
        uint CheckWithDialog(string text, CPAISpellCheckResult result);
        uint Destroy();
    }
}
