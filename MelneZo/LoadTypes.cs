/*
 * Load moments, uint-backed: Manual 0, OnStartup 1, OnUse 2.
 */
namespace MelneZo
{
    public enum LoadTypes : uint
    {
        Manual = 0,
        OnStartup = Manual + 1,
        OnUse = Manual + 2
    }
}
