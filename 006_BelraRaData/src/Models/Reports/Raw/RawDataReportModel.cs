/*
 * Flattens every record stored under one header id into a single list of raw report rows.
 * GetRawDataReport keeps the supplied data source in a field, then calls one getter per record
 * kind in a fixed order, and that order is the order of the report. Most getters use cached
 * reflection property lists to turn each property of each record into a row labelled with the
 * record's Step. Method and other-data-point values are matched to their named parameter or type
 * instead. A final pass drops rows whose property name is on an ignore list.
 */
using BelraRa.Data.Models.DataSource;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace BelraRa.Data.Models.Reports.Raw
{
    /// <summary>
    /// Build a new instance for each report, or call GetRawDataReport first, because every getter
    /// reads the data source field that GetRawDataReport sets.
    /// </summary>
    internal sealed class RawDataReportModel
    {
        public RawDataReportModel()
        {
            InitializeItemsToIgnore();
            InitializeReflectionProperties();
        }

        #region Private Methods

        /// <summary>
        /// These hold deferred LINQ queries over property arrays fetched once, so the Where filter
        /// runs again each time a getter loops over them.
        /// </summary>
        private System.Collections.Generic.IEnumerable<System.Reflection.PropertyInfo> _AS7650Properties;

        private System.Collections.Generic.IEnumerable<System.Reflection.PropertyInfo> _ASRotaryProperties;

        private System.Collections.Generic.IEnumerable<System.Reflection.PropertyInfo> _EventProperties;

        private System.Collections.Generic.IEnumerable<System.Reflection.PropertyInfo> _FlowProperties;

        private System.Collections.Generic.IEnumerable<System.Reflection.PropertyInfo> _HeaderProperties;

        private System.Collections.Generic.IEnumerable<System.Reflection.PropertyInfo> _RotaryValvePositionProperties;
        private System.Collections.Generic.IEnumerable<System.Reflection.PropertyInfo> _ZoneTemperatureProperties;

        /// <summary>
        /// Property names removed from the finished report whatever section produced them,
        /// including method or dictionary keys that happen to match.
        /// </summary>
        private System.Collections.Generic.List<string> _ItemsToIgnore;

        /// <summary>
        /// Stays null until GetRawDataReport assigns it, and is replaced on each call.
        /// </summary>
        private QAQCDataSource _QAQCDataSource;

        private void InitializeReflectionProperties()
        {
            // Properties typed as Header are left out so the linked header object is not printed
            // as a value in every step row; header fields come from GetRawHeader instead.
            _ZoneTemperatureProperties = typeof(ZoneTemperature).GetProperties().Where(x => x.PropertyType != typeof(Header));
            _RotaryValvePositionProperties = typeof(RotaryValvePosition).GetProperties().Where(x => x.PropertyType != typeof(Header));
            // Flow also drops properties of type FlowType, and GetRawFlow separately skips the
            // FlowTypeId key.
            _FlowProperties = typeof(Flow).GetProperties().Where(x => x.PropertyType != typeof(Header) && x.PropertyType != typeof(FlowType));
            _EventProperties = typeof(Event).GetProperties().Where(x => x.PropertyType != typeof(Header));
            _ASRotaryProperties = typeof(ASRotary).GetProperties().Where(x => x.PropertyType != typeof(Header));
            _AS7650Properties = typeof(AS7650).GetProperties().Where(x => x.PropertyType != typeof(Header));
            // Header keeps only string and double properties, so properties of any other type
            // never reach the report.
            _HeaderProperties = typeof(Header).GetProperties().Where(x => x.PropertyType == typeof(string) || x.PropertyType == typeof(double));
        }
        private void InitializeItemsToIgnore()
        {
            // Step is dropped because each row already carries it in its own Step column, so a
            // Step row would only repeat it.
            _ItemsToIgnore = new List<string>
            {
                nameof(Header.HeaderId),
                nameof(AS7650.Step)
            };
        }
        #endregion

        #region Internal Methods

        /// <summary>
        /// Returns an ObservableCollection so the result can be bound directly. For two AS7650
        /// records whose five reflected properties include AS7650Id and Step, the getter adds 8
        /// rows, and the ignore pass removes the 2 Step rows, leaving 6.
        /// </summary>
        internal ObservableCollection<RawDataModel> GetRawDataReport(QAQCDataSource dataSource, long headerId)
        {
            _QAQCDataSource = dataSource;
            var rawData = new List<RawDataModel>();
            rawData.AddRange(GetRawAS7650(headerId));
            rawData.AddRange(GetRawASRotary(headerId));
            rawData.AddRange(GetRawEvent(headerId));
            rawData.AddRange(GetRawFlow(headerId));
            rawData.AddRange(GetRawHeader(headerId));
            rawData.AddRange(GetRawMethod(headerId));
            rawData.AddRange(GetRawMethodDictionary(headerId));
            rawData.AddRange(GetRawOtherDataPoint(headerId));
            rawData.AddRange(GetRawRotaryValvePosition(headerId));
            rawData.AddRange(GetRawZoneTemperature(headerId));

            // Runs after all sections are gathered, so it also catches matching names produced by
            // the method, dictionary and other-data-point getters.
            _ItemsToIgnore.ForEach(x => rawData.RemoveAll(q => q.PropertyName == x));

            return new ObservableCollection<RawDataModel>(rawData);
        }

        #endregion

        #region Raw Data Getters

        private IEnumerable<RawDataModel> GetRawAS7650(long headerId)
        {
            var enumerable = new List<RawDataModel>();

            // Each record adds one row per remaining property, all tagged with that record's Step,
            // and a null property value becomes a null Value.
            foreach (var as7650 in _QAQCDataSource.GetAS7650(headerId))
            {
                foreach (var propertyInfo in _AS7650Properties)
                {
                    // The row's own key is skipped here, while Step is still added and only
                    // dropped later by the ignore list.
                    if (propertyInfo.Name == nameof(AS7650.AS7650Id))
                        continue;

                    enumerable.Add(new RawDataModel(as7650.Step, propertyInfo.Name,
                        propertyInfo.GetValue(as7650)?.ToString()));
                }
            }
            return enumerable;
        }

        private IEnumerable<RawDataModel> GetRawASRotary(long headerId)
        {
            var enumerable = new List<RawDataModel>();

            foreach (var asRotary in _QAQCDataSource.GetASRotary(headerId))
            {
                foreach (var propertyInfo in _ASRotaryProperties)
                {
                    if (propertyInfo.Name == nameof(ASRotary.ASRotaryId))
                        continue;

                    enumerable.Add(new RawDataModel(asRotary.Step, propertyInfo.Name,
                        propertyInfo.GetValue(asRotary)?.ToString()));
                }
            }

            return enumerable;
        }

        private IEnumerable<RawDataModel> GetRawEvent(long headerId)
        {
            var enumerable = new List<RawDataModel>();

            foreach (var evt in _QAQCDataSource.GetEvent(headerId))
            {
                foreach (var propertyInfo in _EventProperties)
                {
                    if (propertyInfo.Name == nameof(Event.EventId))
                        continue;

                    enumerable.Add(new RawDataModel(evt.Step, propertyInfo.Name,
                        propertyInfo.GetValue(evt)?.ToString()));
                }
            }

            return enumerable;
        }

        private IEnumerable<RawDataModel> GetRawFlow(long headerId)
        {
            var enumerable = new List<RawDataModel>();

            foreach (var flow in _QAQCDataSource.GetFlow(headerId))
            {
                foreach (var propertyInfo in _FlowProperties)
                {
                    if (propertyInfo.Name == nameof(Flow.FlowId) || propertyInfo.Name == nameof(Flow.FlowTypeId))
                        continue;

                    enumerable.Add(new RawDataModel(flow.Step, propertyInfo.Name, propertyInfo.GetValue(flow)?.ToString())
                    );
                }
            }

            return enumerable;
        }

        private IEnumerable<RawDataModel> GetRawHeader(long headerId)
        {
            var enumerable = new List<RawDataModel>();
            // A single header record gives one step-less row per string or double property.
            var header = _QAQCDataSource.GetHeader(headerId);
            foreach (var propertyInfo in _HeaderProperties)
            {
                // UniqueGuid is skipped here even when its type passes the string-or-double
                // filter.
                if (propertyInfo.Name == nameof(Header.UniqueGuid))
                    continue;

                enumerable.Add(new RawDataModel(propertyInfo.Name, propertyInfo.GetValue(header)?.ToString()));
            }
            return enumerable;
        }

        private IEnumerable<RawDataModel> GetRawMethod(long headerId)
        {
            var enumerable = new List<RawDataModel>();
            // Rows follow the order of the parameter list rather than the stored method values.
            var methods = _QAQCDataSource.GetMethod(headerId);
            var methodParameters = _QAQCDataSource.GetMethodParameters();
            foreach (var methodParameter in methodParameters)
            {
                var methodParameterId = methodParameter.MethodParameterId;
                // Only the first stored value for a parameter is used, and parameters with no
                // stored value for this header produce no row.
                var method = methods.FirstOrDefault(x => x.MethodParameterId == methodParameterId);
                if (method == null) continue;

                // The parameter's Value text becomes the row name and the stored method Value
                // becomes the row value.
                enumerable.Add(new RawDataModel(methodParameter.Value, method.Value));
            }

            return enumerable;
        }

        private IEnumerable<RawDataModel> GetRawMethodDictionary(long headerId)
        {
            // The Select is lazy, but AddRange in GetRawDataReport runs it at once, so each
            // key/value pair becomes a step-less row.
            return _QAQCDataSource.GetMethodDictionary(headerId)
                .Select(x => new RawDataModel(x.Key, x.Value));
        }

        private IEnumerable<RawDataModel> GetRawOtherDataPoint(long headerId)
        {
            var enumerable = new List<RawDataModel>();

            var otherDataPoints = _QAQCDataSource.GetOtherDataPoints(headerId);
            var otherDataPointTypes = _QAQCDataSource.GetOtherDataPointTypes();
            foreach (var otherDataPointType in otherDataPointTypes)
            {
                var otherDataPointTypeId = otherDataPointType.OtherDataPointTypeId;
                // This matches values to types the same way GetRawMethod does: the first point of
                // each type is used and types without a point are skipped.
                var otherDataPoint = otherDataPoints.FirstOrDefault(x => x.OtherDataPointTypeId == otherDataPointTypeId);
                if (otherDataPoint == null) continue;

                enumerable.Add(new RawDataModel(otherDataPointType.Value, otherDataPoint.Value));
            }

            return enumerable;
        }

        private IEnumerable<RawDataModel> GetRawRotaryValvePosition(long headerId)
        {
            var enumerable = new List<RawDataModel>();

            foreach (var rotaryValvePosition in _QAQCDataSource.GetRotaryValvePosition(headerId))
            {
                foreach (var propertyInfo in _RotaryValvePositionProperties)
                {
                    // The record id and the three voltage setpoint properties never appear in the
                    // report.
                    if (propertyInfo.Name == nameof(RotaryValvePosition.RotaryValvePositionId) ||
                        propertyInfo.Name == nameof(RotaryValvePosition.StreamVoltageSetpoint) ||
                        propertyInfo.Name == nameof(RotaryValvePosition.TrapVoltageSetpoint) ||
                        propertyInfo.Name == nameof(RotaryValvePosition.LoopVoltageSetpoint))
                        continue;

                    enumerable.Add(new RawDataModel(rotaryValvePosition.Step, propertyInfo.Name,
                        propertyInfo.GetValue(rotaryValvePosition)?.ToString()));
                }
            }

            return enumerable;
        }

        private IEnumerable<RawDataModel> GetRawZoneTemperature(long headerId)
        {
            var enumerable = new List<RawDataModel>();

            // Each zone temperature record adds one row per property except its id, labelled with
            // that record's Step.
            foreach (var zoneTemperature in _QAQCDataSource.GetZoneTemperature(headerId))
            {
                foreach (var propertyInfo in _ZoneTemperatureProperties)
                {
                    if (propertyInfo.Name == nameof(ZoneTemperature.ZoneTemperatureId))
                        continue;

                    enumerable.Add(new RawDataModel(zoneTemperature.Step, propertyInfo.Name,
                        propertyInfo.GetValue(zoneTemperature)?.ToString()));
                }
            }

            return enumerable;
        }

        #endregion
    }
}
