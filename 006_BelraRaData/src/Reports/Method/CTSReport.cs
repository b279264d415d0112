/*
 * Defines a Telerik report whose whole setup is one call in its constructor, where the report
 * hands itself, a display title and a fixed list of field names to ReportLayout.Initialize. The
 * class keeps no state and has no other members, so what the report shows depends on that list and
 * on what ReportLayout.Initialize does with it. The names begin with the run's identifiers
 * (HeaderId, UniqueGuid, MethodName, SampleName, InjectTime, SystemID, SoftwareVersion). They then
 * cover the method's settings for traps, bulkheads, valves, transfer lines, ovens, RAS units,
 * flows, volumes, durations, pulse evacuation and enable flags.
 */
namespace BelraRa.Data.Reports.Method
{
    /// <summary>
    /// The CTS method report: the run's header and the CTS method settings stored with it.
    /// </summary>
    public class CTSReport : Telerik.Reporting.Report
    {
        /// <summary>
        /// Runs during construction, so the title and field list are set before any caller can use
        /// the instance, and no other constructor exists to skip this step.
        /// </summary>
        public CTSReport()
        {
            // Passes this instance first, then the title, then each field name as its own string
            // argument in the order written, with header names ahead of the settings. Names must
            // match exactly as spelled, including SystemID with a capital D, which differs from
            // SystemId in the QA/QC report. Adding, removing or renaming a setting means editing
            // this list by hand.
            ReportLayout.Initialize(this, "CTS Method Report",
                "HeaderId", "UniqueGuid", "MethodName", "SampleName", "InjectTime", "SystemID",
                "SoftwareVersion", "Trap1BakeOutStage2Temperature", "Trap2CoolPurgeTemperature",
                "M2ForwardBakeVolume", "M1ForwardBakeDuration", "M1ForwardBakeStage2Duration",
                "AirPeakDelayDuration", "CalStdPreflushDuration", "CalStdTrappingFlowRate",
                "GCRunTimeDuration", "IsPressureReductionEnabled", "IsSampleHeated",
                "IsSmallVolumeC2AnalysisEnabled", "IsSweepPurgeInletFlushEnabled", "IsSystemPulseEvacEnabled",
                "M2ForwardBakeFlowRate", "PressureReductionSetpoint", "SampleLoopFlushDuration",
                "BulkHead1BakeOutTemperature", "BulkHead1DesorbTemperature", "BulkHead1M2PreheatTemperature",
                "BulkHead1PreheatTemperature", "BulkHead1TrappingTemperature", "BulkHead2BakeOutTemperature",
                "BulkHead2DesorbTemperature", "BulkHead2M2InjectTemperature", "BulkHead2TrappingTemperature",
                "FlushPreFlushDuration", "FlushTrappingFlowRate", "FlushVolume", "GCReadyWaitOption",
                "GCTransferLineTemperature", "GripperTemperature", "InjectionDuration", "InstrumentVolume",
                "IntStdPreflushDuration", "IntStdTrappingFlowRate", "IsASPreFlushEnabled",
                "IsExtendedGCSplitValveEnabled", "IsM2FlushEnabled", "IsPCSPostInjectionSplitEnabled",
                "IsPostInjectionDelayGCSplitValveEnabled", "IsPresCompCalcEnabled",
                "IsPulseVacuumBakeOutEnabled", "IsWaitForGripperEnabled", "IsWaitForLoopValveBlockEnabled",
                "IsWaitForOvenEnabled", "IsWaitForTransferLineEnabled", "IsWaitForTransferLineTo7200Enabled",
                "IsWaitJunctionBlockEnabled", "JunctionBlockTemperature", "LargeSampleFlushVolume",
                "LoopValveBlockTemperature", "M1CoolPurgeVolume", "M1M2TrappingFlowRate", "M1M2Volume",
                "M1MidRampTemperature", "M1PreheatHoldDuration", "M2BakeOutDuration", "MixingOvenPercentage",
                "MixingOvenTemperature", "OvenPreheatDuration", "OvenTemperature", "PostInjectDelayDuration",
                "PreM1GasFlushDuration", "PulseEvacAttempts", "PulseEvacInletCutOff", "PulseEvacReservoir",
                "PulseEvacReservoirCutOff", "PulseEvacReservoirDiff", "PulseEvacType", "PulseEvacVolumeCutOff",
                "RAS1SampleTemperature", "RAS1TransferLineTemperature", "RAS1ValveTemperature",
                "RAS2SampleTemperature", "RAS2TransferLineTemperature", "RAS2ValveTemperature",
                "RAS3SampleTemperature", "RAS3TransferLineTemperature", "RAS3ValveTemperature",
                "RotaryValveBlockBakeOutTemperature", "RotaryValveBlockM1M2Temperature",
                "RotaryValveBlockM1PreheatTemperature", "RotaryValveBlockM2PreheatTemperature",
                "RotaryValveBlockTemperature", "SamplePreflushDuration", "SampleTransferLineTemperature",
                "SampleTrappingFlowRate", "SmallSampleFlushVolume", "TransferLineTemperature",
                "TransferLineTo7200Temperature", "Trap1BakeOutTemperature", "Trap1DesorbTemperature",
                "Trap1PreheatTemperature", "Trap1TrappingTemperature", "Trap2BakeOutTemperature",
                "Trap2DesorbTemperature", "Trap2M1M2Temperature", "Trap2PreheatDuration",
                "Trap2PreheatTemperature", "Trap2TrappingTemperature");
        }
    }
}
