/*
 * Builds a single shared map from integer column indexes to column header names for a C2 export.
 * The private constructor numbers twelve fixed headers from 0, then appends public property names
 * read by reflection from the temperature-zone, fan and valve interfaces, each taking the next
 * index. GetPublicProperties does the reflection, and for interfaces it also walks every inherited
 * interface. The static constructor creates the one instance that Instance exposes.
 */
using Belrador.Common.Extensions;
using Belrador.Common.Modules.Map.Base;
using BelraRa.Infrastructure.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace BelraRa.Modules.C2.Process
{
    internal sealed class C2ExportMap : GenericMapBase<int, string>
    {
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

        static C2ExportMap()
        {
            Instance = new C2ExportMap();
        }

        /// <summary>
        /// Indexes come from post-incrementing id, so the order of the AddMapItem calls is the
        /// column order: DATE gets 0, VERSION 1, LOOP_VALVE 11, and the first temperature-zone
        /// property gets 12.
        /// </summary>
        private C2ExportMap()
        {
            var id = 0;

            AddMapItem(id++, DATE);
            AddMapItem(id++, VERSION);
            AddMapItem(id++, EVENT);
            AddMapItem(id++, DESCRIPTION);
            AddMapItem(id++, SW_NAME);
            AddMapItem(id++, TIME_OUT);
            AddMapItem(id++, TIME_OUT_DURATION);
            AddMapItem(id++, DURATION);
            AddMapItem(id++, GC_START);             //time start
            AddMapItem(id++, STREAM_SELECT);        //pos
            AddMapItem(id++, TRAP_SELECT);          //pos
            AddMapItem(id++, LOOP_VALVE);           //pos

            var neededPropertiesForInterface = GetPublicProperties(typeof(ITemperatureZones));

            foreach (var p in neededPropertiesForInterface)
            {
                AddMapItem(id++, p.Name);
            }

            var neededPropertiesForInterface2 = GetPublicProperties(typeof(IValves));

            List<string> lifetime = new List<string>();
            List<string> endofcycle = new List<string>();
            // Valve names are not added inside this loop. They are split into two lists so that
            // fan-named valves can be placed after the IFans properties and ahead of the other
            // valves.
            foreach (var p in neededPropertiesForInterface2)
            {
                // These seven valve properties are left out of the map entirely.
                if (p.Name == nameof(IValves.RtCanEvac1)) continue;
                if (p.Name == nameof(IValves.RtCanEvac2)) continue;
                if (p.Name == nameof(IValves.Unused4v4)) continue;
                if (p.Name == nameof(IValves.Unused6v3)) continue;
                if (p.Name == nameof(IValves.An4Out)) continue;
                if (p.Name == nameof(IValves.An5Out)) continue;
                if (p.Name == nameof(IValves.HIdOut)) continue;
                // The match ignores case, so any valve name containing "fan" in any casing goes to
                // endofcycle.
                if (p.Name.ToUpper().Contains("FAN")) endofcycle.Add(p.Name);
                else lifetime.Add(p.Name);
            }

            var neededPropertiesForInterface3 = GetPublicProperties(typeof(IFans));

            foreach (var p in neededPropertiesForInterface3)
            {
                AddMapItem(id++, p.Name);
            }
            // The final order after the fixed headers is temperature zones, then IFans properties,
            // then fan-named valves, then the remaining valves.
            endofcycle.ForEach(q => AddMapItem(id++, q));
            lifetime.ForEach(q => AddMapItem(id++, q));
        }

        /// <summary>
        /// For an interface, Type.GetProperties returns only the properties it declares itself, not
        /// those of the interfaces it extends. The code therefore walks the interface graph
        /// breadth-first, and considered makes sure each interface is visited once even when
        /// several paths reach it.
        /// </summary>
        public static PropertyInfo[] GetPublicProperties(Type type)
        {
            if (type.IsInterface)
            {
                var propertyInfos = new List<PropertyInfo>();

                var considered = new List<Type>();
                var queue = new Queue<Type>();
                considered.Add(type);
                queue.Enqueue(type);
                while (queue.Count > 0)
                {
                    var subType = queue.Dequeue();
                    foreach (var _subInterface in subType.GetInterfaces())
                    {
                        if (considered.Contains(_subInterface)) continue;

                        considered.Add(_subInterface);
                        queue.Enqueue(_subInterface);
                    }

                    var typeProperties = subType.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.FlattenHierarchy);

                    var newPropertyInfos = typeProperties
                        .Where(x => !propertyInfos.Contains(x));

                    // Inserting at index 0 puts the properties of each later-visited interface in
                    // front, so properties of base interfaces come before those of the interface
                    // that was passed in.
                    propertyInfos.InsertRange(0, newPropertyInfos);
                }

                return propertyInfos.ToArray();
            }

            return type.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.FlattenHierarchy);
        }

        public static C2ExportMap Instance { get; }
    }
}
