/*
 * Builds a Telerik QA/QC report for one run. GetQAQCReport loads the header, flows, zone
 * temperatures, autosampler readings, method values, a step event and extra data points through
 * QAQCDataSource into instance fields, or sets empty values when the header id comes back as 0.
 * SetReportParameters then copies them into the report's named parameters. Zone and flow readings
 * go through properties that look up a fixed key and return a new empty object on a miss, so
 * absent data does not throw. Most readings become actual (setpoint) strings, times become
 * minutes, and sample and calibration volumes also get a range flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telerik.Reporting;
using Telerik.Reporting.Drawing;

using BelraRa.Data.Reports.QAQC;
using BelraRa.Data.Models.DataSource;
using Belrador.Common.Extensions.Mathematics;
using BelraRa.Data.Enums;

namespace BelraRa.Data.Models.Reports.QAQCs
{
    /// <summary>
    /// Holds the state for one report at a time. Each GetQAQCReport call overwrites every data
    /// field, so one instance must not serve two builds at once. The readings the properties expose
    /// always belong to the last header loaded.
    /// </summary>
    internal sealed class CTSC117QAQCReportModel
    {
        /// <summary>
        /// Kept only to build a QAQCDataSource inside GetQAQCReport; the constructor opens nothing
        /// and checks nothing.
        /// </summary>
        private string _ConnectionString;
        /// <summary>
        /// Replaced by a fresh data source on every GetQAQCReport call and read nowhere else in
        /// this class.
        /// </summary>
        private QAQCDataSource _QAQCDataSource;
        /// <summary>
        /// Backing field for Header. SetReportParameters and TrapZoneTemperature both read it, so
        /// it must be set before either runs.
        /// </summary>
        private Header _Header;
        private AS7650 _AS7650;
        private ASRotary _ASRotary;
        private Event _Step9Event;
        /// <summary>
        /// Flow readings keyed by FlowTypes. The five flow properties each look up one key and fall
        /// back to a new Flow when that key is absent.
        /// </summary>
        private IReadOnlyDictionary<FlowTypes, Flow> _FlowDictionary;
        /// <summary>
        /// Zone temperature readings keyed by zone code strings such as 13A or 19B. This is null
        /// until GetQAQCReport runs; after that it is either the loaded dictionary or an empty one,
        /// never null.
        /// </summary>
        private IReadOnlyDictionary<string, ZoneTemperature> _ZoneTemperatureDictionary;
        /// <summary>
        /// Values keyed by report parameter name; SetReportParameters copies every entry whose key
        /// matches a parameter of the report.
        /// </summary>
        private IReadOnlyDictionary<string, string> _MethodDictionary;

        /// <summary>
        /// Lookup list of data point types, loaded on every call even when no header is found. It
        /// is only searched for the type whose Value is IsContinueOnErrorEnabled.
        /// </summary>
        private List<OtherDataPointType> _OtherDataPointTypes;
        /// <summary>
        /// Extra run data points, matched to a type by OtherDataPointTypeId; empty when no header
        /// is found.
        /// </summary>
        private List<OtherDataPoint> _OtherDataPoints;

        /// <summary>
        /// Only stores the connection string; nothing is loaded until GetQAQCReport.
        /// </summary>
        public CTSC117QAQCReportModel(string connectionString)
        {
            _ConnectionString = connectionString;
        }

        /// <summary>
        /// The setter is public, but GetQAQCReport replaces the value with the loaded header on
        /// each call, so anything set beforehand is discarded.
        /// </summary>
        public Header Header
        {
            get { return _Header; }
            set { _Header = value; }
        }
        /// <summary>
        /// Also publicly settable, and likewise overwritten by GetQAQCReport with either the loaded
        /// dictionary or an empty one.
        /// </summary>
        public IReadOnlyDictionary<string, string> MethodDictionary
        {
            get { return _MethodDictionary; }
            set { _MethodDictionary = value; }
        }
        /// <summary>
        /// Autosampler readings loaded with key 9. This is null until GetQAQCReport runs and a new
        /// empty AS7650 when no header is found. It feeds the AS7650 parameters and also AS_X and
        /// AS_Y.
        /// </summary>
        public AS7650 AS7650
        {
            get { return _AS7650; }
            private set { _AS7650 = value; }
        }
        /// <summary>
        /// Rotary autosampler readings loaded with the same key 9, or an empty object when no
        /// header is found; they feed the RotAS parameters.
        /// </summary>
        public ASRotary ASRotary
        {
            get { return _ASRotary; }
            private set { _ASRotary = value; }
        }
        /// <summary>
        /// Zone 19B, or a new empty ZoneTemperature when the key is missing. Each zone property
        /// repeats this pattern. The dictionary is read on every access, so a miss yields a fresh
        /// empty object each time and never throws. Reading any of these properties before
        /// GetQAQCReport fails because the dictionary is still null.
        /// </summary>
        public ZoneTemperature BakeOutZoneTemperature
        {
            get
            {
                if (_ZoneTemperatureDictionary.ContainsKey("19B"))
                    return _ZoneTemperatureDictionary["19B"];
                else
                    return new ZoneTemperature();
            }
        }
        /// <summary>
        /// Zone 13C; its M4 pair fills C2DesorbTemperature.
        /// </summary>
        public ZoneTemperature C2C2CTransferZoneTemperature
        {
            get
            {
                if (_ZoneTemperatureDictionary.ContainsKey("13C"))
                    return _ZoneTemperatureDictionary["13C"];
                else
                    return new ZoneTemperature();
            }
        }



        /// <summary>
        /// Zone 11B; its M4 pair fills C2PurgingTemperature.
        /// </summary>
        public ZoneTemperature C2DryPurgeZoneTemperature
        {
            get
            {
                if (_ZoneTemperatureDictionary.ContainsKey("11B"))
                    return _ZoneTemperatureDictionary["11B"];
                else
                    return new ZoneTemperature();
            }
        }
        /// <summary>
        /// Zone 13B; its M4 pair fills C2PreheatTemperature.
        /// </summary>
        public ZoneTemperature C2TrapPreheatZoneTemperature
        {
            get
            {
                if (_ZoneTemperatureDictionary.ContainsKey("13B"))
                    return _ZoneTemperatureDictionary["13B"];
                else
                    return new ZoneTemperature();
            }
        }
        /// <summary>
        /// Zone 13E; its M3 pair fills C2FC2SeparationTemperature.
        /// </summary>
        public ZoneTemperature C2CPreheatZoneTemperature
        {
            get
            {
                if (_ZoneTemperatureDictionary.ContainsKey("13E"))
                    return _ZoneTemperatureDictionary["13E"];
                else
                    return new ZoneTemperature();
            }
        }
        /// <summary>
        /// Zone 13F, with the same empty-object fallback on a miss.
        /// </summary>
        public ZoneTemperature C2CC2FTransferZoneTemperature
        {
            get
            {
                if (_ZoneTemperatureDictionary.ContainsKey("13F"))
                    return _ZoneTemperatureDictionary["13F"];
                else
                    return new ZoneTemperature();
            }
        }
        /// <summary>
        /// Zone 16A; its M3 pair fills C2FPreheatTemperature.
        /// </summary>
        public ZoneTemperature C2FPreheatZoneTemperature
        {
            get
            {
                if (_ZoneTemperatureDictionary.ContainsKey("16A"))
                    return _ZoneTemperatureDictionary["16A"];
                else
                    return new ZoneTemperature();
            }
        }
        /// <summary>
        /// Zone 16B; its M3 pair fills C2FTransferTemperature.
        /// </summary>
        public ZoneTemperature C2FM2TransferZoneTemperature
        {
            get
            {
                if (_ZoneTemperatureDictionary.ContainsKey("16B"))
                    return _ZoneTemperatureDictionary["16B"];
                else
                    return new ZoneTemperature();
            }
        }
        /// <summary>
        /// Zone 19C feeds the ForwardBake parameters, including the unformatted M3 value and the
        /// rotary valve plate string.
        /// </summary>
        public ZoneTemperature ForwardBakeZoneTemperature
        {
            get
            {
                if (_ZoneTemperatureDictionary.ContainsKey("19C"))
                    return _ZoneTemperatureDictionary["19C"];
                else
                    return new ZoneTemperature();
            }
        }
        /// <summary>
        /// Zone 20; its M3 pair fills C2FBakeOutTemperature.
        /// </summary>
        public ZoneTemperature UltraLightBakeOutZoneTemperature
        {
            get
            {
                if (_ZoneTemperatureDictionary.ContainsKey("20"))
                    return _ZoneTemperatureDictionary["20"];
                else
                    return new ZoneTemperature();
            }
        }
        /// <summary>
        /// Flow of type CalibrationStandard, or a new empty Flow when absent. It feeds the CalStd
        /// parameters and CalStdWarning.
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
        /// Zone 17B. Its M3 pair is used for both C2FInjectionTemperature and InjectM3. Its M4 pair
        /// fills Trap3DesorbTemperature, and it also supplies the GC transfer line pair.
        /// </summary>
        public ZoneTemperature InjectZoneTemperature
        {
            get
            {
                if (_ZoneTemperatureDictionary.ContainsKey("17B"))
                    return _ZoneTemperatureDictionary["17B"];
                else
                    return new ZoneTemperature();
            }
        }
        /// <summary>
        /// Flow of type InternalStandard. It feeds the IntStd parameters, which unlike sample and
        /// calibration get no range flag.
        /// </summary>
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
        /// Zone 16 feeds the LN2Focus parameters for M2, the M2 bulkhead and M3.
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
        /// <summary>
        /// Flow of type M1M2; it feeds the M1M2Transfer volume, flow, time and pressure parameters.
        /// </summary>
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
        /// Zone 13A feeds the M1M2M1, M1M2M1BulkHead and M1M2M2 parameters.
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
        /// Zone 12C; only its M1 pair is used, for M1Preheat.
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
        /// Zone 17A. Its M4 pair fills Trap3PreheatTemperature and its M2 pair fills M2PreheatM2.
        /// </summary>
        public ZoneTemperature M2PreheatZoneTemperature
        {
            get
            {
                if (_ZoneTemperatureDictionary.ContainsKey("17A"))
                    return _ZoneTemperatureDictionary["17A"];
                else
                    return new ZoneTemperature();
            }
        }
        /// <summary>
        /// Null until GetQAQCReport runs; afterwards it is the loaded list or an empty one.
        /// </summary>
        public List<OtherDataPoint> OtherDataPoints
        {
            get { return _OtherDataPoints; }
            private set { _OtherDataPoints = value; }
        }
        /// <summary>
        /// Flow of type Sample; it feeds the Sample parameters and SampleWarning.
        /// </summary>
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

        /// <summary>
        /// Event loaded with key 9. Its start and end times fill SampleStartTime and SampleEndTime.
        /// </summary>
        public Event Step9
        {
            get { return _Step9Event; }
            private set { _Step9Event = value; }
        }
        /// <summary>
        /// Flow of type Flush, reported under the SweepPurge parameter names.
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
        /// Chooses the trap zone from the header. A calibration standard volume above 0 selects
        /// zone 7, and anything else, including exactly 0, selects zone 9. If the chosen key is
        /// missing, it does not try the other key; it returns an empty ZoneTemperature. Every Trap
        /// parameter, C2FTrappingTemperature and Trap4SampleLine read through this property, so
        /// Header must be loaded first.
        /// </summary>
        public ZoneTemperature TrapZoneTemperature
        {
            get
            {
                if (Header.CalibrationStandardVolume > 0)
                {
                    if (_ZoneTemperatureDictionary.ContainsKey("7"))
                        return _ZoneTemperatureDictionary["7"];
                }
                else
                {
                    if (_ZoneTemperatureDictionary.ContainsKey("9"))
                        return _ZoneTemperatureDictionary["9"];
                }

                // Reached when the selected key is absent, whichever branch ran.
                return new ZoneTemperature();
            }
        }

        /// <summary>
        /// Loads all run data, then builds the report. The per-run dictionaries and events are
        /// filled only when a header was found. If HeaderId is 0 they are set to empty values, so
        /// the report builds with blank readings.
        /// </summary>
        public Report GetQAQCReport(Int64 headerId)
        {
            // A new data source is made per call. The header is loaded first because its HeaderId
            // decides whether the remaining loads happen.
            _QAQCDataSource = new QAQCDataSource(_ConnectionString);
            Header = _QAQCDataSource.GetHeader(headerId);
            // Point types are loaded even when the header is missing, because the
            // continue-on-error lookup in SetReportParameters searches them.
            _OtherDataPointTypes = _QAQCDataSource.GetOtherDataPointTypes();

            // A HeaderId of 0 marks a header that was not found. The loads below use the headerId
            // argument, not Header.HeaderId.
            if (Header.HeaderId != 0)
            {
                _FlowDictionary = _QAQCDataSource.GetFlowDictionary(headerId);
                _ZoneTemperatureDictionary = _QAQCDataSource.GetZoneTemperatureDictionary(headerId);

                // The same key 9 selects the rotary and 7650 autosampler readings and the step
                // event below.
                _ASRotary = _QAQCDataSource.GetASRotary(headerId, "9");
                _AS7650 = _QAQCDataSource.GetAS7650(headerId, "9");
                _MethodDictionary = _QAQCDataSource.GetMethodDictionary(headerId);

                _Step9Event = _QAQCDataSource.GetEvent(headerId, "9");
                _OtherDataPoints = _QAQCDataSource.GetOtherDataPoints(headerId);
            }
            else
            {
                // Each field gets an empty, non-null value. This lets the property getters and
                // SetReportParameters run without null checks and still produce a report with
                // blank readings.
                _FlowDictionary = new Dictionary<FlowTypes, Flow>();
                _ZoneTemperatureDictionary = new Dictionary<string, ZoneTemperature>();
                _ASRotary = new ASRotary();
                _AS7650 = new AS7650();
                _MethodDictionary = new Dictionary<string, string>();
                _Step9Event = new Event();
                _OtherDataPoints = new List<OtherDataPoint>();
            }

            // Runs only after every field above is assigned, since the parameters are read from
            // them through the properties.
            return SetReportParameters();
        }

        /// <summary>
        /// Returns null only when all three inputs are null; otherwise it builds front/back
        /// (setpoint). The placeholders are out of argument order: {0} is the rounded front, {2}
        /// the rounded back and {1} the setpoint. So front 120, back 118 and setpoint 125 give
        /// 120/118 (125). A null setpoint leaves the parentheses empty, as in 120/118 ().
        /// </summary>
        private String FormattedRotaryValve(double? front, double? back, double? setpoint)
        {
            if (front == null && back == null && setpoint == null)
                return null;
            else
                return string.Format("{0}/{2} ({1})", front.RoundNullables(0), setpoint, back.RoundNullables(0));
        }
        /// <summary>
        /// Returns null when both values are null, so the report cell can stay empty. Otherwise it
        /// writes the actual rounded to the given places, then the setpoint in parentheses as
        /// passed, unrounded. Temperatures use the default 0 places, while flows and volumes pass
        /// 1. A null setpoint leaves the parentheses empty, as in 98 ().
        /// </summary>
        private String FormattedValue(double? actual, double? setpoint, int decimals = 0)
        {
            if (actual == null && setpoint == null)
                return null;
            else
                return string.Format("{0} ({1})", actual.RoundNullables(decimals), setpoint);
        }
        /// <summary>
        /// Flags a volume outside a band around its setpoint, with both bounds inclusive. The band
        /// is 2 either side for setpoints up to 20 and 4 either side above 20. For setpoint 20, a
        /// value of 18 passes and 17.9 returns 1. For setpoint 50, a value of 46 passes and 45.9
        /// returns 1.
        /// </summary>
        private Int32 ValidateAcceptableVolumeRange(double? value, double? setpoint)
        {
            //Output:
            // 0 = valid
            // 1 = not valid

            if (value != null && setpoint != null)
            {
                // The setpoint picks the band, and a setpoint of exactly 20 still uses the
                // narrower band of 2.
                if (setpoint <= 20 && (value < setpoint - 2 || value > setpoint + 2))
                {
                    return 1;
                }
                else if (setpoint > 20 && (value < setpoint - 4 || value > setpoint + 4))
                {
                    return 1;
                }
            }
            // Reached both for in-band readings and whenever either input is null, so missing data
            // is never flagged.
            return 0;
        }
        /// <summary>
        /// Creates the report and fills its parameters from the loaded state. First every parameter
        /// is made nullable and given any matching MethodDictionary value. The fixed assignments
        /// below then run, so a parameter set both ways ends with the fixed value. Call this only
        /// from GetQAQCReport, after the fields are loaded.
        /// </summary>
        private Report SetReportParameters()
        {
            var report = new CTSC117QAQCReport();

            // The header id names the document, so a header that was not found gives a document
            // named 0.
            report.DocumentName = Header.HeaderId.ToString();

            foreach (ReportParameter param in report.ReportParameters)
            {
                // Every parameter, not only those set below, is made non-mergeable and nullable.
                // AllowNull matters because FormattedValue and FormattedRotaryValve return null
                // for readings with no data.
                param.Mergeable = false;
                param.AllowNull = true;

                // A failure while copying one parameter only marks that parameter; the loop goes
                // on with the rest.
                try
                {
                    // Only keys equal to a parameter name are copied. Extra dictionary keys are
                    // ignored, and parameters with no key keep their default until the fixed
                    // assignments.
                    if (MethodDictionary.ContainsKey(param.Name))
                        report.ReportParameters[param.Name].Value = MethodDictionary[param.Name];
                }
                catch (Exception)
                {
                    // Writes the literal text Error into the parameter whose copy failed.
                    report.ReportParameters[param.Name].Value = "Error";
                }

            }

            // These assignments look parameters up by name, so each name here must match a
            // parameter defined on CTSC117QAQCReport.
            report.ReportParameters["HeaderId"].Value = Header.HeaderId;
            report.ReportParameters["UniqueGuid"].Value = Header.UniqueGuid;
            report.ReportParameters["SequenceId"].Value = Header.SequenceID;

            // Header text fields are copied as loaded, with no formatting or rounding.
            report.ReportParameters["MethodName"].Value = Header.MethodName;
            report.ReportParameters["SampleName"].Value = Header.SampleName;
            report.ReportParameters["InjectTime"].Value = Header.InjectTime;
            report.ReportParameters["SoftwareVersion"].Value = Header.SoftwareVersion;
            report.ReportParameters["SystemId"].Value = Header.SystemID;
            report.ReportParameters["SerialNumber"].Value = Header.SerialNumber;

            // Inlet and autosampler fields are copied unformatted as well; the autosampler
            // temperature readings come further down.
            report.ReportParameters["Inlet"].Value = Header.Inlet;
            report.ReportParameters["AutoSampler"].Value = Header.AutoSampler;
            report.ReportParameters["AutoSamplerPosition"].Value = Header.AutoSamplerPosition;

            //C2 purging temeperature = 11B.M4.Value (11B.M4.Setpoint)
            report.ReportParameters["C2PurgingTemperature"].Value = FormattedValue(
                                                                 C2DryPurgeZoneTemperature.M4, 
                                                                 C2DryPurgeZoneTemperature.M4Setpoint);

            //C2 preheat temeperature = 13B.M4.Value (13B.M4.Setpoint)
            report.ReportParameters["C2PreheatTemperature"].Value = FormattedValue(
                                                                 C2TrapPreheatZoneTemperature.M4, 
                                                                 C2TrapPreheatZoneTemperature.M4Setpoint);

            //C2 Desorbing temeperature = 13C.M4.Value (13C.M4.Setpoint)
            report.ReportParameters["C2DesorbTemperature"].Value = FormattedValue(
                                                                 C2C2CTransferZoneTemperature.M4,
                                                                 C2C2CTransferZoneTemperature.M4Setpoint);

            //C2F Trapping temeperature = 9.M3.Value (9.M3.Setpoint)
            report.ReportParameters["C2FTrappingTemperature"].Value = FormattedValue(
                                                                 TrapZoneTemperature.M3, 
                                                                 TrapZoneTemperature.M3Setpoint);

            //C2F C2 Separation temeperature = 13E.M3.Value (13E.M3.Setpoint)
            report.ReportParameters["C2FC2SeparationTemperature"].Value = FormattedValue(
                                                                 C2CPreheatZoneTemperature.M3, 
                                                                 C2CPreheatZoneTemperature.M3Setpoint);

            //C2F Preheat temeperature = 16A.M3.Value (16A.M3.Setpoint)
            report.ReportParameters["C2FPreheatTemperature"].Value = FormattedValue(
                                                                 C2FPreheatZoneTemperature.M3, 
                                                                 C2FPreheatZoneTemperature.M3Setpoint);

            //C2F Transfer temeperature = 16B.M3.Value (16B.M3.Setpoint)
            report.ReportParameters["C2FTransferTemperature"].Value = FormattedValue(
                                                                 C2FM2TransferZoneTemperature.M3,
                                                                 C2FM2TransferZoneTemperature.M3Setpoint);

            //C2F Injection temeperature = 17B.M3.Value (17B.M3.Setpoint)
            report.ReportParameters["C2FInjectionTemperature"].Value =      FormattedValue(
                                                                 InjectZoneTemperature.M3, 
                                                                 InjectZoneTemperature.M3Setpoint);

            //C2F Bakeout temeperature = 20.M3.Value (20.M3.Setpoint)
            report.ReportParameters["C2FBakeOutTemperature"].Value =      FormattedValue(
                                                                 UltraLightBakeOutZoneTemperature.M3, 
                                                                 UltraLightBakeOutZoneTemperature.M3Setpoint);


            //Int Std Volume = 5.Value (5.Setpoint)
            report.ReportParameters["IntStdVolume"].Value = FormattedValue(
                                                                 IntStdFlow.Volume, 
                                                                 IntStdFlow.VolumeSetpoint, 1);
            //Int Std. Flow = 5. Value (5.Setpoint)
            report.ReportParameters["IntStdFlow"].Value = FormattedValue(
                                                                 IntStdFlow.FlowRate, 
                                                                 IntStdFlow.FlowRateSetpoint, 1);
            //Int Std. Time = Duration of 5
            report.ReportParameters["IntStdTime"].Value = TimeSpan.FromSeconds(IntStdFlow.DurationInSeconds).TotalMinutes.ToString("N2");
            //Int Std System Psia – Initial = Initial Pressure of 5
            report.ReportParameters["IntStdSysPsiaInit"].Value = IntStdFlow.InitialSystemPressure.RoundNullables(2);
            //Int Std System Psia – Final = Final Pressure of 5
            report.ReportParameters["IntStdSysPsiaFinal"].Value = IntStdFlow.FinalSystemPressure.RoundNullables(2);
            //Int Std Cylinder Psia – Initial = 5.InitialReservoirPressure
            report.ReportParameters["IntStdResPsiaInit"].Value = IntStdFlow.InitialReservoirPressure.RoundNullables(2);
            //Int Std Cylinder Psia – Final = 5.FinalReservoirPressure
            report.ReportParameters["IntStdResPsiaFinal"].Value = IntStdFlow.FinalReservoirPressure.RoundNullables(2);


            //Cal Std Volume = 4.Value (4.Setpoint)
            report.ReportParameters["CalStdWarning"].Value = ValidateAcceptableVolumeRange(
                                                                 CalStdFlow.Volume, 
                                                                 CalStdFlow.VolumeSetpoint);
            // CalStdWarning above checks the raw Volume, while this display rounds it to one
            // place. A reading just outside the band can therefore print at the band edge and
            // still be flagged.
            report.ReportParameters["CalStdVolume"].Value = FormattedValue(
                                                                 CalStdFlow.Volume, 
                                                                 CalStdFlow.VolumeSetpoint, 1);
            //Cal Std. Flow = 4. Value (4.Setpoint)
            report.ReportParameters["CalStdFlow"].Value = FormattedValue(
                                                                 CalStdFlow.FlowRate, 
                                                                 CalStdFlow.FlowRateSetpoint, 1);
            //Cal Std. Time = Duration of 4
            report.ReportParameters["CalStdTime"].Value = TimeSpan.FromSeconds(CalStdFlow.DurationInSeconds).TotalMinutes.ToString("N2");
            //Cal Std System Psia – Initial = Initial Pressure of 4
            report.ReportParameters["CalStdSysPsiaInit"].Value = CalStdFlow.InitialSystemPressure.RoundNullables(2);
            //Cal Std System Psia – Final = Final Pressure of 4
            report.ReportParameters["CalStdSysPsiaFinal"].Value = CalStdFlow.FinalSystemPressure.RoundNullables(2);
            //Cal Std Cylinder Psia – Initial = 4.InitialReservoirPressure
            report.ReportParameters["CalStdResPsiaInit"].Value = CalStdFlow.InitialReservoirPressure.RoundNullables(2);
            //Cal Std Cylinder Psia – Final = 4.FinalReservoirPressure
            report.ReportParameters["CalStdResPsiaFinal"].Value = CalStdFlow.FinalReservoirPressure.RoundNullables(2);


            //Sample Volume = 1.Value (1.Setpoint)
            report.ReportParameters["SampleWarning"].Value = ValidateAcceptableVolumeRange(
                                                                 SampleFlow.Volume, 
                                                                 SampleFlow.VolumeSetpoint);
            // SampleWarning above uses the same band rule, so a sample setpoint of 100 accepts 96
            // to 104. In every flow block, the time parameter converts DurationInSeconds to
            // minutes with N2, so 90 seconds shows as 1.50 in the current culture's format. The
            // pressure parameters are rounded to two places.
            report.ReportParameters["SampleVolume"].Value = FormattedValue(
                                                                 SampleFlow.Volume, 
                                                                 SampleFlow.VolumeSetpoint, 1);
            //Sample Flow = 1. Value (1.Setpoint)
            report.ReportParameters["SampleFlow"].Value = FormattedValue(
                                                                 SampleFlow.FlowRate, 
                                                                 SampleFlow.FlowRateSetpoint, 1);
            //Sample Time = Duration of 1
            report.ReportParameters["SampleTime"].Value = TimeSpan.FromSeconds(SampleFlow.DurationInSeconds).TotalMinutes.ToString("N2");
            //Sample System Psia – Initial = Initial Pressure of 1
            report.ReportParameters["SampleSysPsiaInit"].Value = SampleFlow.InitialSystemPressure.RoundNullables(2);
            //Sample System Psia – Final = Final Pressure of 1
            report.ReportParameters["SampleSysPsiaFinal"].Value = SampleFlow.FinalSystemPressure.RoundNullables(2);
            //Sample Cylinder Psia – Initial = 1.InitialReservoirPressure
            report.ReportParameters["SampleResPsiaInit"].Value = SampleFlow.InitialReservoirPressure.RoundNullables(2);
            //Sample Cylinder Psia – Final = 1.FinalReservoirPressure
            report.ReportParameters["SampleResPsiaFinal"].Value = SampleFlow.FinalReservoirPressure.RoundNullables(2);



            //Sweep Purge Volume = 11.Value (11.Setpoint)
            report.ReportParameters["SweepPurgeVolume"].Value = FormattedValue(
                                                                 SweepPurgeFlow.Volume, 
                                                                 SweepPurgeFlow.VolumeSetpoint, 1);
            //Sweep Purge Flow = 11. Value (11.Setpoint)
            report.ReportParameters["SweepPurgeFlow"].Value = FormattedValue(
                                                                 SweepPurgeFlow.FlowRate, 
                                                                 SweepPurgeFlow.FlowRateSetpoint, 1);
            //Sweep Purge Time = Duration of 11
            report.ReportParameters["SweepPurgeTime"].Value = TimeSpan.FromSeconds(SweepPurgeFlow.DurationInSeconds).TotalMinutes.ToString("N2");
            //Sweep Purge System Psia – Initial = Initial Pressure of 11
            report.ReportParameters["SweepPurgeSysPsiaInit"].Value = SweepPurgeFlow.InitialSystemPressure.RoundNullables(2);
            //Sweep Purge System Psia – Final = Final Pressure of 11
            report.ReportParameters["SweepPurgeSysPsiaFinal"].Value = SweepPurgeFlow.FinalSystemPressure.RoundNullables(2);
            //Sweep Purge Cylinder Psia – Initial = 11.InitialReservoirPressure
            report.ReportParameters["SweepPurgeResPsiaInit"].Value = SweepPurgeFlow.InitialReservoirPressure.RoundNullables(2);
            //Sweep Purge Cylinder Psia – Final = 11.FinalReservoirPressure
            report.ReportParameters["SweepPurgeResPsiaFinal"].Value = SweepPurgeFlow.FinalReservoirPressure.RoundNullables(2);


            //M1M2 Transfer Volume Value (Setpoint)
            report.ReportParameters["M1M2TransferVolume"].Value = FormattedValue(
                                                                 M1M2TransferFlow.Volume, 
                                                                 M1M2TransferFlow.VolumeSetpoint, 1);
            //M1M2 Transfer Flow Value (Setpoint)
            report.ReportParameters["M1M2TransferFlow"].Value = FormattedValue(
                                                                 M1M2TransferFlow.FlowRate, 
                                                                 M1M2TransferFlow.FlowRateSetpoint, 1);
            //M1M2 Transfer Time Duration of M
            report.ReportParameters["M1M2TransferTime"].Value = TimeSpan.FromSeconds(M1M2TransferFlow.DurationInSeconds).TotalMinutes.ToString("N2");
            //M1M2 Transfer System Psia – Initial Initial Pressure of M
            report.ReportParameters["M1M2TransferSysPsiaInit"].Value = M1M2TransferFlow.InitialSystemPressure.RoundNullables(2);
            //M1M2 Transfer System Psia – Final Final Pressure of M
            report.ReportParameters["M1M2TransferSysPsiaFinal"].Value = M1M2TransferFlow.FinalSystemPressure.RoundNullables(2);
            //M1M2 Transfer Cylinder Psia – Initial M.InitialReservoirPressure
            report.ReportParameters["M1M2TransferResPsiaInit"].Value = M1M2TransferFlow.InitialReservoirPressure.RoundNullables(2);
            //M1M2 Transfer Cylinder Psia – Final M.FinalReservoirPressure
            report.ReportParameters["M1M2TransferResPsiaFinal"].Value = M1M2TransferFlow.FinalReservoirPressure.RoundNullables(2);

            //M1 preheat temeperature Value M.Setpoint
            report.ReportParameters["M1Preheat"].Value = FormattedValue(
                                                                M1PreheatZoneTemperature.M1,
                                                                M1PreheatZoneTemperature.M1Setpoint,0);
            //Trap M1 temeperature Value M.Setpoint
            report.ReportParameters["TrapM1"].Value = FormattedValue(
                                                                TrapZoneTemperature.M1,
                                                                TrapZoneTemperature.M1Setpoint,0);
            //Trap M1 BulkHead temeperature Value M.Setpoint
            report.ReportParameters["TrapM1BulkHead"].Value = FormattedValue(
                                                                TrapZoneTemperature.M1BulkHead,
                                                                TrapZoneTemperature.M1BulkHeadSetpoint,0);
            //Trap M2 temeperature Value M.Setpoint
            report.ReportParameters["TrapM2"].Value = FormattedValue(
                                                                TrapZoneTemperature.M2,
                                                                TrapZoneTemperature.M2Setpoint,0);
            //Trap M2 BulkHead temeperature Value M.Setpoint
            report.ReportParameters["TrapM2BulkHead"].Value = FormattedValue(
                                                                TrapZoneTemperature.M2BulkHead,
                                                                TrapZoneTemperature.M2BulkHeadSetpoint,0);
            //Trap M3 temeperature Value M 
            report.ReportParameters["TrapM3"].Value = TrapZoneTemperature.M3;
            //Trap Rotary Valve Plate temeperature Front/Back (Setpoint)
            report.ReportParameters["TrapRotaryValvePlate"].Value = FormattedRotaryValve(
                                                                TrapZoneTemperature.FrontRotaryValvePlate,
                                                                TrapZoneTemperature.BackRotaryValvePlate,
                                                                TrapZoneTemperature.FrontRotaryValvePlateSetpoint);


            //Trap 3 Trapping temperature Value M4 (M4.Setpoint)
            report.ReportParameters["Trap3TrappingTemperature"].Value = FormattedValue(
                                                                TrapZoneTemperature.M4,
                                                                TrapZoneTemperature.M4Setpoint,0);
            //Trap 3 Preheat temperature Value M4 (M4.Setpoint)
            report.ReportParameters["Trap3PreheatTemperature"].Value = FormattedValue(
                                                                M2PreheatZoneTemperature.M4,
                                                                M2PreheatZoneTemperature.M4Setpoint,0);
            //Trap 3 Desorb temperature Value M.Setpoint
            report.ReportParameters["Trap3DesorbTemperature"].Value = FormattedValue(
                                                                InjectZoneTemperature.M4,
                                                                InjectZoneTemperature.M4Setpoint,0);
            //Trap 3 Bakeout temeperature Value M.Setpoint
            report.ReportParameters["Trap3BakeOutTemperature"].Value = FormattedValue(
                                                                BakeOutZoneTemperature.M4,
                                                                BakeOutZoneTemperature.M4Setpoint,0);
            //Trap 3 Sample Line temeperature Value M.Setpoint
            report.ReportParameters["Trap4SampleLine"].Value = FormattedValue(
                                                                TrapZoneTemperature.SampleTransferLine,
                                                                TrapZoneTemperature.SampleTransferLineSetpoint,0);


            //M1 – M2 – M1 M1 temeperature Value T.Setpoint
            report.ReportParameters["M1M2M1"].Value = FormattedValue(
                                                                M1M2TransferZoneTemperature.M1,
                                                                M1M2TransferZoneTemperature.M1Setpoint,0);
            //M1 – M2 – M1 M1 BH temeperature Value T.Setpoint
            report.ReportParameters["M1M2M1BulkHead"].Value = FormattedValue(
                                                                M1M2TransferZoneTemperature.M1BulkHead,
                                                                M1M2TransferZoneTemperature.M1BulkHeadSetpoint,0);
            //M1 – M2 – M1 M2 temeperature 13A Value T.Setpoint
            report.ReportParameters["M1M2M2"].Value = FormattedValue(
                                                                M1M2TransferZoneTemperature.M2,
                                                                M1M2TransferZoneTemperature.M2Setpoint,0);
            //2 Preheat – M2 temeperature Value F.Setpoint
            report.ReportParameters["M2PreheatM2"].Value = FormattedValue(
                                                                M2PreheatZoneTemperature.M2,
                                                                M2PreheatZoneTemperature.M2Setpoint,0);
            //LN2 Focus – M2 temeperature 16 Value F.Setpoint
            report.ReportParameters["LN2FocusM2"].Value = FormattedValue(
                                                                M2HoldZoneTemperature.M2,
                                                                M2HoldZoneTemperature.M2Setpoint,0);
            //LN2 Focus - M2 BulkHead temeperature Value F.Setpoint
            report.ReportParameters["LN2FocusM2BulkHead"].Value = FormattedValue(
                                                                M2HoldZoneTemperature.M2BulkHead,
                                                                M2HoldZoneTemperature.M2BulkHeadSetpoint,0);
            //LN2 Focus - M3 temeperature Value F.Setpoint
            report.ReportParameters["LN2FocusM3"].Value = FormattedValue(
                                                                M2HoldZoneTemperature.M3,
                                                                M2HoldZoneTemperature.M3Setpoint,0);
            //Inject - M3 temeperature Value F.Setpoint
            report.ReportParameters["InjectM3"].Value = FormattedValue(
                                                                InjectZoneTemperature.M3,
                                                                InjectZoneTemperature.M3Setpoint,0);
            //Inject - GC Transfer Line temeperature Value F.Setpoint
            report.ReportParameters["InjectGCTransferLine"].Value = FormattedValue(
                                                                InjectZoneTemperature.GCTransferLine,
                                                                InjectZoneTemperature.GCTransferLineSetpoint,0);
            //BakeOut – M1 temeperature Value B.Setpoint
            report.ReportParameters["BakeOutM1"].Value = FormattedValue(
                                                                BakeOutZoneTemperature.M1,
                                                                BakeOutZoneTemperature.M1Setpoint,0);
            //BakeOut – M1 BulkHead temeperature Value B.Setpoint
            report.ReportParameters["BakeOutM1BulkHead"].Value = FormattedValue(
                                                                BakeOutZoneTemperature.M1BulkHead,
                                                                BakeOutZoneTemperature.M1BulkHeadSetpoint,0);
            //BakeOut – M2 temeperature Value B.Setpoint
            report.ReportParameters["BakeOutM2"].Value = FormattedValue(
                                                                BakeOutZoneTemperature.M2,
                                                                BakeOutZoneTemperature.M2Setpoint,0);
            //BakeOut – M2 BulkHead temeperature Value B.Setpoint
            report.ReportParameters["BakeOutM2BulkHead"].Value = FormattedValue(
                                                                BakeOutZoneTemperature.M2BulkHead,
                                                                BakeOutZoneTemperature.M2BulkHeadSetpoint,0);
            //BakeOut – M3 temeperature Value M3 (No Setpoint)
            report.ReportParameters["BakeOutM3"].Value = BakeOutZoneTemperature.M3;
            //BakeOut – Rotary Valve Plate temeperature Front/Back (Setpoint)
            report.ReportParameters["BakeOutRotaryValvePlate"].Value = FormattedRotaryValve(
                                                                BakeOutZoneTemperature.FrontRotaryValvePlate,
                                                                BakeOutZoneTemperature.BackRotaryValvePlate,
                                                                BakeOutZoneTemperature.FrontRotaryValvePlateSetpoint);
            //Forward BakeOut – M1 temeperature Value F.Setpoint
            report.ReportParameters["ForwardBakeM1"].Value = FormattedValue(
                                                                ForwardBakeZoneTemperature.M1,
                                                                ForwardBakeZoneTemperature.M1Setpoint,0);
            //Forward BakeOut – M1 Bulkhead temeperature Value F.Setpoint
            report.ReportParameters["ForwardBakeM1BulkHead"].Value = FormattedValue(
                                                                ForwardBakeZoneTemperature.M1BulkHead,
                                                                ForwardBakeZoneTemperature.M1BulkHeadSetpoint,0);
            //Forward BakeOut – M2 temeperature Value F.Setpoint
            report.ReportParameters["ForwardBakeM2"].Value = FormattedValue(
                                                                ForwardBakeZoneTemperature.M2,
                                                                ForwardBakeZoneTemperature.M2Setpoint,0);
            //Forward BakeOut – M2 Bulkhead temeperature Value F.Setpoint
            report.ReportParameters["ForwardBakeM2BulkHead"].Value = FormattedValue(
                                                                ForwardBakeZoneTemperature.M2BulkHead,
                                                                ForwardBakeZoneTemperature.M2BulkHeadSetpoint,0);
            //Forward BakeOut – M3 temeperature Value M3 (No Setpoint)
            report.ReportParameters["ForwardBakeM3"].Value = ForwardBakeZoneTemperature.M3;
            //Forward BakeOut – Rotary Valve Plate temeperature Front/Back (Setpoint)
            report.ReportParameters["ForwardBakeRotaryValvePlate"].Value = FormattedRotaryValve(
                                                                ForwardBakeZoneTemperature.FrontRotaryValvePlate,
                                                                ForwardBakeZoneTemperature.BackRotaryValvePlate,
                                                                ForwardBakeZoneTemperature.FrontRotaryValvePlateSetpoint);


            //7650 Gripper
            report.ReportParameters["AS7650Gripper"].Value = FormattedValue(
                                                                AS7650.Gripper,
                                                                AS7650.GripperSetpoint,0);
            //7650 Transfer Line
            report.ReportParameters["AS7650TransferLine"].Value = FormattedValue(
                                                                AS7650.TransferLine,
                                                                AS7650.TransferLineSetpoint,0);
            //7650 Oven
            report.ReportParameters["AS7650Oven"].Value = FormattedValue(
                                                                AS7650.Oven,
                                                                AS7650.OvenSetpoint,0);
            //7650 Loop Valve
            report.ReportParameters["AS7650LoopValve"].Value = FormattedValue(
                                                                AS7650.LoopValve,
                                                                AS7650.LoopValveSetpoint,0);


            //Rotary Autosampler Rotary Valve
            report.ReportParameters["RotASRotaryValve"].Value = FormattedValue(
                                                                ASRotary.RotaryValve,
                                                                ASRotary.RotaryValveSetpoint,0);
            //Rotary Autosampler Transfer Line
            report.ReportParameters["RotASTransferLine"].Value = FormattedValue(
                                                                ASRotary.TransferLine,
                                                                ASRotary.TransferLineSetpoint,0);
            //Rotary Autosampler Sample
            report.ReportParameters["RotASSample"].Value = FormattedValue(
                                                                ASRotary.Sample,
                                                                ASRotary.SampleSetpoint,0);

            // Continue-on-error lookup. First throws when no type has the Value
            // IsContinueOnErrorEnabled, or when no data point carries that type id. The empty
            // catch then leaves COE holding whatever it had before, such as a value copied from
            // MethodDictionary. A run with no header always ends up in the catch, because its data
            // point list is empty.
            try
            {
                // If several types share that Value, only the first one is used.
                var pointType = _OtherDataPointTypes
                                    .Where(i => i.Value == "IsContinueOnErrorEnabled")
                                    .First();

                // Likewise, only the first data point with the matching type id supplies the value
                // shown.
                report.ReportParameters["COE"].Value = OtherDataPoints
                                                    .Where(x => x.OtherDataPointTypeId == pointType.OtherDataPointTypeId)
                                                    .First().Value;
            }
            catch (Exception)
            { }

            // Start and end times are copied straight from the event. For the empty Event used
            // when no header is found, they are that object's defaults.
            report.ReportParameters["SampleStartTime"].Value = Step9.StartTime;
            // End time comes from the same step 9 event as the start time, so the two always
            // describe one event.
            report.ReportParameters["SampleEndTime"].Value = Step9.EndTime;

            //Autosampler X Y
            report.ReportParameters["AS_X"].Value = FormattedValue(
                                                                AS7650.X,
                                                                AS7650.XSetpoint,0);
            // X and Y come from the 7650 readings, not from the rotary autosampler, and use the
            // same actual (setpoint) form with no decimals.
            report.ReportParameters["AS_Y"].Value = FormattedValue(
                                                                AS7650.Y,
                                                                AS7650.YSetpoint,0);

            // Returned to GetQAQCReport, which passes it straight to its caller.
            return report;
        }
    }
}
