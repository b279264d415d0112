/*
 * Error categories; Unspecified is zero, so an unset value reads Unspecified.
 */
namespace Belrador.Common.Globalization.Dictionaries
{
    public enum BelradorErrorTypes
    {
        Unspecified,
        HeaterSetpoint,
        ValueOutOfRange,
        Communication,
        Configuration,
        Step,
    }
}
