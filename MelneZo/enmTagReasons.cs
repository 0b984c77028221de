/*
 * Reason codes 0x00 to 0x07 in sequence, passed to IPAINetTagging's TagString and UntagString.
 */
namespace MelneZo
{
    public enum enmTagReasons
    {
        Unknown = 0x00,
        Edit = 0x01,
        Segmenting = 0x02,
        Checking = 0x03,
        SpellingCheck = 0x04,
        Simulation = 0x05,
        Statistics = 0x06,
        TransformTag = 0x07
    }
}
