/*
 * Builds a filled-in Telerik CTSQAQCReport for one header id. GetQAQCReport opens a QAQCDataSource
 * on the stored connection string and loads the header and the other-data-point types. If a header
 * row was found it also loads flows, zone temperatures, autosampler readings, method values, the
 * step event and other data points; if not, it puts empty objects in their place.
 * SetReportParameters then reads all of these through the properties below and writes each report
 * parameter. The dictionary-backed properties only work after GetQAQCReport has run, because
 * before that the dictionaries are null.
 */
using BelraRa.Data.Models.DataSource;
using BelraRa.Data.Reports.QAQC;
using System;
using System.Collections.Generic;
using System.Linq;
using Telerik.Reporting;
using static Belrador.Common.Extensions.Mathematics.MathematicsExtensions;
using BelraRa.Data.Enums;

namespace BelraRa.Data.Models.Reports.QAQCs
{
    /// <summary>
    /// Keeps the data for one report build in fields. GetQAQCReport fills every field before
    /// SetReportParameters reads them, so the properties always show whichever headerId was loaded
    /// last.
    /// </summary>
    internal sealed class CTSQAQCReportModel
    {
        /// <summary>
        /// Set once by the constructor and used to open a new QAQCDataSource on every GetQAQCReport
        /// call.
        /// </summary>
        private string _ConnectionString;
        /// <summary>
        /// Replaced on each GetQAQCReport call and only used inside that method.
        /// </summary>
        private QAQCDataSource _QAQCDataSource;
        private Header _Header;
        private AS7650 _AS7650;
        private ASRotary _ASRotary;
        /// <summary>
        /// Event loaded with the "9" argument. Step9 exposes it, and the report takes
        /// SampleStartTime and SampleEndTime from it.
        /// </summary>
        private Event _Step9Event;
        /// <summary>
        /// Keyed by FlowTypes, and each Flow property below reads one entry. It is null until the
        /// first GetQAQCReport call, so reading those properties earlier throws.
        /// </summary>
        private IReadOnlyDictionary<FlowTypes, Flow> _FlowDictionary;
        /// <summary>
        /// Keyed by zone strings such as "17" or "13A", and each ZoneTemperature property reads one
        /// fixed key.
        /// </summary>
        private IReadOnlyDictionary<string, ZoneTemperature> _ZoneTemperatureDictionary;
        /// <summary>
        /// Any entry whose key equals a report parameter name is copied straight into that
        /// parameter by the first loop of SetReportParameters.
        /// </summary>
        private IReadOnlyDictionary<string, string> _MethodDictionary;
        /// <summary>
        /// Loaded on every call, even when HeaderId is 0, and only used to find the type id for the
        /// COE lookup.
        /// </summary>
        private List<OtherDataPointType> _OtherDataPointTypes;
        /// <summary>
        /// SetReportParameters takes the first type whose Value is "IsContinueOnErrorEnabled" and
        /// then the first point with that type id; that point's Value becomes COE. If no such type
        /// or point exists, First throws, the empty catch swallows it, and COE keeps whatever the
        /// method loop or the report default gave it.
        /// </summary>
        private List<OtherDataPoint> _OtherDataPoints;

        public CTSQAQCReportModel(string connectionString)
        {
            _ConnectionString = connectionString;
        }

        /// <summary>
        /// Loads everything for headerId and returns a newly built report. Each call replaces every
        /// field above, so a second call on the same instance drops the first call's data.
        /// </summary>
        public Report GetQAQCReport(long headerId)
        {
            _QAQCDataSource = new QAQCDataSource(_ConnectionString);
            // Assigned through the Header property. Both the HeaderId check below and the report's
            // header block read it.
            Header = _QAQCDataSource.GetHeader(headerId);
            _OtherDataPointTypes = _QAQCDataSource.GetOtherDataPointTypes();
            // The detail tables are loaded only when a header row was found. With HeaderId 0 these
            // fields are set to empty values, and SetReportParameters still runs.
            if (Header.HeaderId != 0)
            {
                _FlowDictionary = _QAQCDataSource.GetFlowDictionary(headerId);
                _ZoneTemperatureDictionary = _QAQCDataSource.GetZoneTemperatureDictionary(headerId);
                _ASRotary = _QAQCDataSource.GetASRotary(headerId, "9");
                _AS7650 = _QAQCDataSource.GetAS7650(headerId, "9");
                _MethodDictionary = _QAQCDataSource.GetMethodDictionary(headerId);
                _Step9Event = _QAQCDataSource.GetEvent(headerId, "9");
                _OtherDataPoints = _QAQCDataSource.GetOtherDataPoints(headerId);
            }
            else
            {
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

        #region Fields

        /// <summary>
        /// A value set here before GetQAQCReport is overwritten there. A value set afterwards only
        /// reaches a report built by a later GetQAQCReport call, because SetReportParameters is
        /// only called from there.
        /// </summary>
        public Header Header { get => _Header; set => _Header = value; }

        public IReadOnlyDictionary<string, string> MethodDictionary { get => _MethodDictionary; set => _MethodDictionary = value; }

        public AS7650 AS7650 { get => _AS7650; private set => _AS7650 = value; }

        public ASRotary ASRotary { get => _ASRotary; private set => _ASRotary = value; }

        /// <summary>
        /// Reads zone key "20A". When the key is missing, a new ZoneTemperature is returned, so the
        /// report gets that object's default values instead of a KeyNotFoundException. Each access
        /// repeats the lookup, and each miss creates another new object; the other zone and flow
        /// properties follow the same pattern.
        /// </summary>
        public ZoneTemperature BakeOutZoneTemperature
        {
            get
            {
                if (_ZoneTemperatureDictionary.ContainsKey("20A")) return _ZoneTemperatureDictionary["20A"];
                return new ZoneTemperature();
            }
        }

        /// <summary>
        /// Keyed by FlowTypes.CalibrationStandard. Its Volume and VolumeSetpoint also feed the
        /// CalStdWarning flag.
        /// </summary>
        public Flow CalStdFlow
        {
            get
            {
                if (_FlowDictionary.ContainsKey(FlowTypes.CalibrationStandard)) return _FlowDictionary[FlowTypes.CalibrationStandard];
                return new Flow();
            }
        }

        /// <summary>
        /// Zone key "17", which supplies the InjectM3 and InjectGCTransferLine parameters.
        /// </summary>
        public ZoneTemperature InjectZoneTemperature
        {
            get
            {
                if (_ZoneTemperatureDictionary.ContainsKey("17")) return _ZoneTemperatureDictionary["17"];
                return new ZoneTemperature();
            }
        }

        /// <summary>
        /// Keyed by FlowTypes.InternalStandard, which feeds every IntStd parameter.
        /// </summary>
        public Flow IntStdFlow
        {
            get
            {
                if (_FlowDictionary.ContainsKey(FlowTypes.InternalStandard)) return _FlowDictionary[FlowTypes.InternalStandard];
                return new Flow();
            }
        }

        /// <summary>
        /// Zone key "16", which feeds the three LN2Focus parameters.
        /// </summary>
        public ZoneTemperature M2HoldZoneTemperature
        {
            get
            {
                if (_ZoneTemperatureDictionary.ContainsKey("16")) return _ZoneTemperatureDictionary["16"];
                return new ZoneTemperature();
            }
        }

        /// <summary>
        /// Keyed by FlowTypes.M1M2, which feeds the M1M2Transfer volume, flow, time and pressure
        /// parameters.
        /// </summary>
        public Flow M1M2TransferFlow
        {
            get
            {
                if (_FlowDictionary.ContainsKey(FlowTypes.M1M2)) return _FlowDictionary[FlowTypes.M1M2];
                return new Flow();
            }
        }

        /// <summary>
        /// Zone key "13A", which feeds M1M2M1, M1M2M1BulkHead and M1M2M2.
        /// </summary>
        public ZoneTemperature M1M2TransferZoneTemperature
        {
            get
            {
                if (_ZoneTemperatureDictionary.ContainsKey("13A")) return _ZoneTemperatureDictionary["13A"];
                return new ZoneTemperature();
            }
        }

        /// <summary>
        /// Zone key "15". Only its M2 reading is used, for M2PreheatM2.
        /// </summary>
        public ZoneTemperature M2PreheatZoneTemperature
        {
            get
            {
                if (_ZoneTemperatureDictionary.ContainsKey("15")) return _ZoneTemperatureDictionary["15"];
                return new ZoneTemperature();
            }
        }

        /// <summary>
        /// Zone key "12E". Only its M1 reading is used, for M1Preheat.
        /// </summary>
        public ZoneTemperature M1PreheatZoneTemperature
        {
            get
            {
                if (_ZoneTemperatureDictionary.ContainsKey("12E")) return _ZoneTemperatureDictionary["12E"];
                return new ZoneTemperature();
            }
        }

        /// <summary>
        /// When HeaderId is 0 this is an empty list, so the COE lookup finds nothing and COE is not
        /// set from it.
        /// </summary>
        public List<OtherDataPoint> OtherDataPoints { get => _OtherDataPoints; private set => _OtherDataPoints = value; }

        /// <summary>
        /// Keyed by FlowTypes.Sample. Its Volume and VolumeSetpoint also feed the SampleWarning
        /// flag.
        /// </summary>
        public Flow SampleFlow
        {
            get
            {
                if (_FlowDictionary.ContainsKey(FlowTypes.Sample)) return _FlowDictionary[FlowTypes.Sample];
                return new Flow();
            }
        }

        public Event Step9 { get => _Step9Event; private set => _Step9Event = value; }

        /// <summary>
        /// Keyed by FlowTypes.Flush, which feeds every SweepPurge parameter.
        /// </summary>
        public Flow SweepPurgeFlow
        {
            get
            {
                if (_FlowDictionary.ContainsKey(FlowTypes.Flush)) return _FlowDictionary[FlowTypes.Flush];
                return new Flow();
            }
        }

        /// <summary>
        /// Picks the zone key from the header: a CalibrationStandardVolume above 0 selects "7",
        /// otherwise "9". For example, a volume of 10 reads zone "7" and a volume of 0 reads zone
        /// "9". If the chosen key is missing, a new empty ZoneTemperature is returned.
        /// </summary>
        public ZoneTemperature TrapZoneTemperature
        {
            get
            {
                if (Header.CalibrationStandardVolume > 0)
                {
                    if (_ZoneTemperatureDictionary != null && _ZoneTemperatureDictionary.ContainsKey("7")) return _ZoneTemperatureDictionary["7"];
                }
                else
                {
                    if (_ZoneTemperatureDictionary != null && _ZoneTemperatureDictionary.ContainsKey("9")) return _ZoneTemperatureDictionary["9"];
                }
                return new ZoneTemperature();
            }
        }

        #endregion Fields

        #region Private Methods

        /// <summary>
        /// Builds "front/back (setpoint)". The format places argument 2, the rounded back value,
        /// after the slash and argument 1, the unrounded setpoint, in parentheses. It returns null
        /// only when all three inputs are null.
        /// </summary>
        private string FormattedRotaryValve(double? front, double? back, double? setpoint)
        {
            if (front == null && back == null && setpoint == null) return null;
            return string.Format("{0}/{2} ({1})", front.RoundNullables(), setpoint, back.RoundNullables());
        }

        /// <summary>
        /// Returns "actual (setpoint)", with actual passed through RoundNullables at the given
        /// decimals and setpoint printed as is. It returns null only when both are null. Flow and
        /// volume calls pass 1; temperature and autosampler calls use the default 0.
        /// </summary>
        private string FormattedValue(double? actual, double? setpoint, int decimals = 0)
        {
            if (actual == null && setpoint == null) return null;
            return string.Format("{0} ({1})", actual.RoundNullables(decimals), setpoint);
        }

        /// <summary>
        /// Validate if a range is acceptable. 2 cc for 20 cc set point. 4 cc for 40cc setpoint.
        /// </summary>
        /// <param name="value">Value to evaluate.</param>
        /// <param name="setpoint">The setpoint value.</param>
        /// <returns>1, if not within range. 0 if within range.</returns>
        private int ValidateAcceptableVolumeRange(double? value, double? setpoint)
        {
            // A missing value or setpoint counts as within range, so no warning flag is raised.
            if (value == null || setpoint == null) return 0;
            // A setpoint up to and including 20 allows plus or minus 2. With setpoint 20, both 18
            // and 22 pass, while 17.9 returns 1.
            if ((setpoint.Value <= 20) && (value < (setpoint - 2) || value > (setpoint + 2))) return 1;
            // A setpoint above 20 allows plus or minus 4. With setpoint 40, 36 passes and 35
            // returns 1. A setpoint of 21 also gets this wider band.
            if ((setpoint.Value > 20) && (value < (setpoint - 4) || value > (setpoint + 4))) return 1;
            return 0;
        }

        /// <summary>
        /// Creates a new CTSQAQCReport and fills its parameters in two passes. The first pass
        /// copies every MethodDictionary entry whose key matches a parameter name; the second
        /// assigns fixed header, flow, temperature and autosampler values. Because the fixed
        /// assignments run second, they overwrite any method value with the same parameter name.
        /// </summary>
        private Report SetReportParameters()
        {
            CTSQAQCReport CTSReport = new CTSQAQCReport();
            // The document is named after the header id as text, so a missing header produces a
            // document named "0".
            CTSReport.DocumentName = this.Header.HeaderId.ToString();

            //Set all the stuff in the ReportParameters from Calibration Factors to the bottom of the report.
            foreach (ReportParameter param in CTSReport.ReportParameters)
            {
                param.Mergeable = false;
                //Allow nulls. This prevents an exception if the script changes in midproduction
                //and a new RP appears in the report. A crash is not worth it.
                param.AllowNull = true;
                try
                {
                    // A method value is copied only when its key exactly matches the parameter
                    // name. Unmatched parameters keep their defaults until the fixed assignments
                    // below.
                    if (this.MethodDictionary.ContainsKey(param.Name))
                        CTSReport.ReportParameters[param.Name].Value = this.MethodDictionary[param.Name];
                }
                catch (Exception)
                {
                    // Any exception during the lookup or assignment, including one from a null
                    // MethodDictionary, marks only this parameter as "Error"; the loop then
                    // continues with the next parameter.
                    CTSReport.ReportParameters[param.Name].Value = "Error";
                }
            }

            //Set the top of the report header info from the database
            CTSReport.ReportParameters["HeaderId"].Value = this.Header.HeaderId;
            // These values go in unformatted, taken straight from the Header object loaded in
            // GetQAQCReport.
            CTSReport.ReportParameters["UniqueGuid"].Value = this.Header.UniqueGuid;
            CTSReport.ReportParameters["SequenceId"].Value = this.Header.SequenceID;
            CTSReport.ReportParameters["MethodName"].Value = this.Header.MethodName;
            CTSReport.ReportParameters["SampleName"].Value = this.Header.SampleName;
            CTSReport.ReportParameters["InjectTime"].Value = this.Header.InjectTime;
            CTSReport.ReportParameters["SoftwareVersion"].Value = this.Header.SoftwareVersion;
            CTSReport.ReportParameters["SystemId"].Value = this.Header.SystemID;
            CTSReport.ReportParameters["SerialNumber"].Value = this.Header.SerialNumber;
            CTSReport.ReportParameters["Inlet"].Value = this.Header.Inlet;
            CTSReport.ReportParameters["AutoSampler"].Value = this.Header.AutoSampler;
            CTSReport.ReportParameters["AutoSamplerPosition"].Value = this.Header.AutoSamplerPosition;

            //Internal Standard
            CTSReport.ReportParameters["IntStdVolume"].Value = FormattedValue(IntStdFlow.Volume, IntStdFlow.VolumeSetpoint, 1);
            CTSReport.ReportParameters["IntStdFlow"].Value = FormattedValue(IntStdFlow.FlowRate, IntStdFlow.FlowRateSetpoint, 1);
            // The duration in seconds is shown as minutes with two decimals in the current
            // culture's "N2" format; for example, 90 seconds gives "1.50". The same conversion is
            // used for every flow block below.
            CTSReport.ReportParameters["IntStdTime"].Value = TimeSpan.FromSeconds(IntStdFlow.DurationInSeconds).TotalMinutes.ToString("N2");
            // Pressures are rounded to two places through RoundNullables, and this pattern repeats
            // for each flow block.
            CTSReport.ReportParameters["IntStdSysPsiaInit"].Value = IntStdFlow.InitialSystemPressure.RoundNullables(2);
            CTSReport.ReportParameters["IntStdSysPsiaFinal"].Value = IntStdFlow.FinalSystemPressure.RoundNullables(2);
            CTSReport.ReportParameters["IntStdResPsiaInit"].Value = IntStdFlow.InitialReservoirPressure.RoundNullables(2);
            CTSReport.ReportParameters["IntStdResPsiaFinal"].Value = IntStdFlow.FinalReservoirPressure.RoundNullables(2);

            //Calibration Standard
            CTSReport.ReportParameters["CalStdWarning"].Value = ValidateAcceptableVolumeRange(CalStdFlow.Volume, CalStdFlow.VolumeSetpoint);
            // CalStdWarning, set just above, is the 0 or 1 result of ValidateAcceptableVolumeRange
            // on the same Volume and VolumeSetpoint formatted here.
            CTSReport.ReportParameters["CalStdVolume"].Value = FormattedValue(CalStdFlow.Volume, CalStdFlow.VolumeSetpoint, 1);
            CTSReport.ReportParameters["CalStdFlow"].Value = FormattedValue(CalStdFlow.FlowRate, CalStdFlow.FlowRateSetpoint, 1);
            CTSReport.ReportParameters["CalStdTime"].Value = TimeSpan.FromSeconds(CalStdFlow.DurationInSeconds).TotalMinutes.ToString("N2");
            CTSReport.ReportParameters["CalStdSysPsiaInit"].Value = CalStdFlow.InitialSystemPressure.RoundNullables(2);
            CTSReport.ReportParameters["CalStdSysPsiaFinal"].Value = CalStdFlow.FinalSystemPressure.RoundNullables(2);
            CTSReport.ReportParameters["CalStdResPsiaInit"].Value = CalStdFlow.InitialReservoirPressure.RoundNullables(2);
            CTSReport.ReportParameters["CalStdResPsiaFinal"].Value = CalStdFlow.FinalReservoirPressure.RoundNullables(2);

            //Sample
            CTSReport.ReportParameters["SampleWarning"].Value = ValidateAcceptableVolumeRange(SampleFlow.Volume, SampleFlow.VolumeSetpoint);
            // SampleWarning, set just above, works the same way on the sample flow's Volume and
            // VolumeSetpoint.
            CTSReport.ReportParameters["SampleVolume"].Value = FormattedValue(SampleFlow.Volume, SampleFlow.VolumeSetpoint, 1);
            CTSReport.ReportParameters["SampleFlow"].Value = FormattedValue(SampleFlow.FlowRate, SampleFlow.FlowRateSetpoint, 1);
            CTSReport.ReportParameters["SampleTime"].Value = TimeSpan.FromSeconds(SampleFlow.DurationInSeconds).TotalMinutes.ToString("N2");
            CTSReport.ReportParameters["SampleSysPsiaInit"].Value = SampleFlow.InitialSystemPressure.RoundNullables(2);
            CTSReport.ReportParameters["SampleSysPsiaFinal"].Value = SampleFlow.FinalSystemPressure.RoundNullables(2);
            CTSReport.ReportParameters["SampleResPsiaInit"].Value = SampleFlow.InitialReservoirPressure.RoundNullables(2);
            CTSReport.ReportParameters["SampleResPsiaFinal"].Value = SampleFlow.FinalReservoirPressure.RoundNullables(2);

            //Sweep/Purge
            CTSReport.ReportParameters["SweepPurgeVolume"].Value = FormattedValue(SweepPurgeFlow.Volume, SweepPurgeFlow.VolumeSetpoint, 1);
            CTSReport.ReportParameters["SweepPurgeFlow"].Value = FormattedValue(SweepPurgeFlow.FlowRate, SweepPurgeFlow.FlowRateSetpoint, 1);
            CTSReport.ReportParameters["SweepPurgeTime"].Value = TimeSpan.FromSeconds(SweepPurgeFlow.DurationInSeconds).TotalMinutes.ToString("N2");
            CTSReport.ReportParameters["SweepPurgeSysPsiaInit"].Value = SweepPurgeFlow.InitialSystemPressure.RoundNullables(2);
            CTSReport.ReportParameters["SweepPurgeSysPsiaFinal"].Value = SweepPurgeFlow.FinalSystemPressure.RoundNullables(2);
            CTSReport.ReportParameters["SweepPurgeResPsiaInit"].Value = SweepPurgeFlow.InitialReservoirPressure.RoundNullables(2);
            CTSReport.ReportParameters["SweepPurgeResPsiaFinal"].Value = SweepPurgeFlow.FinalReservoirPressure.RoundNullables(2);

            //M1M2 Transfer
            CTSReport.ReportParameters["M1M2TransferVolume"].Value = FormattedValue(M1M2TransferFlow.Volume, M1M2TransferFlow.VolumeSetpoint, 1);
            CTSReport.ReportParameters["M1M2TransferFlow"].Value = FormattedValue(M1M2TransferFlow.FlowRate, M1M2TransferFlow.FlowRateSetpoint, 1);
            CTSReport.ReportParameters["M1M2TransferTime"].Value = TimeSpan.FromSeconds(M1M2TransferFlow.DurationInSeconds).TotalMinutes.ToString("N2");
            CTSReport.ReportParameters["M1M2TransferSysPsiaInit"].Value = M1M2TransferFlow.InitialSystemPressure.RoundNullables(2);
            CTSReport.ReportParameters["M1M2TransferSysPsiaFinal"].Value = M1M2TransferFlow.FinalSystemPressure.RoundNullables(2);
            CTSReport.ReportParameters["M1M2TransferResPsiaInit"].Value = M1M2TransferFlow.InitialReservoirPressure.RoundNullables(2);
            CTSReport.ReportParameters["M1M2TransferResPsiaFinal"].Value = M1M2TransferFlow.FinalReservoirPressure.RoundNullables(2);

            //Preconc Trap Temperatures
            CTSReport.ReportParameters["TrapM1"].Value = FormattedValue(TrapZoneTemperature.M1, TrapZoneTemperature.M1Setpoint);
            // TrapZoneTemperature is re-evaluated on every line here, so each line repeats the
            // header check and the dictionary lookup.
            CTSReport.ReportParameters["TrapM1BulkHead"].Value = FormattedValue(TrapZoneTemperature.M1BulkHead, TrapZoneTemperature.M1BulkHeadSetpoint);
            CTSReport.ReportParameters["TrapM2"].Value = FormattedValue(TrapZoneTemperature.M2, TrapZoneTemperature.M2Setpoint);
            CTSReport.ReportParameters["TrapM2BulkHead"].Value = FormattedValue(TrapZoneTemperature.M2BulkHead, TrapZoneTemperature.M2BulkHeadSetpoint);
            // M3 is assigned as a raw value, with no setpoint and no rounding, unlike the other
            // trap lines.
            CTSReport.ReportParameters["TrapM3"].Value = TrapZoneTemperature.M3;
            // Only the front plate's setpoint is shown, in parentheses; the back plate reading
            // appears after the slash.
            CTSReport.ReportParameters["TrapRotaryValvePlate"].Value = FormattedRotaryValve(TrapZoneTemperature.FrontRotaryValvePlate, TrapZoneTemperature.BackRotaryValvePlate, TrapZoneTemperature.FrontRotaryValvePlateSetpoint);
            CTSReport.ReportParameters["Trap4SampleLine"].Value = FormattedValue(TrapZoneTemperature.SampleTransferLine, TrapZoneTemperature.SampleTransferLineSetpoint);

            //M1M2 Temperatures
            CTSReport.ReportParameters["M1M2M1"].Value = FormattedValue(M1M2TransferZoneTemperature.M1, M1M2TransferZoneTemperature.M1Setpoint);
            CTSReport.ReportParameters["M1M2M1BulkHead"].Value = FormattedValue(M1M2TransferZoneTemperature.M1BulkHead, M1M2TransferZoneTemperature.M1BulkHeadSetpoint);
            CTSReport.ReportParameters["M1M2M2"].Value = FormattedValue(M1M2TransferZoneTemperature.M2, M1M2TransferZoneTemperature.M2Setpoint);

            //M1 / M2 Preconc Temperatures
            CTSReport.ReportParameters["M1Preheat"].Value = FormattedValue(M1PreheatZoneTemperature.M1, M1PreheatZoneTemperature.M1Setpoint);
            CTSReport.ReportParameters["M2PreheatM2"].Value = FormattedValue(M2PreheatZoneTemperature.M2, M2PreheatZoneTemperature.M2Setpoint);

            //LN2 Temperatures
            CTSReport.ReportParameters["LN2FocusM2"].Value = FormattedValue(M2HoldZoneTemperature.M2, M2HoldZoneTemperature.M2Setpoint);
            CTSReport.ReportParameters["LN2FocusM2BulkHead"].Value = FormattedValue(M2HoldZoneTemperature.M2BulkHead, M2HoldZoneTemperature.M2BulkHeadSetpoint);
            CTSReport.ReportParameters["LN2FocusM3"].Value = FormattedValue(M2HoldZoneTemperature.M3, M2HoldZoneTemperature.M3Setpoint);

            //Inject Temperatures
            CTSReport.ReportParameters["InjectM3"].Value = FormattedValue(InjectZoneTemperature.M3, InjectZoneTemperature.M3Setpoint);
            CTSReport.ReportParameters["InjectGCTransferLine"].Value = FormattedValue(InjectZoneTemperature.GCTransferLine, InjectZoneTemperature.GCTransferLineSetpoint);

            //Bake Out Temperatures
            CTSReport.ReportParameters["BakeOutM1"].Value = FormattedValue(BakeOutZoneTemperature.M1, BakeOutZoneTemperature.M1Setpoint);
            CTSReport.ReportParameters["BakeOutM1BulkHead"].Value = FormattedValue(BakeOutZoneTemperature.M1BulkHead, BakeOutZoneTemperature.M1BulkHeadSetpoint);
            CTSReport.ReportParameters["BakeOutM2"].Value = FormattedValue(BakeOutZoneTemperature.M2, BakeOutZoneTemperature.M2Setpoint);
            CTSReport.ReportParameters["BakeOutM2BulkHead"].Value = FormattedValue(BakeOutZoneTemperature.M2BulkHead, BakeOutZoneTemperature.M2BulkHeadSetpoint);
            // As with TrapM3, the bake-out M3 reading is assigned raw, without a setpoint.
            CTSReport.ReportParameters["BakeOutM3"].Value = BakeOutZoneTemperature.M3;
            // Same front/back layout as TrapRotaryValvePlate, but taken from the "20A" zone.
            CTSReport.ReportParameters["BakeOutRotaryValvePlate"].Value = FormattedRotaryValve(BakeOutZoneTemperature.FrontRotaryValvePlate, BakeOutZoneTemperature.BackRotaryValvePlate, BakeOutZoneTemperature.FrontRotaryValvePlateSetpoint);

            //AS7650
            CTSReport.ReportParameters["AS7650Gripper"].Value = FormattedValue(AS7650.Gripper, AS7650.GripperSetpoint);
            CTSReport.ReportParameters["AS7650TransferLine"].Value = FormattedValue(AS7650.TransferLine, AS7650.TransferLineSetpoint);
            CTSReport.ReportParameters["AS7650Oven"].Value = FormattedValue(AS7650.Oven, AS7650.OvenSetpoint);
            // When HeaderId is 0, AS7650 is a new object, so these lines show its defaults, or
            // nothing if every reading and setpoint is null.
            CTSReport.ReportParameters["AS7650LoopValve"].Value = FormattedValue(AS7650.LoopValve, AS7650.LoopValveSetpoint);

            //ASRotary
            CTSReport.ReportParameters["RotASRotaryValve"].Value = FormattedValue(ASRotary.RotaryValve, ASRotary.RotaryValveSetpoint);
            CTSReport.ReportParameters["RotASTransferLine"].Value = FormattedValue(ASRotary.TransferLine, ASRotary.TransferLineSetpoint);
            // The rotary autosampler readings come from the object loaded with the "9" argument
            // and are formatted with the default 0 decimals.
            CTSReport.ReportParameters["RotASSample"].Value = FormattedValue(ASRotary.Sample, ASRotary.SampleSetpoint);

            //COE
            try { CTSReport.ReportParameters["COE"].Value = OtherDataPoints.Where(x => x.OtherDataPointTypeId ==
            _OtherDataPointTypes.Where(i => i.Value =="IsContinueOnErrorEnabled").First().OtherDataPointTypeId).First().Value;
} catch (Exception) { }
            //Sample Start and End Times
            CTSReport.ReportParameters["SampleStartTime"].Value = Step9.StartTime;
            // Both times come from the "9" event. When HeaderId is 0 that is a new Event, so both
            // parameters get its default values.
            CTSReport.ReportParameters["SampleEndTime"].Value = Step9.EndTime;

            //Agilent AS: XYZ
            CTSReport.ReportParameters["AS_X"].Value = FormattedValue(AS7650.X, AS7650.XSetpoint);
            // X and Y come from the same AS7650 object as the autosampler block above, formatted
            // with the default 0 decimals.
            CTSReport.ReportParameters["AS_Y"].Value = FormattedValue(AS7650.Y, AS7650.YSetpoint);

            // The report is returned with its parameter values set; this method does not render
            // it.
            return CTSReport;
        }

        #endregion Private Methods
    }
}
