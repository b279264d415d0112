/*
 * Builds one shared table that maps export column positions, counted from 0 without gaps, to
 * column names; the static constructor fills it once. Fixed general columns come first. Then come
 * the names of the temperature zone properties, then the fan properties, then the valve
 * properties. Valves whose names contain "fan" come before the other valves, and a few valve names
 * are left out. GetPublicProperties walks each interface's base interfaces itself, because
 * Type.GetProperties on an interface does not return properties inherited from its base
 * interfaces.
 */
using Belrador.Common.Modules.Map.Base;
using BelraRa.Infrastructure.Interfaces;




using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;


namespace BelraRa.Modules.C117.Process
{
    internal sealed class C117ExportMap : GenericMapBase<int, string>
    {
        /// <summary>
        /// Instance is set by the static constructor, so the whole table is built before Instance
        /// is first read.
        /// </summary>
        static C117ExportMap() => Instance = new C117ExportMap();
        #region Constants

        internal const string DATE = "Date";
        internal const string DESCRIPTION = "Description";
        internal const string DURATION = "Duration";
        internal const string EVENT = "Event";
        internal const string GC_START = "GC Start";
        internal const string LOOP_VALVE = "Loop";
        internal const string STREAM_SELECT = "Stream";
        internal const string SW_NAME = "S/W Name";
        internal const string TIME_OUT = "Time Out?";
        internal const string TIME_OUT_DURATION = "Time Out Duration";
        internal const string TRAP_SELECT = "Trap";
        internal const string VERSION = "Version";

        #endregion

        #region Constructors

        private C117ExportMap()
        {
            // Every AddMapItem call uses index++, so the keys run 0, 1, 2 … in the order the calls
            // are made. That order is the column order.
            var index = 0;

            // Misc
            AddMapItem(index++, DATE);
            AddMapItem(index++, VERSION);
            AddMapItem(index++, EVENT);
            AddMapItem(index++, DESCRIPTION);
            AddMapItem(index++, SW_NAME);
            AddMapItem(index++, TIME_OUT);
            AddMapItem(index++, TIME_OUT_DURATION);
            AddMapItem(index++, DURATION);
            AddMapItem(index++, GC_START);
            AddMapItem(index++, STREAM_SELECT);
            AddMapItem(index++, TRAP_SELECT);
            AddMapItem(index++, LOOP_VALVE);

            // Temperatures
            foreach (var pi in GetPublicProperties(typeof(ITemperatureZones)))
            {
                AddMapItem(index++, pi.Name);
            }

            // Valves
            var normalValveNames = new List<string>();
            var fanValveNames = new List<string>();

            foreach (var pi in GetPublicProperties(typeof(IValves)))
            {
                // These valve properties are skipped and get no column.
                if (pi.Name == "RtCanEvac1") { continue; }
                if (pi.Name == "RtCanEvac2") { continue; }
                if (pi.Name == "Unused4v4") { continue; }
                if (pi.Name == "Unused6v3") { continue; }
                if (pi.Name == "An4Out") { continue; }
                if (pi.Name == "An5Out") { continue; }
                if (pi.Name == "HIdOut") { continue; }

                // The match ignores case because the name is upper-cased first. A name such as
                // "FooFan" goes to the fan-valve list.
                if (pi.Name.ToUpper().Contains("FAN"))
                    fanValveNames.Add(pi.Name);
                else
                    normalValveNames.Add(pi.Name);
            }

            // Fans
            foreach (var pi in GetPublicProperties(typeof(IFans)))
            {
                // Fan columns are added here, before any valve column. The valve names were only
                // collected above, so they are added after the fans.
                AddMapItem(index++, pi.Name);
            }

            // Fan valves, then normal valves
            fanValveNames.ForEach(q => AddMapItem(index++, q));
            normalValveNames.ForEach(q => AddMapItem(index++, q));
        }

        /// <summary>
        /// For an interface, this returns the public instance properties of the interface and of
        /// every base interface. For any other type, it returns the flattened public instance
        /// properties.
        /// </summary>
        public static PropertyInfo[] GetPublicProperties(Type type)
        {
            if (type.IsInterface)
            {
                var propertyInfos = new List<PropertyInfo>();

                // considered keeps a base interface that is reachable by two paths from being
                // queued twice.
                var considered = new List<Type>();
                var queue = new Queue<Type>();
                considered.Add(type);
                queue.Enqueue(type);

                while (queue.Count > 0)
                {
                    var subType = queue.Dequeue();

                    foreach (var subInterface in subType.GetInterfaces())
                    {
                        if (considered.Contains(subInterface))
                        {
                            continue;
                        }

                        considered.Add(subInterface);
                        queue.Enqueue(subInterface);
                    }

                    const BindingFlags bindingFlags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.FlattenHierarchy;

                    var typeProperties = subType.GetProperties(bindingFlags);
                    var newPropertyInfos = typeProperties.Where(x => !propertyInfos.Contains(x));

                    // Each batch is inserted at the front of the list, so interfaces visited later
                    // come first. For IA : IB, IA is visited first, then IB's properties are put
                    // in front of IA's, which gives the result IB, then IA.
                    propertyInfos.InsertRange(0, newPropertyInfos);
                }

                return propertyInfos.ToArray();
            }

            return type.GetProperties(BindingFlags.Public | BindingFlags.FlattenHierarchy | BindingFlags.Instance);
        }

        public static C117ExportMap Instance { get; }

        #endregion
    }
}
