/*
 * Keeps a per-method-type history of M1/M2 DAC values through a DACSerializer keyed by the method
 * type's name. SaveDAC appends new readings, and GetDAC returns their rounded average. Both
 * methods swallow any exception; GetDAC then returns 0, as it also does when no history exists.
 */
using System;
using System.Linq;
using BelraRa.Data.Enums;
using BelraRa.Infrastructure.Collections;

namespace BelraRa.Infrastructure.Utils
{
   internal static class M1M2DACHelper
   {
      public static void SaveDAC(MethodTypes methodType, byte dac)
      {
         // The byte extremes 0 and 255 are dropped without touching the stored history.
         if (dac == 0 || dac == 255)
            return;

         try
         {

            DACValues valuesHistory;
            var serializer = new DACSerializer(methodType.ToString());
            if (serializer.Exists)
            {
               var currentHistory = serializer.Deserialize();
               if (currentHistory.Count() == 0)
                  valuesHistory = new DACValues();
               else
                  valuesHistory = new DACValues(currentHistory);
            }
            else
            {
               valuesHistory = new DACValues();
            }

            // The whole history, not just the new value, is written back through a second
            // serializer for the same method type.
            valuesHistory.Add(dac);

            new DACSerializer(methodType.ToString()).Serialize(valuesHistory);
         }
         catch (Exception )
         {
         }
      }

      public static byte GetDAC(MethodTypes methodType)
      {
         try
         {
            DACValues valuesHistory;
            var serializer = new DACSerializer(methodType.ToString());
            if (serializer.Exists)
            {
               var currentHistory = serializer.Deserialize();
               if (currentHistory.Count() == 0)
                  valuesHistory = new DACValues();
               else
                  valuesHistory = new DACValues(currentHistory);
            }
            else
            {
               valuesHistory = new DACValues();
            }

            if (valuesHistory == null)
               return 0;

            if (valuesHistory.Count() == 0)
               return 0;

            //we'll calculate an average of the history
            double total = 0;
            foreach (var dac in valuesHistory)
               total = total + dac;
            // Convert.ToByte rounds to the nearest integer with ties to even: readings 100 and 101
            // average 100.5 and give 100, while 101 and 102 average 101.5 and give 102.
            double average = total / valuesHistory.Count();
            var a = Convert.ToByte(average);
            return a; 
         }
         catch (Exception )
         {
         }
         return 0;
      }

   }
}
