/*
 * Runs the shared work of each C2 process step: it holds trap temperature zones near a setpoint by
 * switching heater limits and fans, turns valves off in bulk, and builds one quoted CSV row per
 * step. CSV values live in an index-keyed dictionary. The constructor seeds it from the previous
 * step's row, or with nulls for the first step. Steps then write columns by name, and
 * StoreStepCSVLine appends the row and passes the values on through Parameters.PreviousCSVStepLine
 * so the next step starts from them. Every tick begins by holding the C2F block temperature and,
 * with real-time enabled, running the RT evac controller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using Belrador.IMS.Enums;
using Belrador.IMS.Extensions;
using Belrador.SL2.Enums;
using BelraRa.Data;
using BelraRa.Infrastructure.Enums;
using BelraRa.Infrastructure.Models.Steps.Base;
using BelraRa.Models.Core.Base;
using BelraRa.Modules.C2.Process.Parameters;
using BelraRa.Modules.Display.Views.Cts;
using BelraRa.Modules.Methods.Models.C2;

namespace BelraRa.Modules.C2.Process.Steps
{
    internal abstract class C2StepBase : CtsLineStepBase<C2Parameters, C2MethodModel>
    {
        #region Members

        private CtsRotaryValvePositionConverter _RotaryValveConverter = new CtsRotaryValvePositionConverter();
        /// <summary>
        /// Keyed by column index from C2ExportMap, so a key runs from 0 to Count-1; a column no
        /// step updates keeps the previous step's value.
        /// </summary>
        private readonly Dictionary<int, object> _CSVStepValuesByIndex;
        /// <summary>
        /// Makes InsertCSVRow append at most one row for each step instance.
        /// </summary>
        private bool _CSVRowInserted;

        /// <summary>Number formats of the values the steps show in their status and error lines.</summary>
        protected const string _0DecimalPlaceFormat = "N0";
        protected const string _2DecimalPlaces = "N2";

        #endregion

        #region Ctor

        internal C2StepBase(CoreBase core, C2Parameters parameters, string id)
                : base(core, parameters, id)
        {
            // Runs after the base constructor, which the seeding needs because it reads
            // Parameters.PreviousCSVStepLine.
            _CSVStepValuesByIndex = CreateCSV_ValueRepository();
        }
        #endregion
        #region Methods

        /// <summary>
        /// Calls the five abstract zone controls in a fixed order: Trap1, Trap2, C2 trap, water
        /// trap, C2F trap.
        /// </summary>
        protected virtual void ControlAllTraps()
        {
            ControlTrap1();
            ControlTrap2();
            ControlC2Trap();
            ControlWaterTrap();
            ControlC2FTrap();
        }

        /// <summary>
        /// Keeps the reading in the band [setpoint - min_offset, setpoint + max_offset]; with the
        /// defaults and setpoint 100 that is 97..99. At 98 the fan is off. At 101 the heater limit
        /// drops to 0, and since 101 - 99 = 2 &gt; 1 the fan turns on. At 99.5 the excess is 0.5,
        /// so the fan stays off. At 96 the heater limit goes back to heatermax.
        /// </summary>
        protected void ControlC2Trap(
                double setpoint,
                byte heatermax,
                int min_offset = 3,
                int max_offset = -1)
        {
            Instrument.Instrument7200.TemperatureZones.C2Trap.Controller.SetSetpoint(setpoint);

            var min = setpoint - min_offset;
            var max = setpoint + max_offset;

            // The setpoint was already sent above; each branch below only changes the heater limit
            // and fan.
            if(Instrument.Instrument7200.TemperatureZones.C2Trap.Value >= min && Instrument.Instrument7200.TemperatureZones.C2Trap.Value <= max)
            {
                Fans.C2TrapFan = false;
            }
            else if(max < Instrument.Instrument7200.TemperatureZones.C2Trap.Value)
            {
                Instrument.Instrument7200.TemperatureZones.C2Trap.Controller.SetHeaterMax(0);
                Instrument.Instrument7200.TemperatureZones.C2Trap.Controller.SetSetpoint(setpoint);

                var offset = Instrument.Instrument7200.TemperatureZones.C2Trap.Value - max;
                if(offset > 1)
                    Fans.C2TrapFan = true;
                else
                    Fans.C2TrapFan = false;
            }
            else if(min > Instrument.Instrument7200.TemperatureZones.C2Trap.Value)
            {
                Fans.C2TrapFan = false;
                Instrument.Instrument7200.TemperatureZones.C2Trap.Controller.SetHeaterMax(heatermax);
                Instrument.Instrument7200.TemperatureZones.C2Trap.Controller.SetSetpoint(setpoint);
            }
            else
            {
                // Reached only when the reading compares false against both bounds, as a NaN value
                // does.
                System.Diagnostics.Debug.WriteLine("Unhandled");
            }
        }

        /// <summary>
        /// Every listed valve is closed on each call except three: the two RT can evac valves while
        /// real-time is enabled, M1DesorbIn when exceptM1DesorbIn is true, and C2FCarrier when
        /// exceptC2FCarrier is true.
        /// </summary>
        protected virtual void TurnOffAllValves(
                bool exceptM1DesorbIn = false,
                bool exceptC2FCarrier = false)
        {
            Valves.Unused6v3 = false;
            if(!Parameters.Configuration.IsRealTimeEnabled)
            {
                Valves.RtCanEvac1 = false;
                Valves.RtCanEvac2 = false;
            }
            if(!exceptC2FCarrier)
                Valves.C2FCarrier = false;
            Valves.WtToC2F3Way = false;
            Valves.C2Divert = false;
            Valves.GCSplitValve = false;
            Valves.M1BakeOut = false;
            if(!exceptM1DesorbIn)
                Valves.M1DesorbIn = false;
            Valves.M2DesorbIn = false;
            Valves.CtsEvacControlValve = false;
            Valves.CtsEvacReservoir = false;
            Valves.CtsLoopFlush = false;
            Valves.CtsPressureFillGasValve = false;
            Valves.CtsPumpIsoValve = false;
            Valves.CtsResIsoValve = false;
            Valves.C2ResEvac = false;
            Valves.Unused4v4 = false;
            Valves.An4Out = false;
            Valves.An5Out = false;
        }

        /// <summary>
        /// A null name is ignored. Otherwise ReverseLookUp turns the column name into its index,
        /// and the indexer adds or overwrites that entry.
        /// </summary>
        protected void UpdateCSVItem(string name, object value)
        {
            if(name == null)
                return;
            _CSVStepValuesByIndex[C2ExportMap.Instance.ReverseLookUp(name)] = value;
        }

        private Dictionary<int, object> CreateCSV_ValueRepository()
        {
            var ret = new Dictionary<int, object>();
            // Copies the previous step's row index by index, then clears Duration so a step never
            // inherits the previous step's duration.
            if(Parameters.PreviousCSVStepLine != null)
            {
                var totalValues = Parameters.PreviousCSVStepLine.Count();
                for(var i = 0; i < totalValues; ++i)
                    ret.Add(i, Parameters.PreviousCSVStepLine[i]);
                ret[C2ExportMap.Instance.ReverseLookUp("Duration")] = null;
                return ret;
            }
            //This is the first step we're running, so default everything to null
            var totalIndexes = C2ExportMap.Instance.Count();
            for(var i = 0; i < totalIndexes; ++i)
                ret.Add(i, null);
            return ret;
        }

        protected string ConvertTrueFalseToOnOff(bool value) => value ? "ON" : "OFF";

        protected string TurnTrueFalseToYesNo(bool value) => value ? "YES" : "NO";

        /// <summary>
        /// UnInitialized and Ignore leave their column untouched, so the value carried over from
        /// the previous step stays. Three positions get CSV names that differ from their enum
        /// names: M2M3 becomes "M2GC", Inline becomes "Load" and Flush becomes "Inject"; every
        /// other position uses its enum name.
        /// </summary>
        protected void UpdateCSV_IMSValvePositions(
                EightPortValvePositions sv,
                TrapValvePositions tv,
                LoopValvePositions lv)
        {
            if(sv != EightPortValvePositions.UnInitialized)
                UpdateCSVItem("Stream", sv.AsString());

            if(tv != TrapValvePositions.Ignore)
            {
                var tstring = tv.ToString();
                if(tv == TrapValvePositions.M2M3)
                    tstring = "M2GC";
                UpdateCSVItem("Trap", tstring);
            }

            if(lv != LoopValvePositions.Ignore)
            {
                var lstring = lv.ToString();
                if(lv == LoopValvePositions.Inline)
                    lstring = "Load";
                else if(lv == LoopValvePositions.Flush)
                    lstring = "Inject";
                UpdateCSVItem("Loop", lstring);
            }
        }

        /// <summary>
        /// The order matters: general step info first, then the subclass's own columns, then the
        /// row snapshot, so the row includes both.
        /// </summary>
        internal void StoreStepCSVLine()
        {
            InsertStepInfoItems();
            UpdateCSVStepValues();
            InsertCSVRow();
        }

        /// <summary>
        /// Writes the step's identity and timeout settings, which are the same for every step type.
        /// </summary>
        protected void InsertStepInfoItems()
        {
            UpdateCSVItem("Date", Parameters.CSVReportDate);
            UpdateCSVItem("Version", Parameters.CSVVersion);
            UpdateCSVItem("Event", UniqueId);
            UpdateCSVItem("Description", Description);
            UpdateCSVItem("S/W Name", GetType().Name);
            UpdateCSVItem("Time Out?", TurnTrueFalseToYesNo(IsTimeOutEnabled));
            UpdateCSVItem("Time Out Duration", TimeOutMinutes.ToString());
        }

        /// <summary>
        /// Quotes every column, writing null as an empty string, and trims the trailing comma. For
        /// example, the values A, null and 5 give "A","","5".
        /// </summary>
        protected void InsertCSVRow()
        {
            if(_CSVRowInserted)
                return;

            _CSVRowInserted = true;

            var sb = new StringBuilder();

            var total = C2ExportMap.Instance.Count();
            for(var i = 0; i < total; ++i)
            {
                sb.Append(
                        $"\"{(_CSVStepValuesByIndex[i]?.ToString() ?? string.Empty)}\",");
            }
            // Stores this step's values so the next step's constructor can copy them as its
            // starting row.
            Parameters.PreviousCSVStepLine = _CSVStepValuesByIndex;
            Parameters.CSVLines.Add(sb.ToString().TrimEnd(','));
            _CSVRowInserted = true;
        }
        #endregion

        protected abstract void ControlTrap1();
        protected abstract void ControlTrap2();
        protected abstract void ControlC2Trap();
        protected abstract void ControlC2FTrap();
        protected abstract void ControlWaterTrap();
        /// <summary>
        /// Subclasses fill their step-specific columns here; StoreStepCSVLine calls it between the
        /// step info and the row insert.
        /// </summary>
        protected abstract void UpdateCSVStepValues();

        /// <summary>
        /// Sets a fixed heater limit of 192 before the setpoint, on every call.
        /// </summary>
        protected void MaintainC2FBlockTemperature(double setpoint)
        {
            Instrument.Instrument7200.TemperatureZones.C2FBlock.Controller.SetHeaterMax(192);
            Instrument.Instrument7200.TemperatureZones.C2FBlock.Controller.SetSetpoint(setpoint);
        }

        /// <summary>
        /// Runs the base tick work first, then holds the C2F block at the method's temperature. The
        /// RT evac controller is skipped when it is null.
        /// </summary>
        protected override void OnTickBeginning()
        {
            base.OnTickBeginning();
            MaintainC2FBlockTemperature(Method.C2FBlockTemperature);

            if(Parameters.Configuration.IsRealTimeEnabled)
                Parameters.RTEvacController?.Run();
        }

        /// <summary>
        /// Uses the same band, heater and fan logic as the C2 trap overload, applied to the water
        /// trap zone and fan, with heatermax defaulting to 25.
        /// </summary>
        protected void ControlWaterTrap(
                double setpoint,
                byte heatermax = 25,
                int min_offset = 3,
                int max_offset = -1)
        {
            Instrument.Instrument7200.TemperatureZones.WaterTrap.Controller.SetSetpoint(setpoint);

            var min = setpoint - min_offset;
            var max = setpoint + max_offset;

            if(Instrument.Instrument7200.TemperatureZones.WaterTrap.Value >= min && Instrument.Instrument7200.TemperatureZones.WaterTrap.Value <= max)
            {
                Fans.WaterTrapFan = false;
            }
            else if(max < Instrument.Instrument7200.TemperatureZones.WaterTrap.Value)
            {
                Instrument.Instrument7200.TemperatureZones.WaterTrap.Controller.SetHeaterMax(0);
                Instrument.Instrument7200.TemperatureZones.WaterTrap.Controller.SetSetpoint(setpoint);

                var offset = Instrument.Instrument7200.TemperatureZones.WaterTrap.Value - max;
                if(offset > 1)
                    Fans.WaterTrapFan = true;
                else
                    Fans.WaterTrapFan = false;
            }
            else if(min > Instrument.Instrument7200.TemperatureZones.WaterTrap.Value)
            {
                Fans.WaterTrapFan = false;
                Instrument.Instrument7200.TemperatureZones.WaterTrap.Controller.SetHeaterMax(heatermax);
                Instrument.Instrument7200.TemperatureZones.WaterTrap.Controller.SetSetpoint(setpoint);
            }
            else
            {
                System.Diagnostics.Debug.WriteLine("Unhandled");
            }
        }

        /// <summary>
        /// Uses the same band, heater and fan logic as the C2 trap overload, applied to the C2F
        /// zone and fan, with heatermax defaulting to 25.
        /// </summary>
        protected void ControlC2F(
                double setpoint,
                byte heatermax = 25,
                int min_offset = 3,
                int max_offset = -1)
        {
            Instrument.Instrument7200.TemperatureZones.C2F.Controller.SetSetpoint(setpoint);

            var min = setpoint - min_offset;
            var max = setpoint + max_offset;

            if(Instrument.Instrument7200.TemperatureZones.C2F.Value >= min && Instrument.Instrument7200.TemperatureZones.C2F.Value <= max)
            {
                Fans.C2FFan = false;
            }
            else if(max < Instrument.Instrument7200.TemperatureZones.C2F.Value)
            {
                Instrument.Instrument7200.TemperatureZones.C2F.Controller.SetHeaterMax(0);
                Instrument.Instrument7200.TemperatureZones.C2F.Controller.SetSetpoint(setpoint);

                // The fan runs only when the reading is more than 1 above the upper bound.
                var offset = Instrument.Instrument7200.TemperatureZones.C2F.Value - max;
                if(offset > 1)
                    Fans.C2FFan = true;
                else
                    Fans.C2FFan = false;
            }
            else if(min > Instrument.Instrument7200.TemperatureZones.C2F.Value)
            {
                Fans.C2FFan = false;
                Instrument.Instrument7200.TemperatureZones.C2F.Controller.SetHeaterMax(heatermax);
                Instrument.Instrument7200.TemperatureZones.C2F.Controller.SetSetpoint(setpoint);
            }
            else
            {
                System.Diagnostics.Debug.WriteLine("Unhandled");
            }
        }
    }
}
