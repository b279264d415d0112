using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using Belrador.IMS.Extensions;
using BelraRa.Infrastructure.Enums;
using BelraRa.Infrastructure.Interfaces;
using BelraRa.Infrastructure.Models.Steps.Base;
using BelraRa.Models.Core.Base;
using BelraRa.Modules.C117.Process.Parameters;
using BelraRa.Modules.Display.Views.Cts;
using BelraRa.Modules.Methods.Models.C117;
 


namespace BelraRa.Modules.C117.Process.Steps
{
    internal abstract class C117StepBase : CtsLineStepBase<C117Parameters, C117MethodModel>
    {
        /// <summary>
        /// Responsible for the translating the rotary valve positions (i.e. Position 1,2...) to "Common" position names
        /// </summary>
        private CtsRotaryValvePositionConverter _RotaryValveConverter = new CtsRotaryValvePositionConverter();

        /// <summary>
        /// Uses the CSV export map to store the values for each CSV.Field upon each step of the main system process.
        /// This class stores the previous values and can be queried at any time in the process to get the current
        /// CSV values throughout the process.
        /// </summary>
        private readonly Dictionary<int, object> _CSVStepValuesByIndex;

        /// <summary>
        /// Heater limit of a trap that is held at its setpoint while the sample moves on (the 25
        /// the other steps hold their traps with).
        /// </summary>
        protected const byte PreReachTemperature = 25;


        internal C117StepBase(CoreBase core, C117Parameters parameters, string stepId) : base(core, parameters, stepId)
        {           
            _CSVStepValuesByIndex = CreateCSV_ValueRepository();
            
        }


        #region Abstract Members

        protected abstract void ControlTrap1();
        protected abstract void ControlTrap2();
        protected abstract void ControlC2Trap();
        protected abstract void ControlC2FTrap();
        protected abstract void ControlWaterTrap();
        protected abstract void UpdateCSVStepValues();

        #endregion

        #region Trap Control Methods


        /// <summary>
        /// Turns on UCC Heaters and Fans to control
        /// Trap1,Trap2,C2Trap,Water Trap to their
        /// default temperatures.
        /// </summary>
        protected virtual void ControlAllTraps()
        {
            // Traps are driven in a fixed order every call; each call only sets setpoints, heater
            // limits and fans, and does not wait for the temperature.
            ControlTrap1();
            ControlTrap2();
            ControlC2Trap();
            ControlWaterTrap();
            ControlC2FTrap();
        }

        /// <summary>
        /// Holds the C2 trap inside the band from setpoint - min_offset to setpoint + max_offset.
        /// For example, setpoint 100, min_offset 2 and max_offset 3 give a band of 98 to 103. At
        /// 104.5 the heater is capped at 0 and the fan runs. At 103.5 the heater is capped but the
        /// fan stays off, because the fan only starts once the reading is more than 1 degree above
        /// the band.
        /// </summary>
        protected void ControlC2Trap(double setpoint, byte heatermax, int min_offset = 3, int max_offset = -1)
        {
            
            // The setpoint is written on every call, so the controller target follows the method
            // even when no branch below changes the heater limit.
            Instrument.Instrument7200.TemperatureZones.C2Trap.Controller.SetSetpoint(setpoint);


            double low = setpoint - min_offset;
            double high = setpoint + max_offset;

            //temperature in acceptable range
            if ( Instrument.Instrument7200.TemperatureZones.C2Trap.Value >= low &&  Instrument.Instrument7200.TemperatureZones.C2Trap.Value <= high ) {
                Fans.C2TrapFan = false;

            //temperature too high
            } else if ( high < Instrument.Instrument7200.TemperatureZones.C2Trap.Value ) {
                // Capping the heater at 0 stops heating while keeping the setpoint, so the zone
                // cools passively.
                Instrument.Instrument7200.TemperatureZones.C2Trap.Controller.SetHeaterMax(0);
                Instrument.Instrument7200.TemperatureZones.C2Trap.Controller.SetSetpoint(setpoint);


                double temp = Instrument.Instrument7200.TemperatureZones.C2Trap.Value - high ;

                if (temp > 1)
                    Fans.C2TrapFan = true;
                else
                    Fans.C2TrapFan = false;

            //temperature too low
            } else if ( low >  Instrument.Instrument7200.TemperatureZones.C2Trap.Value ) {
                // Below the band the fan is forced off before the heater is allowed back up to
                // heatermax, so the fan and heater never work against each other.
                Fans.C2TrapFan = false;
                Instrument.Instrument7200.TemperatureZones.C2Trap.Controller.SetHeaterMax(heatermax);
                Instrument.Instrument7200.TemperatureZones.C2Trap.Controller.SetSetpoint(setpoint);


            } else {
                // All three comparisons are false only when the reading is not a number (NaN), so
                // heaters and fans are left as they were.
                System.Diagnostics.Debug.WriteLine("Unhandled");
            }
        }

        /// <summary>
        /// Uses the same band and fan rule as ControlC2Trap, applied to the water trap zone.
        /// </summary>
        protected void ControlWaterTrap(double setpoint, byte heatermax = 25, int min_offset = 3, int max_offset = -1)
        {

            Instrument.Instrument7200.TemperatureZones.WaterTrap.Controller.SetSetpoint(setpoint);


            double low = setpoint - min_offset;
            double high = setpoint + max_offset;


            //temperature in acceptable range
            if (Instrument.Instrument7200.TemperatureZones.WaterTrap.Value >= low && Instrument.Instrument7200.TemperatureZones.WaterTrap.Value <= high)
            {
                Fans.WaterTrapFan = false;

                //temperature too high
            }
            else if (high < Instrument.Instrument7200.TemperatureZones.WaterTrap.Value)
            {
                Instrument.Instrument7200.TemperatureZones.WaterTrap.Controller.SetHeaterMax(0);
                Instrument.Instrument7200.TemperatureZones.WaterTrap.Controller.SetSetpoint(setpoint);


                double temp = Instrument.Instrument7200.TemperatureZones.WaterTrap.Value - high;

                if (temp > 1)
                    Fans.WaterTrapFan = true;
                else
                    Fans.WaterTrapFan = false;

                //temperature too low
            }
            else if (low > Instrument.Instrument7200.TemperatureZones.WaterTrap.Value)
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
        /// Uses the same band and fan rule as ControlC2Trap, applied to the C2F zone.
        /// </summary>
        protected void ControlC2FTrap(double setpoint, byte heatermax = 25, int min_offset = 3, int max_offset = -1)
        {

            Instrument.Instrument7200.TemperatureZones.C2F.Controller.SetSetpoint(setpoint);


            double low = setpoint - min_offset;
            double high = setpoint + max_offset;


            //temperature in acceptable range
            if (Instrument.Instrument7200.TemperatureZones.C2F.Value >= low && Instrument.Instrument7200.TemperatureZones.C2F.Value<= high)
            {
                Fans.C2FFan = false;

                //temperature too high
            }
            else if (high < Instrument.Instrument7200.TemperatureZones.C2F.Value)
            {
                Instrument.Instrument7200.TemperatureZones.C2F.Controller.SetHeaterMax(0);
                Instrument.Instrument7200.TemperatureZones.C2F.Controller.SetSetpoint(setpoint);


                double temp = Instrument.Instrument7200.TemperatureZones.C2F.Value - high;

                if (temp > 1)
                    Fans.C2FFan = true;
                else
                    Fans.C2FFan = false;

                //temperature too low
            }
            else if (low > Instrument.Instrument7200.TemperatureZones.C2F.Value)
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
        #endregion

        #region Valve Control Methods


        /// <summary>
        /// Turns off all the valve outputs that might have been used during a step.
        /// </summary>
        /// <param name="ignoreM1DesorbIn">Checked if we are in AFillSteps</param>
        protected virtual void TurnOffAllValves(bool ignoreM1DesorbIn = false, bool ignoreGCSplit = false, bool ignoreCarrierBypass = false)
        {
            Valves.Unused6v3 = false;

            // With real time enabled, the RT evacuation valves are left alone because
            // RTEvacController drives them on every tick.
            if (this.Parameters.Configuration.IsRealTimeEnabled == false)
            {
                Valves.RtCanEvac1 = false;
                Valves.RtCanEvac2 = false;
            }
            Valves.WtToC2F3Way = false;
            Valves.C2FCarrier = false;
            // The ignore flags let a step keep a valve it is still using open across this reset.
            if (!ignoreGCSplit)
                Valves.GCSplitValve = false;
            Valves.M1BakeOut = false;
            if (ignoreM1DesorbIn == false)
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
            Valves.UltraLightPurgeGas = false;
            // C2Divert and DCCarrierBypass are both cleared because either one may be the bypass,
            // depending on the configured valve type.
            if (ignoreCarrierBypass == false)
            {
                Valves.C2Divert = false;
                Valves.DCCarrierBypass = false;
            }
        }
        #endregion

        #region CSV Related Methods & Members

        /// <summary>
        /// Updates a CSVStepItem by Name. 
        /// </summary>
        /// <param name="name">Name of the CSV item. See CsvExportMap</param>
        /// <param name="value">New value of the CSV item</param>
        protected void UpdateCSVItem(string name, object value)
        {
            // A null name is ignored rather than looked up.
            if (name == null)
                return;

            // The name is turned into a column index through the export map, so it must match a
            // map field name.
            _CSVStepValuesByIndex[C117ExportMap.Instance.ReverseLookUp(name)] = value;


        }

        /// <summary>
        /// Creates a CSV value repository.  Basically a dictionary with all the CSV fields represented as keys/values.
        /// 
        /// The values of the previous step's line are carried over, except for the duration.
        /// 
        /// </summary>
        /// <returns>
        /// The new CSV value repository
        /// </returns>
        private Dictionary<int, object> CreateCSV_ValueRepository()
        {
            
                // Every export map index must exist as a key, because InsertCSVRow reads indexes 0
                // to Count-1 directly.
                Dictionary<int,object> _CSVStepValuesByIndex = new Dictionary<int, object>();

            // The previous step's values are carried forward so that fields a step does not set
            // repeat the last known setting. This assumes the previous line has as many entries as
            // the export map.
            if ( this.Parameters.PreviousCSVStepLine != null ) {
                //copy
                int count = this.Parameters.PreviousCSVStepLine.Count();
                for ( int i = 0 ; i < count ; i++ )
                    _CSVStepValuesByIndex.Add(i,this.Parameters.PreviousCSVStepLine[i]);


                // Duration is always cleared so a step never reports the previous step's duration.
                _CSVStepValuesByIndex[ C117ExportMap.Instance.ReverseLookUp("Duration") ] = null;


                return _CSVStepValuesByIndex;


            } else {
                // For the first step every field starts as null, and null is written to the CSV as
                // an empty quoted value.
                int Count = C117ExportMap.Instance.Count();
                
                for ( int i = 0 ; i < Count ; ++i )
                    _CSVStepValuesByIndex.Add(i, null);


                return _CSVStepValuesByIndex;
            }

        }
        private bool _CSVRowInserted;


        protected string ConvertTrueFalseToOnOff(bool value)
        {
            if (value)
                return "ON";
            else
                return "OFF";
        }
        protected string TurnTrueFalseToYesNo(bool value)
        {
            if (value)
                return "YES";
            else
                return "NO";
        }




        protected void UpdateCSV_IMSValvePositions(Belrador.IMS.Enums.EightPortValvePositions sv, TrapValvePositions tv, LoopValvePositions lv)
        {
            // UnGrounded, Ignore and Ignore act as "no change" values and leave the existing CSV
            // column as it was.
            if (sv != Belrador.IMS.Enums.EightPortValvePositions.UnGrounded)
                UpdateCSVItem("Stream", sv.AsString());


            if (tv != TrapValvePositions.Ignore)
            {
                string traputvalue = tv.ToString();
                // The M2M3 and Inline/Flush positions are reported in the CSV under the names M2GC
                // and Load/Inject instead of their enum names.
                if (tv == TrapValvePositions.M2M3)
                    traputvalue = "M2GC";
                UpdateCSVItem("Trap", traputvalue);
            }


            if (lv != LoopValvePositions.Ignore)
            {
                string looputvalue = lv.ToString();
                if (lv == LoopValvePositions.Inline)
                    looputvalue = "Load";
                else if (lv == LoopValvePositions.Flush)
                    looputvalue = "Inject";
                UpdateCSVItem("Loop", looputvalue);
            }


        }

        /// <summary>
        /// Writes all the details about a step into a new CSV Line
        /// </summary>
        internal void StoreStepCSVLine()
        {

            // Step info is written first so that UpdateCSVStepValues in the derived step can still
            // overwrite any of those fields before the row is built.
            InsertStepInfoItems();


            UpdateCSVStepValues();          


            InsertCSVRow();


        }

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
        /// Creates a comma-delimited string from the CSVValues in the CSVValueRepository
        /// then puts the string into the list of CSV lines. 
        /// </summary>
        protected void InsertCSVRow()
        {
            //don't insert a CSV row more than once! 
            if (_CSVRowInserted)
                return;

            _CSVRowInserted = true;

            StringBuilder builder = new StringBuilder();

            int Count = C117ExportMap.Instance.Count();

            for (int i = 0; i < Count; i++)
            {
                //build the csv row            
                builder.Append(string.Format("\"{0}\",", _CSVStepValuesByIndex[i]?.ToString() ?? string.Empty));
            }

            // The dictionary itself, not a copy, becomes the previous line, so the next step's
            // repository starts from these values.
            Parameters.PreviousCSVStepLine = _CSVStepValuesByIndex;

            Parameters.CSVLines.Add(builder.ToString().TrimEnd(','));

            _CSVRowInserted = true;
        }
        #endregion

        #region Common C-Steps

        /// <summary>
        /// Returns the C2F block to a given temperature
        /// </summary>
        /// <param name="setpoint"></param>
        protected void MaintainC2FBlockTemperature(double setpoint) 
        {
            // The heater limit is set before the setpoint, so the new target is applied with the
            // limit already in place.
            Instrument.Instrument7200.TemperatureZones.C2FBlock.Controller.SetHeaterMax(192); 
            Instrument.Instrument7200.TemperatureZones.C2FBlock.Controller.SetSetpoint(setpoint);
        }


        #endregion

        /// <summary>
        /// Only called when used with a sample
        /// </summary>
        protected override void OnTickBeginning()
        {
            base.OnTickBeginning();

            //don't do anything if CTS doesn't have a RT Installed
            
            if (Parameters.Configuration.IsRealTimeEnabled)
                Parameters.RTEvacController?.Run();
            
        }

        /// <summary>
        /// Controls the carrier bypass control valve
        /// </summary>
        protected void C2CM2ReservoirController()
        {

            // When volume transfer control is disabled, GCSplitValve and C2ResEvac are left
            // untouched. Otherwise Res1 is held within a 0.3 dead band around the initial
            // reservoir vacuum. For example, a target of 5.0 pressurizes below 4.7, evacuates
            // above 5.3, and closes both valves in between.
            if (Method.IsC2FM2VolumeTransferControlEnabled)
            {
                // pressure below setpoint so pressurize by adding volume1 carrier flow
                if (PressureSensors.Res1.Value < Method.C2FM2InitialReservoirVacuum - 0.3)
                {
                    C2CM2Pressurize();
                    return;
                }

                // pressure above setpoint so evacuate by venting volume2 to carrier flow
                if (PressureSensors.Res1.Value > Method.C2FM2InitialReservoirVacuum + 0.3)
                {
                    C2CM2Evac();
                    return;
                }

                C2CM2Off();
            }
        }

        private void C2CM2Off()
        {
            Valves.GCSplitValve = false;
            Valves.C2ResEvac = false;

        }

        /// <summary>
        /// GCSplitValve and C2ResEvac are never opened together by these three helpers.
        /// </summary>
        private void C2CM2Pressurize()
        {
            Valves.GCSplitValve = true;
            Valves.C2ResEvac = false;
        }

        private void C2CM2Evac()
        {
            Valves.C2ResEvac = true;
            Valves.GCSplitValve = false;
        }

        protected void EnableCarrierBypassValve()
        {
            // AC bypass valves are switched through C2Divert and all other types through
            // DCCarrierBypass. Only the one matching the configured type is changed.
            if (Configuration.BypassValveType.IsAC())
                Valves.C2Divert = true;
            else
                Valves.DCCarrierBypass = true;
        }

        protected void DisableCarrierBypassValve()
        {
            if (Configuration.BypassValveType.IsAC())
                Valves.C2Divert = false;
            else
                Valves.DCCarrierBypass = false;
        }


    }
}
