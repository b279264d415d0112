/*
 * Numbers the kinds of flow as long ids starting at 1, so no flow type has the value 0.
 */
namespace BelraRa.Data.Enums
{
    public enum FlowTypes : long
    {
        InternalStandard = 1,
        CalibrationStandard = 2,
        Sample = 3,
        Flush = 4,
        M1M2 = 5,
        CoolPurge = 6,
        C2Purge = 7,
        C2TrapToC2C = 8,
        C2CToC2F = 9,
        C2CPurge = 10,
        ForwardBakeOut = 11
    }
}
