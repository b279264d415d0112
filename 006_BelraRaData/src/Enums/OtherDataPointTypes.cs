/*
 * Numbers extra data-point kinds as long ids; continue-on-error is 1.
 */
namespace BelraRa.Data.Enums
{
    public enum OtherDataPointTypes : long
    {
        IsContinueOnErrorEnabled = 1
    }
}
