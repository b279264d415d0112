/*
 * Selection modes: none, all, or by inject or start time.
 */
namespace BelraRa.Data.Enums
{
    public enum SelectionTypes
    {
        None = 0,
        All = 1,
        InjectTime = 2,
        StartTime = 3
    }
}
