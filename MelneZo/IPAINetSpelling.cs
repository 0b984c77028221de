/*
 * Reports spell-check data per language id and hands out IPAINetSpellCheck instances.
 */
namespace MelneZo
{
    public interface IPAINetSpelling
    {
        uint GetSpellCheckData(int langid, CPAISpellCheckData spellcheckdata);
        IPAINetSpellCheck GetSpellChecker();
    }
}
