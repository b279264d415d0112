/*
 * Length units; None is zero, so an unset value reads None.
 */
namespace Belrador.Common.Enums
{
    public enum LengthUnitOfMeasure
    {
        None,

        Foot,

        Meter
    }
}
