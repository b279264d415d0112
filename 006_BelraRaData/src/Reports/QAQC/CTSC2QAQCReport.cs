/*
 * Declares a Telerik report that has no designer layout: its constructor hands ReportLayout a
 * title and an ordered list of names, and each name becomes a nullable report parameter and one
 * name/value row. Besides the names CTSQAQCReport lists, this list holds the four Trap3
 * temperatures and the six ForwardBake zones, and it puts M1Preheat right after
 * M1M2TransferResPsiaFinal.
 */
namespace BelraRa.Data.Reports.QAQC
{
    /// <summary>
    /// CTS C2 QA/QC Report: the values that CTSC2QAQCReportModel fills in.
    /// </summary>
    public class CTSC2QAQCReport : Telerik.Reporting.Report
    {
        /// <summary>
        /// All layout work happens in this constructor, so each new instance builds its own
        /// parameters and table.
        /// </summary>
        public CTSC2QAQCReport()
        {
            // The order of the names is the order of the rows, top to bottom. Each row's value
            // cell reads Parameters.<name>.Value, so a name here must match the name under which a
            // value is supplied. Renaming one entry renames both its label and the parameter it
            // shows.
            ReportLayout.Initialize(this, "CTS C2 QA/QC Report",
                "HeaderId", "UniqueGuid", "SequenceId", "MethodName", "SampleName", "InjectTime",
                "SoftwareVersion", "SystemId", "SerialNumber", "Inlet", "AutoSampler", "AutoSamplerPosition",
                "IntStdVolume", "IntStdFlow", "IntStdTime", "IntStdSysPsiaInit", "IntStdSysPsiaFinal",
                "IntStdResPsiaInit", "IntStdResPsiaFinal", "CalStdWarning", "CalStdVolume", "CalStdFlow",
                "CalStdTime", "CalStdSysPsiaInit", "CalStdSysPsiaFinal", "CalStdResPsiaInit",
                "CalStdResPsiaFinal", "SampleWarning", "SampleVolume", "SampleFlow", "SampleTime",
                "SampleSysPsiaInit", "SampleSysPsiaFinal", "SampleResPsiaInit", "SampleResPsiaFinal",
                "SweepPurgeVolume", "SweepPurgeFlow", "SweepPurgeTime", "SweepPurgeSysPsiaInit",
                "SweepPurgeSysPsiaFinal", "SweepPurgeResPsiaInit", "SweepPurgeResPsiaFinal",
                "M1M2TransferVolume", "M1M2TransferFlow", "M1M2TransferTime", "M1M2TransferSysPsiaInit",
                "M1M2TransferSysPsiaFinal", "M1M2TransferResPsiaInit", "M1M2TransferResPsiaFinal", "M1Preheat",
                "TrapM1", "TrapM1BulkHead", "TrapM2", "TrapM2BulkHead", "TrapM3", "TrapRotaryValvePlate",
                "Trap3TrappingTemperature", "Trap3PreheatTemperature", "Trap3DesorbTemperature",
                "Trap3BakeOutTemperature", "Trap4SampleLine", "M1M2M1", "M1M2M1BulkHead", "M1M2M2",
                "M2PreheatM2", "LN2FocusM2", "LN2FocusM2BulkHead", "LN2FocusM3", "InjectM3",
                "InjectGCTransferLine", "BakeOutM1", "BakeOutM1BulkHead", "BakeOutM2", "BakeOutM2BulkHead",
                "BakeOutM3", "BakeOutRotaryValvePlate", "ForwardBakeM1", "ForwardBakeM1BulkHead",
                "ForwardBakeM2", "ForwardBakeM2BulkHead", "ForwardBakeM3", "ForwardBakeRotaryValvePlate",
                "AS7650Gripper", "AS7650TransferLine", "AS7650Oven", "AS7650LoopValve", "RotASRotaryValve",
                "RotASTransferLine", "RotASSample", "COE", "SampleStartTime", "SampleEndTime", "AS_X", "AS_Y");
        }
    }
}
