using System.Collections.Generic;
using Belrador.Ftdi;
using BelraRa.Infrastructure.Enums;

namespace BelraRa.Infrastructure.Utils
{
   /// <summary>
   /// Reads the USB device descriptions once, in the static constructor, so devices attached later
   /// are not seen.
   /// </summary>
   internal static class InstrumentIdentifier 
   {
      /// <summary>
      /// Internal list of USB devices attached.
      /// </summary>
      static List<string> _List;

      /// <summary>
      /// Internal list of E7200 signatures.
      /// </summary>
      static Dictionary<E7200Types, string> _Dictionary;

      static InstrumentIdentifier()
      {
         BuildDictionary();
         UpdateList();
      }

      private static void UpdateList()
      {
         _List = BelradorFtdi.GetDeviceDescriptions();
      }

      private static void BuildDictionary()
      {
         _Dictionary = new Dictionary<E7200Types, string>
            {
               {E7200Types.Error, "Error"},
               {E7200Types.Is7200Cts, "E7200 CTS"},
               {E7200Types.Is7200CtsC2, "E7200 CTS C2"},
               {E7200Types.Is7200CtsC117, "E7200 CTS C117" },
            };
      }

      /// <summary>
      /// Returns the longest dictionary signature that starts any device description, so the
      /// C2 and C117 names win over the shorter "E7200 CTS".
      /// </summary>
      public static string GetDescriptionFromHub()
      {
         const string defaultDescription = "E7200";
         string best = null;
         foreach (KeyValuePair<E7200Types, string> pair in _Dictionary)
         {
            if (string.IsNullOrEmpty(pair.Value)) continue;

            foreach (string s in _List)
            {
               if (s.StartsWith(pair.Value) && (best == null || pair.Value.Length > best.Length))
                  best = pair.Value;
            }
         }
         return best ?? defaultDescription;
      }

      /// <summary>
      /// Needs an exact match with a description, unlike the prefix match above; with no match it
      /// returns Is7200Cts.
      /// </summary>
      public static E7200Types GetE7200TypeFromHub()
      {  
         foreach (var pair in _Dictionary)
         {
            if(_List.Contains(pair.Value))
               return pair.Key;
         }
         return E7200Types.Is7200Cts ;
      }
   }

}
