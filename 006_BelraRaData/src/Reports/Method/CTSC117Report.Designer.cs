namespace BelraRa.Data.Reports.Method
{
    public partial class CTSC117Report : Telerik.Reporting.Report
    {
        /// <summary>
        /// The run's header and the C117 method settings stored with it, one row each.
        /// </summary>
        private void InitializeComponent()
        {
            ReportLayout.Initialize(this, "CTS C117 Method Report",
                "HeaderId", "UniqueGuid", "MethodName", "SampleName", "InjectTime", "SystemID",
                "SoftwareVersion", "AirPreflushDuration", "BulkHead1BakeOutTemperature",
                "BulkHead1DesorbTemperature", "BulkHead1M2PreheatTemperature", "BulkHead1PreheatTemperature",
                "BulkHead1TrappingTemperature", "BulkHead2BakeOutTemperature", "BulkHead2DesorbTemperature",
                "BulkHead2M2InjectTemperature", "BulkHead2TrappingTemperature", "C2BakeOutTemperature",
                "C2CDryPurgeFlowRate", "C2CDryPurgeVolume", "C2CTransferFlowRate", "C2CTransferVolume",
                "C2DesorbTemperature", "C2DryPurgeFlowRate", "C2DryPurgeVolume", "C2FAirPurgeDuration",
                "C2FBakeOutTemperature", "C2FC2SeparationTemperature", "C2FInjectionTemperature",
                "C2FM2DesorbDuration", "C2FM2InitialReservoirVacuum", "C2FM2TotalVolumeTransfer",
                "C2FPreheatTemperature", "C2FTransferTemperature", "C2FTrappingTemperature",
                "C2PreheatHoldDuration", "C2PreheatTemperature", "C2PurgingTemperature", "C2TransferFlowRate",
                "C2TransferVolume", "C2TrappingTemperature", "CalStdPreflushDuration",
                "CalStdTrappingFlowRate", "FIDC2DesorbDuration", "FlushPreFlushDuration",
                "FlushTrappingFlowRate", "FlushVolume", "GCReadyWaitOption", "GCTransferLineTemperature",
                "GripperTemperature", "InjectionDuration", "InstrumentVolume", "IntStdPreflushDuration",
                "IntStdTrappingFlowRate", "IsASPreFlushEnabled", "IsC2CC2FBakeEnabled",
                "IsC2FM2VolumeTransferControlEnabled", "IsExtendedGCSplitValveEnabled", "IsFIDEnabled",
                "IsM2FlushEnabled", "IsPCSPostInjectionSplitEnabled",
                "IsPostInjectionDelayGCSplitValveEnabled", "IsPresCompCalcEnabled", "IsSampleHeated",
                "IsTwoStageBakeOutEnabled", "IsWaitForGripperEnabled", "IsWaitForLoopValveBlockEnabled",
                "IsWaitForOvenEnabled", "IsWaitForTransferLineEnabled", "IsWaitForTransferLineTo7200Enabled",
                "IsWaitJunctionBlockEnabled", "JunctionBlockTemperature", "LargeSampleFlushVolume",
                "LoopValveBlockTemperature", "Trap1BakeOutStage2Temperature", "M1C2ForwardBakeOutDuration",
                "M1CoolPurgeVolume", "M1ForwardBakeDuration", "M1ForwardBakeStage2Duration",
                "M1M2TrappingFlowRate", "M1M2Volume", "M1MidRampTemperature", "M1PreheatHoldDuration",
                "M2BakeOutDuration", "M2ForwardBakeOutDuration", "M2ForwardBakeVolume",
                "M2PreheatRotaryTrapOption", "MixingOvenPercentage", "MixingOvenTemperature",
                "OvenPreheatDuration", "OvenTemperature", "PCSDelayDuration", "PostInjectDelayDuration",
                "PreM1GasFlushDuration", "PulseEvacAttempts", "PulseEvacReservoirCutOff",
                "PulseEvacReservoirDiff", "PulseEvacType", "PulseEvacVolumeCutOff", "RAS1SampleTemperature",
                "RAS1TransferLineTemperature", "RAS1ValveTemperature", "RAS2SampleTemperature",
                "RAS2TransferLineTemperature", "RAS2ValveTemperature", "RAS3SampleTemperature",
                "RAS3TransferLineTemperature", "RAS3ValveTemperature", "RotaryValveBlockBakeOutTemperature",
                "RotaryValveBlockM1M2Temperature", "RotaryValveBlockM1PreheatTemperature",
                "RotaryValveBlockM2PreheatTemperature", "RotaryValveBlockTemperature",
                "SamplePreflushDuration", "SampleTransferLineTemperature", "SampleTrappingFlowRate",
                "SmallSampleFlushVolume", "TransferLineTemperature", "TransferLineTo7200Temperature",
                "Trap1BakeOutTemperature", "Trap1DesorbTemperature", "Trap1PreheatTemperature",
                "Trap1TrappingTemperature", "Trap2BakeOutTemperature", "Trap2DesorbTemperature",
                "Trap2M1M2Temperature", "Trap2PreheatTemperature", "Trap2TrappingTemperature",
                "UltraLightBakeOutDuration", "UltraLightBlockTemperature", "WaterTrapBakeOutTemperature",
                "WaterTrapDesorbTemperature", "WaterTrapPreheatHoldDuration", "WaterTrapPreheatTemperature",
                "WaterTrapTrappingTemperature");
        }
    }
}
