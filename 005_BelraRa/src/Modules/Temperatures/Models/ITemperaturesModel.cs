/*
 * Declares read-only bake-out and idle setpoints for each heated zone, plus a bake-out timeout.
 * Every member except the timeout is an int.
 */
namespace BelraRa.Modules.Temperatures.Models
{
    internal interface ITemperaturesModel
    {
        /// <summary>
        /// Being ints, these setpoints hold only whole values, whereas the method models expose
        /// their temperatures as doubles.
        /// </summary>
        int BakeOutBackRotary { get; }
        int BakeOutFrontRotary { get; }
        int BakeOutC2F { get; }
        int BakeOutC2FBlock { get; }
        int BakeOutGCTransferLine { get; }
        int BakeOutGripper { get; }
        int BakeOutInletToTraps { get; }
        int BakeOutLineToJunction { get; }
        int BakeOutLoopBlock { get; }
        int BakeOutM1BulkHead { get; }
        int BakeOutM2BulkHead { get; }
        int BakeOutOven { get; }
        int BakeOutMixingOven { get; }
        int BakeOutSampleTransferLine { get; }
        /// <summary>
        /// This timeout is the only double in the interface.
        /// </summary>
        double BakeOutTimeOut { get; }
        int BakeOutTransferLine { get; }
        int BakeOutTransferLineTo7200 { get; }
        int BakeOutTrap1 { get; }
        int BakeOutTrap2 { get; }
        int BakeOutC2Trap { get; }
        int BakeOutWaterTrap { get; }
        /// <summary>
        /// There is an idle member for each of the twenty bake-out zones, plus six Tower1 to Tower3
        /// rotary and transfer line values that have no bake-out counterpart, giving twenty-six in
        /// all.
        /// </summary>
        int IdleBackRotary { get; }
        int IdleC2F { get; }
        int IdleC2FBlock { get; }
        int IdleFrontRotary { get; }
        int IdleGCTransferLine { get; }
        int IdleGripper { get; }
        int IdleInletToTraps { get; }
        int IdleLineToJunction { get; }
        int IdleLoopBlock { get; }
        int IdleM1BulkHead { get; }
        int IdleM2BulkHead { get; }
        int IdleOven { get; }
        int IdleMixingOven { get; }
        int IdleSampleTransferLine { get; }
        int IdleTower1Rotary { get; }
        int IdleTower1TransferLine { get; }
        int IdleTower2Rotary { get; }
        int IdleTower2TransferLine { get; }
        int IdleTower3Rotary { get; }
        int IdleTower3TransferLine { get; }
        int IdleTransferLine { get; }
        int IdleTransferLineTo7200 { get; }
        int IdleTrap1 { get; }
        int IdleTrap2 { get; }
        int IdleC2Trap { get; }
        int IdleWaterTrap { get; }
    }
}
