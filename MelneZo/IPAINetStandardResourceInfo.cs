/*
 * Returned by IPAINetResourceDisplays.GetStandardResourceInfo; gives a data file path and locates
 * token text by line, column and length.
 */
namespace MelneZo
{
    public interface IPAINetStandardResourceInfo
    {
        int GetType();
        int GetData(ref string filepath, ref bool bTemporary);
        int GetTokenTextPosition(CPAIToken token, ref int line, ref int col, ref int len);
        int Destroy();
    }
}
