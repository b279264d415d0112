/*
 * Writes run records to the database through the Entity Framework context BelraRaSQL2019Entities,
 * with each method opening and disposing its own context, so calls share no state. SaveHeaderData
 * must run first: it inserts a Header built from a SequenceItem and from the core's sequence and
 * configuration view models, and returns its HeaderId. SaveOtherDataPoints, SaveInjectionTime and
 * SaveData then attach rows to that id. Database errors are written to the log and swallowed
 * rather than thrown. Defining DEBUG here keeps the Debug.WriteLine calls compiled into every
 * build of this file.
 */
#define DEBUG

using Belrador.Common.Data.Support;
using Belrador.Logging;
using BelraRa.Data;
using BelraRa.Data.Models.Parameters;
using BelraRa.Infrastructure.Directories;
using BelraRa.Infrastructure.Enums;
using BelraRa.Infrastructure.Extensions;
using BelraRa.Modules.Configuration.Models;
using BelraRa.Modules.Sequence.Models;
using Prism.Commands;
using Prism.Events;
using System;
using System.Collections.Generic;
using System.Data.Entity.Validation;
using System.Diagnostics;
using System.Linq;
using System.Reflection;

namespace BelraRa.Infrastructure.Models.Steps.Base
{
    /// <summary>
    /// The class is abstract and its constructor is internal, so only derived classes inside this
    /// assembly create instances; it holds no fields.
    /// </summary>
    abstract class DataRecorderBase
    {
        internal DataRecorderBase()
        {
        }

        /// <summary>
        /// Only SaveChanges is inside the try, so an exception raised while the header fields are
        /// being filled reaches the caller and nothing is inserted.
        /// </summary>
        internal long SaveHeaderData(BelraRa.Models.Core.Core core, SequenceItem item)
        {
            using (BelraRaSQL2019Entities context = new BelraRaSQL2019Entities("BelraRaSQL2019Entities"))
            {
                SequenceItem selectedItem = item;
                Header newHeader = new Header();

                newHeader.RunTypeId = Data.Enums.MethodTypesConverter.ToInt32(item.RunType);
                newHeader.SequenceID = selectedItem.SequenceID;
                // This double negation is true when the item's SequenceID is null or empty. In
                // that case the sequence file name is used if it has one; otherwise SequenceID
                // stays empty.
                if (!string.IsNullOrEmpty(selectedItem.SequenceID) == false)
                {
                    #region EXCEPTION - If the Header is inserted without a sequence name attempt to save

                    if (!string.IsNullOrEmpty(core.SequenceViewModel.FileName))
                    {
                        newHeader.SequenceID = core.SequenceViewModel.FileName;
                    }
                    #endregion
                }

                // Each call creates a new GUID, so saving the same item twice gives two headers
                // with different UniqueGuid values.
                newHeader.UniqueGuid = Guid.NewGuid().ToString();
                newHeader.SampleName = selectedItem.Name;
                // Stores the enum member's name as text, for example "None" for TrayTypes.None. A
                // value with no named member makes Enum.GetName return null.
                newHeader.Tray = Enum.GetName(typeof(TrayTypes), selectedItem.Tray);
                newHeader.Position = selectedItem.Position;
                newHeader.InternalStandardVolume = selectedItem.IntStdVolume;
                newHeader.CalibrationStandardVolume = selectedItem.CalStdVolume;
                newHeader.SampleVolume = selectedItem.SampleVolume;
                newHeader.StartTime = selectedItem.StartTime.Value;

                newHeader.MethodName = selectedItem.MethodName;
                newHeader.SoftwareVersion = Assembly.GetEntryAssembly().GetName().Version.ToString();

                // When no instrument ID is configured, the header falls back to SystemID "1".
                if (string.IsNullOrEmpty(core.ConfigurationViewModel.InstrumentID))
                    newHeader.SystemID = "1";
                else
                    newHeader.SystemID = core.ConfigurationViewModel.InstrumentID;

                newHeader.SerialNumber = String.Empty;
                // Stores the inlet's numeric value as text, so an inlet whose underlying value is
                // 2 is saved as "2".
                newHeader.Inlet = ((int)selectedItem.Inlet).ToString();
                // For items with no tray, AutoSampler and AutoSamplerPosition are left unset.
                if (selectedItem.Tray != TrayTypes.None)
                {
                    newHeader.AutoSampler =
                        core.ConfigurationViewModel.GetInletType(selectedItem.Inlet).GetDisplayName();
                    newHeader.AutoSamplerPosition = selectedItem.PositionName;
                }

                #region Save to Database

                context.Headers.Add(newHeader);

                try
                {
                    context.SaveChanges();
                }
                catch (DbEntityValidationException dbEx)
                {
                    List<string> results = EntityFrameworkExceptionHandler.GetListOfDbEntityValidationErrors(dbEx);
                    results.ForEach(x => DebugLog.WriteToLog(Paths.Current.Logs, x, "Database"));
                }
                catch (Exception ex)
                {
                    DebugLog.WriteToLog(Paths.Current.Logs, ex.ToString(), "Database");
                    Debug.WriteLine(ex.Message);
                    Debug.WriteLine(ex.StackTrace);
                }

                #endregion

                // If SaveChanges failed, both catches log the error and swallow it; HeaderId keeps its
                // default of 0, so callers get 0 instead of an exception. SaveData treats a
                // HeaderId of 0 as "no header" and skips that row.
                return newHeader.HeaderId;
            }
        }

        /// <summary>
        /// Adds one OtherDataPoint of type 1 holding the continue-on-error setting as the text
        /// "True" or "False". headerId is used as given, without a check. Creating the context is
        /// also inside the try, so a connection failure is logged and swallowed.
        /// </summary>
        internal void SaveOtherDataPoints(long headerId, ConfigurationModel config)
        {
            try
            {
                using (BelraRaSQL2019Entities context = new BelraRaSQL2019Entities("BelraRaSQL2019Entities"))
                {
                    #region CONTINUES ON ERROR

                    var continueOnSequenceError = new OtherDataPoint
                    {
                        HeaderId = headerId,
                        OtherDataPointTypeId = 1,
                        Value = config.IsContinueOnErrorEnabled.ToString()
                    };
                    context.OtherDataPoints.Add(continueOnSequenceError);

                    #endregion //CONTINUES ON ERROR

                    context.SaveChanges();
                }
            }
            catch (DbEntityValidationException dbEx)
            {
                List<string> results = EntityFrameworkExceptionHandler.GetListOfDbEntityValidationErrors(dbEx);
                results.ForEach(x => DebugLog.WriteToLog(Paths.Current.Logs, x, "Database"));
            }
            catch (Exception ex)
            {
                DebugLog.WriteToLog(Paths.Current.Logs, ex.ToString(), "Database");
                Debug.WriteLine(ex.Message);
                Debug.WriteLine(ex.StackTrace);
            }
        }

        internal void SaveInjectionTime(SequenceItem item, long headerId)
        {


            try
            {
                using (BelraRaSQL2019Entities context = new BelraRaSQL2019Entities("BelraRaSQL2019Entities"))
                {
                    // If no header has this id, nothing is written and no error is logged.
                    var searchedHeader = context.Headers.Where(x => x.HeaderId == headerId).FirstOrDefault();

                    if (searchedHeader != null)
                    {
                        // The context tracks the loaded header, so SaveChanges sends an update for
                        // the changed InjectTime only.
                        searchedHeader.InjectTime = item.InjectTime;
                        context.SaveChanges();
                    }
                }
            }
            catch (DbEntityValidationException dbEx)
            {
                List<string> results = EntityFrameworkExceptionHandler.GetListOfDbEntityValidationErrors(dbEx);
                results.ForEach(x => DebugLog.WriteToLog(Paths.Current.Logs, x, "Database"));
            }
            catch (Exception ex)
            {
                DebugLog.WriteToLog(Paths.Current.Logs, ex.ToString(), "Database");
                Debug.WriteLine(ex.Message);
                Debug.WriteLine(ex.StackTrace);
            }
        }
        internal void SaveData(QAQCModel model)
        {
            try
            {
                using (BelraRaSQL2019Entities context = new BelraRaSQL2019Entities("BelraRaSQL2019Entities"))
                {
                    // Each of the six rows is added only when its HeaderId is nonzero. All added
                    // rows go out in the single SaveChanges call, so if any of them fails, the
                    // error is logged and none of them are saved.
                    if (model.ZoneTemperature.HeaderId != 0) context.ZoneTemperatures.Add(model.ZoneTemperature);
                    if (model.Flow.HeaderId != 0) context.Flows.Add(model.Flow);
                    if (model.ASRotary.HeaderId != 0) context.ASRotaries.Add(model.ASRotary);
                    if (model.AS7650.HeaderId != 0) context.AS7650.Add(model.AS7650);
                    if (model.RotaryValvePosition.HeaderId != 0) context.RotaryValvePositions.Add(model.RotaryValvePosition);
                    if (model.Event.HeaderId != 0) context.Events.Add(model.Event);

                    // If every HeaderId is 0, nothing was added and this call writes nothing.
                    context.SaveChanges();
                }
            }
            catch (DbEntityValidationException dbEx)
            {
                List<string> results = EntityFrameworkExceptionHandler.GetListOfDbEntityValidationErrors(dbEx);
                results.ForEach(x => DebugLog.WriteToLog(Paths.Current.Logs, x, "Database"));
            }
            catch (Exception ex)
            {
                DebugLog.WriteToLog(Paths.Current.Logs, ex.ToString(), "Database");
                Debug.WriteLine(ex.Message);
                Debug.WriteLine(ex.StackTrace);
            }
        }
    }
}
