/*
 * Builds a Telerik report for one header record by loading that header and its related flow,
 * zone-temperature, autosampler, step event, method and other-data-point records through
 * QAQCDataSource, then copying them into named report parameters. GetQAQCReport must be called
 * first: it fills the private fields, and the computed properties and SetReportParameters read
 * those fields. Before that call the dictionaries are null, so any computed property throws. A
 * header id of zero gets empty collections and new objects, so every lookup falls back to a
 * default-constructed record and the report shows blank values instead of failing.
 */
using Belrador.Common.Extensions.Mathematics;
using BelraRa.Data.Enums;
using BelraRa.Data.Models.DataSource;
using BelraRa.Data.Reports.QAQC;
using System;
using System.Collections.Generic;
using System.Linq;
using Telerik.Reporting;

namespace BelraRa.Data.Models.Reports.QAQCs
{
    /// <summary>
    /// Holds the loaded records in fields between GetQAQCReport and SetReportParameters. Each
    /// GetQAQCReport call replaces every field, so nothing from an earlier report is kept.
    /// </summary>
    internal sealed class CTSC2QAQCReportModel
    {
        /// <summary>
        /// Passed to a new QAQCDataSource on every GetQAQCReport call.
        /// </summary>
        private readonly string _ConnectionString;

        /// <summary>
        /// Created fresh inside GetQAQCReport and used only there.
        /// </summary>
        private QAQCDataSource _QAQCDataSource;
        private Header _Header;

        /// <summary>
        /// Autosampler, rotary autosampler and event records, all loaded for step "9".
        /// </summary>
        private AS7650 _AS7650;
        private ASRotary _ASRotary;
        private Event _Step9Event;

        /// <summary>
        /// Keyed by flow type. The Flow properties below return a new empty Flow when a type is
        /// absent.
        /// </summary>
        private IReadOnlyDictionary<FlowTypes, Flow> _FlowDictionary;
        /// <summary>
        /// Keyed by zone code strings such as "20A" or "7". The codes are hard-coded in the
        /// ZoneTemperature properties below.
        /// </summary>
        private IReadOnlyDictionary<string, ZoneTemperature> _ZoneTemperatureDictionary;
        /// <summary>
        /// Values keyed by report parameter name. SetReportParameters copies them into matching
        /// parameters before its fixed assignments, so a fixed assignment with the same name
        /// overwrites the method value.
        /// </summary>
        private IReadOnlyDictionary<string, string> _MethodDictionary;

        /// <summary>
        /// Lookup list used to find the type id whose Value is "IsContinueOnErrorEnabled" for the
        /// COE parameter.
        /// </summary>
        private List<OtherDataPointType> _OtherDataPointTypes;
        private List<OtherDataPoint> _OtherDataPoints;
        public CTSC2QAQCReportModel(string connectionString)
        {
            _ConnectionString = connectionString;
        }

        /// <summary>
        /// Assigned by GetQAQCReport. TrapZoneTemperature and SetReportParameters dereference it,
        /// so it must be set before they run.
        /// </summary>
        public Header Header
        {
            get => _Header;
            set => _Header = value;
        }

        /// <summary>
        /// Publicly settable, but GetQAQCReport overwrites it with the loaded values or an empty
        /// dictionary.
        /// </summary>
        public IReadOnlyDictionary<string, string> MethodDictionary
        {
            get => _MethodDictionary;
            set { _MethodDictionary = value; }
        }
        public AS7650 AS7650
        {
            get => _AS7650;
            private set => _AS7650 = value;
        }

        public ASRotary ASRotary
        {
            get => _ASRotary;
            private set => _ASRotary = value;
        }

        /// <summary>
        /// Each zone property returns the dictionary entry for its fixed code, or a new
        /// ZoneTemperature when the code is missing. Readers then see default members instead of a
        /// KeyNotFoundException. This property uses code "20A".
        /// </summary>
        public ZoneTemperature BakeOutZoneTemperature
        {
            get
            {
                if (_ZoneTemperatureDictionary.ContainsKey("20A"))
                    return _ZoneTemperatureDictionary["20A"];
                else
                    return new ZoneTemperature();
            }
        }

        /// <summary>
        /// Same fallback pattern with zone code "20B".
        /// </summary>
        public ZoneTemperature ForwardBakeZoneTemperature
        {
            get
            {
                if (_ZoneTemperatureDictionary.ContainsKey("20B"))
                    return _ZoneTemperatureDictionary["20B"];
                else
                    return new ZoneTemperature();
            }
        }
        /// <summary>
        /// Each flow property returns the entry for its FlowTypes value, or a new Flow when absent.
        /// A missing flow type therefore yields null or default volumes and pressures in the
        /// report.
        /// </summary>
        public Flow CalStdFlow
        {
            get
            {
                if (_FlowDictionary.ContainsKey(FlowTypes.CalibrationStandard))
                    return _FlowDictionary[FlowTypes.CalibrationStandard];
                else
                    return new Flow();
            }
        }

        /// <summary>
        /// Zone code "17"; its M4, M3 and GC transfer line values feed the inject and Trap3 desorb
        /// parameters.
        /// </summary>
        public ZoneTemperature InjectZoneTemperature
        {
            get
            {
                if (_ZoneTemperatureDictionary.ContainsKey("17"))
                    return _ZoneTemperatureDictionary["17"];
                else
                    return new ZoneTemperature();
            }
        }

        public Flow IntStdFlow
        {
            get
            {
                if (_FlowDictionary.ContainsKey(FlowTypes.InternalStandard))
                    return _FlowDictionary[FlowTypes.InternalStandard];
                else
                    return new Flow();
            }
        }

        /// <summary>
        /// Zone code "16"; feeds the LN2Focus parameters.
        /// </summary>
        public ZoneTemperature M2HoldZoneTemperature
        {
            get
            {
                if (_ZoneTemperatureDictionary.ContainsKey("16"))
                    return _ZoneTemperatureDictionary["16"];
                else
                    return new ZoneTemperature();
            }
        }

        public Flow M1M2TransferFlow
        {
            get
            {
                if (_FlowDictionary.ContainsKey(FlowTypes.M1M2))
                    return _FlowDictionary[FlowTypes.M1M2];
                else
                    return new Flow();
            }
        }

        /// <summary>
        /// Zone code "13A"; feeds the M1M2 temperature parameters.
        /// </summary>
        public ZoneTemperature M1M2TransferZoneTemperature
        {
            get
            {
                if (_ZoneTemperatureDictionary.ContainsKey("13A"))
                    return _ZoneTemperatureDictionary["13A"];
                else
                    return new ZoneTemperature();
            }
        }

        /// <summary>
        /// Zone code "12C"; feeds only the M1Preheat parameter.
        /// </summary>
        public ZoneTemperature M1PreheatZoneTemperature
        {
            get
            {
                if (_ZoneTemperatureDictionary.ContainsKey("12C"))
                    return _ZoneTemperatureDictionary["12C"];
                else
                    return new ZoneTemperature();
            }
        }

        /// <summary>
        /// Zone code "15"; feeds M2PreheatM2 and the Trap3 preheat temperature.
        /// </summary>
        public ZoneTemperature M2PreheatZoneTemperature
        {
            get
            {
                if (_ZoneTemperatureDictionary.ContainsKey("15"))
                    return _ZoneTemperatureDictionary["15"];
                else
                    return new ZoneTemperature();
            }
        }

        public List<OtherDataPoint> OtherDataPoints
        {
            get => _OtherDataPoints;
            private set => _OtherDataPoints = value;
        }

        public Flow SampleFlow
        {
            get
            {
                if (_FlowDictionary.ContainsKey(FlowTypes.Sample))
                    return _FlowDictionary[FlowTypes.Sample];
                else
                    return new Flow();
            }
        }

        public Event Step9
        {
            get => _Step9Event;
            private set => _Step9Event = value;
        }

        /// <summary>
        /// The sweep purge figures come from the Flush flow type.
        /// </summary>
        public Flow SweepPurgeFlow
        {
            get
            {
                if (_FlowDictionary.ContainsKey(FlowTypes.Flush))
                    return _FlowDictionary[FlowTypes.Flush];
                else
                    return new Flow();
            }
        }

        /// <summary>
        /// Chooses the zone from the header's calibration standard volume. A positive volume (e.g.
        /// 5) selects code "7"; zero or less selects "9". If the chosen code is missing, it returns
        /// an empty record without trying the other code.
        /// </summary>
        public ZoneTemperature TrapZoneTemperature
        {
            get
            {
                if (this.Header.CalibrationStandardVolume > 0)
                {
                    if (_ZoneTemperatureDictionary.ContainsKey("7"))
                        return _ZoneTemperatureDictionary["7"];
                }
                else
                {
                    if (_ZoneTemperatureDictionary.ContainsKey("9"))
                        return _ZoneTemperatureDictionary["9"];
                }

                return new ZoneTemperature();
            }
        }

        /// <summary>
        /// Loads every record for headerId, then builds and returns the populated report. The order
        /// matters because SetReportParameters reads only the fields set here.
        /// </summary>
        public Report GetQAQCReport(long headerId)
        {
            _QAQCDataSource = new QAQCDataSource(_ConnectionString);
            this.Header = _QAQCDataSource.GetHeader(headerId);
            // Loaded whether or not the header exists, so the COE lookup always has a list to
            // search.
            _OtherDataPointTypes = _QAQCDataSource.GetOtherDataPointTypes();

            // A HeaderId of 0 on the returned header is treated as no matching record. In that
            // case no dependent queries run.
            if (this.Header.HeaderId != 0)
            {
                _FlowDictionary = _QAQCDataSource.GetFlowDictionary(headerId);
                _ZoneTemperatureDictionary = _QAQCDataSource.GetZoneTemperatureDictionary(headerId);
                // The autosampler and event queries are all made for step "9", matching the
                // SampleStartTime and SampleEndTime parameters.
                _ASRotary = _QAQCDataSource.GetASRotary(headerId, "9");
                _AS7650 = _QAQCDataSource.GetAS7650(headerId, "9");
                _MethodDictionary = _QAQCDataSource.GetMethodDictionary(headerId);
                _Step9Event = _QAQCDataSource.GetEvent(headerId, "9");
                _OtherDataPoints = _QAQCDataSource.GetOtherDataPoints(headerId);

            }
            else
            {
                // Empty placeholders keep the later lookups free of null checks. Every computed
                // property then returns a new default record, and the report is filled with
                // blanks.
                _FlowDictionary = new Dictionary<FlowTypes, Flow>();
                _ZoneTemperatureDictionary = new Dictionary<string, ZoneTemperature>();
                _ASRotary = new ASRotary();
                _AS7650 = new AS7650();
                _MethodDictionary = new Dictionary<string, string>();
                _Step9Event = new Event();
                _OtherDataPoints = new List<OtherDataPoint>();
            }

            return SetReportParameters();
        }

        /// <summary>
        /// Formats as "front/back (setpoint)", with front and back passed through RoundNullables at
        /// 0 decimals. It returns null only when all three inputs are missing. A null setpoint
        /// interpolates as an empty string, giving "()".
        /// </summary>
        private string FormattedRotaryValve(double? front, double? back, double? setpoint)
        {
            if (!front.HasValue && !back.HasValue && !setpoint.HasValue)
                return null;
            else
            {
                return $"{front.RoundNullables(0)}/{back.RoundNullables(0)} ({setpoint})";
            }
        }

        /// <summary>
        /// Formats as "actual (setpoint)", with only the actual value rounded to the given
        /// decimals; the setpoint keeps its own default text. It returns null only when both are
        /// missing, so the nullable report parameter stays empty.
        /// </summary>
        private string FormattedValue(double? actual, double? setpoint, int decimals = 0)
        {
            if (!actual.HasValue && !setpoint.HasValue)
                return null;
            else
            {
                return $"{actual.RoundNullables(decimals)} ({setpoint})";
            }
        }

        /// <summary>
        /// Returns 1 as a warning flag when the value lies outside the tolerance around the
        /// setpoint, otherwise 0. A missing value or setpoint gives 0. The bounds are inclusive:
        /// with setpoint 10 and tolerance 2, a value of 12 gives 0 and 12.5 gives 1.
        /// </summary>
        private int ValidateAcceptableVolumeRange(double? value, double? setpoint)
        {
            if (!value.HasValue || !setpoint.HasValue)
                return 0;
            else
            {
                // Setpoints of 20 or less allow ±2.
                if (setpoint <= 20)
                {
                    if (value < setpoint - 2 || value > setpoint + 2)
                        return 1;
                }
                else if (setpoint > 20)
                {
                    if (value < setpoint - 4 || value > setpoint + 4)
                        return 1;
                }

                return 0;
            }
        }

        /// <summary>
        /// Creates the report, applies the method values, then assigns the fixed parameters from
        /// the header and the computed properties. Every parameter name used here must exist in
        /// CTSC2QAQCReport, or the indexer lookup fails.
        /// </summary>
        private Report SetReportParameters()
        {
            CTSC2QAQCReport report = new CTSC2QAQCReport();
            // The document name is the header id, "0" when no header was found.
            report.DocumentName = this.Header.HeaderId.ToString();

            // Runs over every parameter the report defines. It makes each one accept null, because
            // the formatting helpers and the RoundNullables calls can produce null.
            foreach (var item in report.ReportParameters)
            {
                item.Mergeable = false;
                item.AllowNull = true;

                // A failure while copying a method value marks only that parameter with the text
                // "Error", so the remaining parameters are still filled.
                try
                {
                    if (MethodDictionary.ContainsKey(item.Name))
                        report.ReportParameters[item.Name].Value = MethodDictionary[item.Name];
                }
                catch (Exception)
                {
                    report.ReportParameters[item.Name].Value = "Error";
                }
            }

            // These assignments come after the method loop, so they take priority over any method
            // value with the same name.
            report.ReportParameters["HeaderId"].Value = Header.HeaderId;
            report.ReportParameters["UniqueGuid"].Value = Header.UniqueGuid;
            report.ReportParameters["SequenceId"].Value = Header.SequenceID;
            report.ReportParameters["MethodName"].Value = Header.MethodName;
            report.ReportParameters["SampleName"].Value = Header.SampleName;
            report.ReportParameters["InjectTime"].Value = Header.InjectTime;
            report.ReportParameters["SoftwareVersion"].Value = Header.SoftwareVersion;
            report.ReportParameters["SystemId"].Value = Header.SystemID;
            report.ReportParameters["SerialNumber"].Value = Header.SerialNumber;
            report.ReportParameters["Inlet"].Value = Header.Inlet;
            report.ReportParameters["AutoSampler"].Value = Header.AutoSampler;
            report.ReportParameters["AutoSamplerPosition"].Value = Header.AutoSamplerPosition;
            // Volumes and flow rates show one decimal in the "actual (setpoint)" form.
            report.ReportParameters["IntStdVolume"].Value = FormattedValue(IntStdFlow.Volume, IntStdFlow.VolumeSetpoint, 1);
            report.ReportParameters["IntStdFlow"].Value = FormattedValue(IntStdFlow.FlowRate, IntStdFlow.FlowRateSetpoint, 1);
            // Converts the duration from seconds to minutes with two decimals in the current
            // culture, e.g. 90 seconds gives "1.50".
            report.ReportParameters["IntStdTime"].Value = TimeSpan.FromSeconds(IntStdFlow.DurationInSeconds).TotalMinutes.ToString("N2");
            report.ReportParameters["IntStdSysPsiaInit"].Value = IntStdFlow.InitialSystemPressure.RoundNullables(2);
            report.ReportParameters["IntStdSysPsiaFinal"].Value = IntStdFlow.FinalSystemPressure.RoundNullables(2);
            report.ReportParameters["IntStdResPsiaInit"].Value = IntStdFlow.InitialReservoirPressure.RoundNullables(2);
            report.ReportParameters["IntStdResPsiaFinal"].Value = IntStdFlow.FinalReservoirPressure.RoundNullables(2);
            // The warning flag compares the raw volume with the volume setpoint, before
            // formatting.
            report.ReportParameters["CalStdWarning"].Value = ValidateAcceptableVolumeRange(CalStdFlow.Volume, CalStdFlow.VolumeSetpoint);
            report.ReportParameters["CalStdVolume"].Value = FormattedValue(CalStdFlow.Volume, CalStdFlow.VolumeSetpoint, 1);
            report.ReportParameters["CalStdFlow"].Value = FormattedValue(CalStdFlow.FlowRate, CalStdFlow.FlowRateSetpoint, 1);
            report.ReportParameters["CalStdTime"].Value = TimeSpan.FromSeconds(CalStdFlow.DurationInSeconds).TotalMinutes.ToString("N2");
            report.ReportParameters["CalStdSysPsiaInit"].Value = CalStdFlow.InitialSystemPressure.RoundNullables(2);
            report.ReportParameters["CalStdSysPsiaFinal"].Value = CalStdFlow.FinalSystemPressure.RoundNullables(2);
            report.ReportParameters["CalStdResPsiaInit"].Value = CalStdFlow.InitialReservoirPressure.RoundNullables(2);
            report.ReportParameters["CalStdResPsiaFinal"].Value = CalStdFlow.FinalReservoirPressure.RoundNullables(2);
            report.ReportParameters["SampleWarning"].Value = ValidateAcceptableVolumeRange(SampleFlow.Volume, SampleFlow.VolumeSetpoint);
            report.ReportParameters["SampleVolume"].Value = FormattedValue(SampleFlow.Volume, SampleFlow.VolumeSetpoint, 1);
            report.ReportParameters["SampleFlow"].Value = FormattedValue(SampleFlow.FlowRate, SampleFlow.FlowRateSetpoint, 1);
            report.ReportParameters["SampleTime"].Value = TimeSpan.FromSeconds(SampleFlow.DurationInSeconds).TotalMinutes.ToString("N2");
            report.ReportParameters["SampleSysPsiaInit"].Value = SampleFlow.InitialSystemPressure.RoundNullables(2);
            report.ReportParameters["SampleSysPsiaFinal"].Value = SampleFlow.FinalSystemPressure.RoundNullables(2);
            report.ReportParameters["SampleResPsiaInit"].Value = SampleFlow.InitialReservoirPressure.RoundNullables(2);
            report.ReportParameters["SampleResPsiaFinal"].Value = SampleFlow.FinalReservoirPressure.RoundNullables(2);
            report.ReportParameters["SweepPurgeVolume"].Value = FormattedValue(SweepPurgeFlow.Volume, SweepPurgeFlow.VolumeSetpoint, 1);
            report.ReportParameters["SweepPurgeFlow"].Value = FormattedValue(SweepPurgeFlow.FlowRate, SweepPurgeFlow.FlowRateSetpoint, 1);
            report.ReportParameters["SweepPurgeTime"].Value = TimeSpan.FromSeconds(SweepPurgeFlow.DurationInSeconds).TotalMinutes.ToString("N2");
            report.ReportParameters["SweepPurgeSysPsiaInit"].Value = SweepPurgeFlow.InitialSystemPressure.RoundNullables(2);
            report.ReportParameters["SweepPurgeSysPsiaFinal"].Value = SweepPurgeFlow.FinalSystemPressure.RoundNullables(2);
            report.ReportParameters["SweepPurgeResPsiaInit"].Value = SweepPurgeFlow.InitialReservoirPressure.RoundNullables(2);
            report.ReportParameters["SweepPurgeResPsiaFinal"].Value = SweepPurgeFlow.FinalReservoirPressure.RoundNullables(2);
            report.ReportParameters["M1M2TransferVolume"].Value = FormattedValue(M1M2TransferFlow.Volume, M1M2TransferFlow.VolumeSetpoint, 1);
            report.ReportParameters["M1M2TransferFlow"].Value = FormattedValue(M1M2TransferFlow.FlowRate, M1M2TransferFlow.FlowRateSetpoint, 1);
            report.ReportParameters["M1M2TransferTime"].Value = TimeSpan.FromSeconds(M1M2TransferFlow.DurationInSeconds).TotalMinutes.ToString("N2");
            report.ReportParameters["M1M2TransferSysPsiaInit"].Value = M1M2TransferFlow.InitialSystemPressure.RoundNullables(2);
            report.ReportParameters["M1M2TransferSysPsiaFinal"].Value = M1M2TransferFlow.FinalSystemPressure.RoundNullables(2);
            report.ReportParameters["M1M2TransferResPsiaInit"].Value = M1M2TransferFlow.InitialReservoirPressure.RoundNullables(2);
            report.ReportParameters["M1M2TransferResPsiaFinal"].Value = M1M2TransferFlow.FinalReservoirPressure.RoundNullables(2);
            // Temperatures use FormattedValue's default of 0 decimals.
            report.ReportParameters["M1Preheat"].Value = FormattedValue(M1PreheatZoneTemperature.M1, M1PreheatZoneTemperature.M1Setpoint);
            // Each TrapZoneTemperature read repeats the header check and the dictionary lookup.
            // All trap parameters resolve to the same zone for the same header.
            report.ReportParameters["TrapM1"].Value = FormattedValue(TrapZoneTemperature.M1, TrapZoneTemperature.M1Setpoint);
            report.ReportParameters["TrapM1BulkHead"].Value = FormattedValue(TrapZoneTemperature.M1BulkHead, TrapZoneTemperature.M1BulkHeadSetpoint);
            report.ReportParameters["TrapM2"].Value = FormattedValue(TrapZoneTemperature.M2, TrapZoneTemperature.M2Setpoint);
            report.ReportParameters["TrapM2BulkHead"].Value = FormattedValue(TrapZoneTemperature.M2BulkHead, TrapZoneTemperature.M2BulkHeadSetpoint);
            // M3 is assigned unformatted and without a setpoint, unlike the neighbouring
            // temperatures.
            report.ReportParameters["TrapM3"].Value = TrapZoneTemperature.M3;
            // The plate string shows front and back readings, but only the front plate setpoint.
            report.ReportParameters["TrapRotaryValvePlate"].Value = FormattedRotaryValve(TrapZoneTemperature.FrontRotaryValvePlate, TrapZoneTemperature.BackRotaryValvePlate, TrapZoneTemperature.FrontRotaryValvePlateSetpoint);
            // The four Trap3 parameters all use M4, each from a different zone: trap, M2 preheat
            // "15", inject "17" and bake-out "20A".
            report.ReportParameters["Trap3TrappingTemperature"].Value = FormattedValue(TrapZoneTemperature.M4, TrapZoneTemperature.M4Setpoint);
            report.ReportParameters["Trap3PreheatTemperature"].Value = FormattedValue(M2PreheatZoneTemperature.M4, M2PreheatZoneTemperature.M4Setpoint);
            report.ReportParameters["Trap3DesorbTemperature"].Value = FormattedValue(InjectZoneTemperature.M4, InjectZoneTemperature.M4Setpoint);
            report.ReportParameters["Trap3BakeOutTemperature"].Value = FormattedValue(BakeOutZoneTemperature.M4, BakeOutZoneTemperature.M4Setpoint);
            report.ReportParameters["Trap4SampleLine"].Value = FormattedValue(TrapZoneTemperature.SampleTransferLine, TrapZoneTemperature.SampleTransferLineSetpoint);
            report.ReportParameters["M1M2M1"].Value = FormattedValue(M1M2TransferZoneTemperature.M1, M1M2TransferZoneTemperature.M1Setpoint);
            report.ReportParameters["M1M2M1BulkHead"].Value = FormattedValue(M1M2TransferZoneTemperature.M1BulkHead, M1M2TransferZoneTemperature.M1BulkHeadSetpoint);
            report.ReportParameters["M1M2M2"].Value = FormattedValue(M1M2TransferZoneTemperature.M2, M1M2TransferZoneTemperature.M2Setpoint);
            report.ReportParameters["M2PreheatM2"].Value = FormattedValue(M2PreheatZoneTemperature.M2, M2PreheatZoneTemperature.M2Setpoint);
            report.ReportParameters["LN2FocusM2"].Value = FormattedValue(M2HoldZoneTemperature.M2, M2HoldZoneTemperature.M2Setpoint);
            report.ReportParameters["LN2FocusM2BulkHead"].Value = FormattedValue(M2HoldZoneTemperature.M2BulkHead, M2HoldZoneTemperature.M2BulkHeadSetpoint);
            report.ReportParameters["LN2FocusM3"].Value = FormattedValue(M2HoldZoneTemperature.M3, M2HoldZoneTemperature.M3Setpoint);
            report.ReportParameters["InjectM3"].Value = FormattedValue(InjectZoneTemperature.M3, InjectZoneTemperature.M3Setpoint);
            report.ReportParameters["InjectGCTransferLine"].Value = FormattedValue(InjectZoneTemperature.GCTransferLine, InjectZoneTemperature.GCTransferLineSetpoint);
            report.ReportParameters["BakeOutM1"].Value = FormattedValue(BakeOutZoneTemperature.M1, BakeOutZoneTemperature.M1Setpoint);
            report.ReportParameters["BakeOutM1BulkHead"].Value = FormattedValue(BakeOutZoneTemperature.M1BulkHead, BakeOutZoneTemperature.M1BulkHeadSetpoint);
            report.ReportParameters["BakeOutM2"].Value = FormattedValue(BakeOutZoneTemperature.M2, BakeOutZoneTemperature.M2Setpoint);
            report.ReportParameters["BakeOutM2BulkHead"].Value = FormattedValue(BakeOutZoneTemperature.M2BulkHead, BakeOutZoneTemperature.M2BulkHeadSetpoint);
            // Assigned unformatted, as for TrapM3.
            report.ReportParameters["BakeOutM3"].Value = BakeOutZoneTemperature.M3;
            report.ReportParameters["BakeOutRotaryValvePlate"].Value = FormattedRotaryValve(BakeOutZoneTemperature.FrontRotaryValvePlate, BakeOutZoneTemperature.BackRotaryValvePlate, BakeOutZoneTemperature.FrontRotaryValvePlateSetpoint);
            report.ReportParameters["ForwardBakeM1"].Value = FormattedValue(ForwardBakeZoneTemperature.M1, ForwardBakeZoneTemperature.M1Setpoint);
            report.ReportParameters["ForwardBakeM1BulkHead"].Value = FormattedValue(ForwardBakeZoneTemperature.M1BulkHead, ForwardBakeZoneTemperature.M1BulkHeadSetpoint);
            report.ReportParameters["ForwardBakeM2"].Value = FormattedValue(ForwardBakeZoneTemperature.M2, ForwardBakeZoneTemperature.M2Setpoint);
            report.ReportParameters["ForwardBakeM2BulkHead"].Value = FormattedValue(ForwardBakeZoneTemperature.M2BulkHead, ForwardBakeZoneTemperature.M2BulkHeadSetpoint);
            report.ReportParameters["ForwardBakeM3"].Value = ForwardBakeZoneTemperature.M3;
            report.ReportParameters["ForwardBakeRotaryValvePlate"].Value = FormattedRotaryValve(ForwardBakeZoneTemperature.FrontRotaryValvePlate, ForwardBakeZoneTemperature.BackRotaryValvePlate, ForwardBakeZoneTemperature.FrontRotaryValvePlateSetpoint);
            // The autosampler values were loaded for step "9", or are empty when no header was
            // found.
            report.ReportParameters["AS7650Gripper"].Value = FormattedValue(AS7650.Gripper, AS7650.GripperSetpoint);
            report.ReportParameters["AS7650TransferLine"].Value = FormattedValue(AS7650.TransferLine, AS7650.TransferLineSetpoint);
            report.ReportParameters["AS7650Oven"].Value = FormattedValue(AS7650.Oven, AS7650.OvenSetpoint);
            report.ReportParameters["AS7650LoopValve"].Value = FormattedValue(AS7650.LoopValve, AS7650.LoopValveSetpoint);
            // The rotary autosampler values were also loaded for step "9".
            report.ReportParameters["RotASRotaryValve"].Value = FormattedValue(ASRotary.RotaryValve, ASRotary.RotaryValveSetpoint);
            report.ReportParameters["RotASTransferLine"].Value = FormattedValue(ASRotary.TransferLine, ASRotary.TransferLineSetpoint);
            report.ReportParameters["RotASSample"].Value = FormattedValue(ASRotary.Sample, ASRotary.SampleSetpoint);
            // Finds the type id whose Value is "IsContinueOnErrorEnabled", then takes the first
            // other data point with that id. If either First finds nothing, the exception is
            // swallowed and COE keeps whatever value it already held, possibly one copied from the
            // method dictionary.
            try
            {
                report.ReportParameters["COE"].Value = OtherDataPoints.Where(x => x.OtherDataPointTypeId == _OtherDataPointTypes.Where(i => i.Value == "IsContinueOnErrorEnabled").First().OtherDataPointTypeId).First().Value;
            }
            catch (Exception)
            { }
            // Start and end times come from the step "9" event, default values when it was not
            // loaded.
            report.ReportParameters["SampleStartTime"].Value = Step9.StartTime;
            report.ReportParameters["SampleEndTime"].Value = Step9.EndTime;

            // Autosampler X and Y positions use the same "actual (setpoint)" form with 0 decimals.
            report.ReportParameters["AS_X"].Value = FormattedValue(AS7650.X, AS7650.XSetpoint);
            report.ReportParameters["AS_Y"].Value = FormattedValue(AS7650.Y, AS7650.YSetpoint);

            return report;
        }
    }
}
