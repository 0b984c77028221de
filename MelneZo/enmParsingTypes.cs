/*
 * Actions, numbered 0 to 5 in a row, that are passed to IPAINetParser.ParseFile and
 * IPAINetSegmenter.MakeSegments.
 */
namespace MelneZo
{
    /// <summary>
    /// Parsing types available
    /// </summary>
    public enum enmParsingTypes
    {
        CHECK_FILE = 0,
        LIST_CONTENT = 1,
        SCAN_SOURCE = 2,
        GENERATE_TARGET = 3,
        SCAN_TARGET = 4,
        GET_SOURCE_TIME = 5
    }
}
