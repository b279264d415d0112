/*
 * A read-only view model that exposes temperature settings for two groups of properties, bake-out
 * and idle, and implements ITemperaturesModel by forwarding each getter to the DataModel held by
 * its DataModelSubscriber base. The base is typed with TemperaturesModel, a Temperatures change
 * event and its event args. The constructors choose whether an event aggregator is supplied and
 * whether the model is built from an existing ITemperaturesModel.
 */
namespace BelraRa.Modules.Temperatures.ViewModels
{
    internal sealed class TemperaturesSub : Belrador.MVVM.ViewModels.Base.DataModelSubscriber<Models.TemperaturesModel, Infrastructure.Events.TemperaturesViewModelChangedEvent, Infrastructure.Events.TemperaturesViewModelChangedEventArgs, object>, Models.ITemperaturesModel
    {
        /// <summary>
        /// Takes no event aggregator and passes nothing to the base, so it relies on the base's own
        /// defaults for DataModel.
        /// </summary>
        public TemperaturesSub() { }

        /// <summary>
        /// Hands the aggregator and the flag true to the base without supplying a model.
        /// </summary>
        internal TemperaturesSub(Prism.Events.IEventAggregator eventAggregator) : base(eventAggregator, true) { }

        /// <summary>
        /// Builds a new TemperaturesModel from the given interface instance instead of keeping that
        /// instance directly as DataModel.
        /// </summary>
        internal TemperaturesSub(Prism.Events.IEventAggregator eventAggregator, Models.ITemperaturesModel temperaturesModel) : base(eventAggregator, new Models.TemperaturesModel(temperaturesModel), true) { }

        /// <summary>
        /// Every property below only reads DataModel at the moment of access and stores nothing
        /// here, so each value matches the model's current value.
        /// </summary>
        public int BakeOutBackRotary => DataModel.BakeOutBackRotary;
        public int BakeOutFrontRotary => DataModel.BakeOutFrontRotary;
        public int BakeOutGCTransferLine => DataModel.BakeOutGCTransferLine;
        public int BakeOutGripper => DataModel.BakeOutGripper;
        public int BakeOutInletToTraps => DataModel.BakeOutInletToTraps;
        public int BakeOutLineToJunction => DataModel.BakeOutLineToJunction;
        public int BakeOutLoopBlock => DataModel.BakeOutLoopBlock;
        public int BakeOutM1BulkHead => DataModel.BakeOutM1BulkHead;
        public int BakeOutM2BulkHead => DataModel.BakeOutM2BulkHead;
        public int BakeOutOven => DataModel.BakeOutOven;
        public int BakeOutMixingOven => DataModel.BakeOutMixingOven;
        public int BakeOutSampleTransferLine => DataModel.BakeOutSampleTransferLine;
        /// <summary>
        /// The only double among these properties; all the other bake-out and idle values are ints.
        /// </summary>
        public double BakeOutTimeOut => DataModel.BakeOutTimeOut;
        public int BakeOutTransferLine => DataModel.BakeOutTransferLine;
        public int BakeOutTransferLineTo7200 => DataModel.BakeOutTransferLineTo7200;
        public int BakeOutTrap1 => DataModel.BakeOutTrap1;
        public int BakeOutTrap2 => DataModel.BakeOutTrap2;
        public int BakeOutC2Trap => DataModel.BakeOutC2Trap;
        /// <summary>
        /// The idle group adds three Tower rotary and transfer-line pairs that have no bake-out
        /// counterpart here.
        /// </summary>
        public int IdleBackRotary => DataModel.IdleBackRotary;
        public int IdleFrontRotary => DataModel.IdleFrontRotary;
        public int IdleGCTransferLine => DataModel.IdleGCTransferLine;
        public int IdleGripper => DataModel.IdleGripper;
        public int IdleInletToTraps => DataModel.IdleInletToTraps;
        public int IdleLineToJunction => DataModel.IdleLineToJunction;
        public int IdleLoopBlock => DataModel.IdleLoopBlock;
        public int IdleM1BulkHead => DataModel.IdleM1BulkHead;
        public int IdleM2BulkHead => DataModel.IdleM2BulkHead;
        public int IdleOven => DataModel.IdleOven;
        public int IdleMixingOven => DataModel.IdleMixingOven;
        public int IdleSampleTransferLine => DataModel.IdleSampleTransferLine;
        public int IdleTower1Rotary => DataModel.IdleTower1Rotary;
        public int IdleTower1TransferLine => DataModel.IdleTower1TransferLine;
        public int IdleTower2Rotary => DataModel.IdleTower2Rotary;
        public int IdleTower2TransferLine => DataModel.IdleTower2TransferLine;
        public int IdleTower3Rotary => DataModel.IdleTower3Rotary;
        public int IdleTower3TransferLine => DataModel.IdleTower3TransferLine;
        public int IdleTransferLine => DataModel.IdleTransferLine;
        public int IdleTransferLineTo7200 => DataModel.IdleTransferLineTo7200;
        public int IdleTrap1 => DataModel.IdleTrap1;
        public int IdleTrap2 => DataModel.IdleTrap2;
        public int IdleC2Trap => DataModel.IdleC2Trap;
        /// <summary>
        /// The C2F, C2FBlock and WaterTrap values for both groups come after the idle group; order
        /// does not affect the interface implementation.
        /// </summary>
        public int IdleC2F => DataModel.IdleC2F;
        public int BakeOutC2F => DataModel.BakeOutC2F;
        public int BakeOutC2FBlock => DataModel.BakeOutC2FBlock;
        public int BakeOutWaterTrap => DataModel.BakeOutWaterTrap;
        public int IdleC2FBlock => DataModel.IdleC2FBlock;
        public int IdleWaterTrap => DataModel.IdleWaterTrap;
    }
}
