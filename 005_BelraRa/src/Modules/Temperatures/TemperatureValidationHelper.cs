/*
 * Keeps a fixed table of allowed temperature ranges for each E7200Types value and each TempZones
 * zone, and answers lookups from it. The table is built once, when the class is first used, by
 * walking every type and zone through a switch. ContainsKeys checks that an entry exists, and
 * GetRange returns the stored range. A missing pair gives a zero range instead of an exception, so
 * callers never need to guard the lookup.
 */
using Belrador.Common.Functions.Mathematics;
using BelraRa.Infrastructure.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BelraRa.Modules.Temperatures
{
    public static class TemperatureValidationHelper
    {
        /// <summary>
        /// Builds the outer dictionary by looping over every E7200Types value and, inside that,
        /// every TempZones value. The switch decides whether the zone gets a Range for that type. A
        /// type goes into the result only if its inner dictionary holds at least one zone.
        /// </summary>
        private static Dictionary<E7200Types, Dictionary<TempZones, Range<double>>> GetDictionary()
        {
            var rtn = new Dictionary<E7200Types, Dictionary<TempZones, Range<double>>>();


            foreach(E7200Types t in Enum.GetValues(typeof(E7200Types)))
            {
                var dic = new Dictionary<TempZones, Range<double>>();

                foreach(TempZones z in Enum.GetValues(typeof(TempZones)))
                {
                    switch(z)
                    {
                        // Error, M3 and C2TrapHtr never get an entry. GetRange therefore returns
                        // the (0, 0) fallback for them, whatever the type.
                        case TempZones.Error:
                            break;
                        // M1 is the only zone whose limit depends on the type: 30–210 for
                        // Is7200Cts and 30–200 for Is7200CtsC2 or Is7200CtsC117. For M1 through
                        // Gripper, any other type gets no entry.
                        case TempZones.M1:
                            if (t == E7200Types.Is7200Cts)
                                dic.Add(z, new Range<double>(30, 210));
                            else if(t == E7200Types.Is7200CtsC2 || t== E7200Types.Is7200CtsC117)
                                dic.Add(z, new Range<double>(30, 200));

                            break;
                        case TempZones.M1Bulkhead:
                            if (t == E7200Types.Is7200Cts)
                                dic.Add(z, new Range<double>(30, 170));
                            else if (t == E7200Types.Is7200CtsC2 || t == E7200Types.Is7200CtsC117)
                                dic.Add(z, new Range<double>(30, 170));
                            break;
                        case TempZones.M2:
                            if (t == E7200Types.Is7200Cts)
                                dic.Add(z, new Range<double>(30, 210));
                            else if (t == E7200Types.Is7200CtsC2 || t == E7200Types.Is7200CtsC117)
                                dic.Add(z, new Range<double>(30, 210));
                            break;
                        case TempZones.M2Bulkhead:
                            if (t == E7200Types.Is7200Cts)
                                dic.Add(z, new Range<double>(30, 170));
                            else if (t == E7200Types.Is7200CtsC2 || t == E7200Types.Is7200CtsC117)
                                dic.Add(z, new Range<double>(30, 170));
                            break;
                        case TempZones.M3:
                            break;
                        case TempZones.RotaryValvePlate:
                            if (t == E7200Types.Is7200Cts)
                                dic.Add(z, new Range<double>(30, 170));
                            else if (t == E7200Types.Is7200CtsC2 || t == E7200Types.Is7200CtsC117)
                                dic.Add(z, new Range<double>(30, 170));
                            break;
                        case TempZones.SampleLineHtr:
                            if (t == E7200Types.Is7200Cts)
                                dic.Add(z, new Range<double>(0, 160));
                            else if (t == E7200Types.Is7200CtsC2 || t == E7200Types.Is7200CtsC117)
                                dic.Add(z, new Range<double>(0, 160));
                            break;
                        case TempZones.GCTransferLineHtr:
                            if (t == E7200Types.Is7200Cts)
                                dic.Add(z, new Range<double>(0, 170));
                            else if (t == E7200Types.Is7200CtsC2 || t == E7200Types.Is7200CtsC117)
                                dic.Add(z, new Range<double>(0, 170));
                            break;
                        case TempZones.C2TrapHtr:
                            break;
                        case TempZones.Gripper:
                            if (t == E7200Types.Is7200Cts)
                                dic.Add(z, new Range<double>(30, 165));
                            else if (t == E7200Types.Is7200CtsC2 || t == E7200Types.Is7200CtsC117)
                                dic.Add(z, new Range<double>(30, 165));
                            break;
                        // From here on, zones are added without checking t, so every type gets the
                        // same ranges for TransferLine, Oven, MixingOven, LoopBlock,
                        // LineToJunction and TransferLineTo7200.
                        case TempZones.TransferLine:
                            dic.Add(z, new Range<double>(0, 165));
                            break;
                        case TempZones.Oven:
                            dic.Add(z, new Range<double>(0, 190));
                            break;
                        case TempZones.MixingOven:
                            dic.Add(z, new Range<double>(0, 75));
                            break;
                        case TempZones.LoopBlock:
                            dic.Add(z, new Range<double>(0, 165));
                            break;
                        case TempZones.LineToJunction:
                            dic.Add(z, new Range<double>(0, 165));
                            break;
                        case TempZones.TransferLineTo7200:
                            dic.Add(z, new Range<double>(0, 165));
                            break;
                        default:
                            break;
                    }
                }

                if (dic.Count > 0)
                    rtn.Add(t, dic);


            }

            return rtn;
        }

        public enum TempZones
        {
            Error = 0,
            M1 = 1,
            M1Bulkhead = 2,
            M2 = 3,
            M2Bulkhead = 4,
            M3 = 5,
            RotaryValvePlate = 6,
            SampleLineHtr = 7,
            GCTransferLineHtr = 8,
            C2TrapHtr = 9,
            Gripper = 10,
            TransferLine = 11,
            Oven = 12,
            MixingOven = 13,
            LoopBlock = 14,
            LineToJunction = 15,
            TransferLineTo7200 = 16
        }

        /// <summary>
        /// Filled once by GetDictionary during static initialisation. ContainsKeys and GetRange
        /// read this shared table, and nothing in the class changes it afterwards.
        /// </summary>
        private static Dictionary<E7200Types, Dictionary<TempZones, Range<double>>> _TempetureValues = GetDictionary();

        /// <summary>
        /// Checks the outer type key before indexing. This avoids a KeyNotFoundException when the
        /// type is absent, and it also makes the method safe to call before GetRange.
        /// </summary>
        public static bool ContainsKeys(E7200Types typeKey, TempZones zoneKey)
        {
            return _TempetureValues.Keys.Contains(typeKey) && _TempetureValues[typeKey].Keys.Contains(zoneKey);
        }

        /// <summary>
        /// For example, (Is7200CtsC2, M1) returns 30–200 and (Is7200Cts, M3) returns (0, 0). A
        /// caller can tell a missing limit from a real one only by calling ContainsKeys.
        /// </summary>
        public static Range<double> GetRange(E7200Types type, TempZones zone)
        {
            if (ContainsKeys(type, zone))
            {
                return _TempetureValues[type][zone];
            }
            else
            {
                return new Range<double>(0, 0);
            }
        }
    }
}
