/*
 * Two GC inlet modes a method can select: split or splitless.
 */
namespace BelraRa.Infrastructure.Enums
{
    public enum GCSplitOption
    {
        Split,
        Splitless
    }
}
