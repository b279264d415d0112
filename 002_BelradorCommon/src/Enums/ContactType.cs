/*
 * Contact states; Open is zero, so it is the default, not None.
 */
namespace Belrador.Common.Enums
{
    public enum ContactType
    {
        Open,

        Closed,

        None
    }
}
