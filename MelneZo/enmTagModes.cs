/*
 * Exclusive modes 0 to 2, not bits; HasTags | AlwaysTags would be 3, which is no member.
 */
namespace MelneZo
{
    public enum enmTagModes
    {
        NoTags = 0,
        HasTags = 1,
        AlwaysTags = 2,
    }
}
