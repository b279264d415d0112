/*
 * Builds one shared override map in a static constructor. Top-level entries are added in a fixed
 * order. Some entries get child items bound to FTDI channels B to E. The 7200 hub has Unicards 4
 * to 6 and an IMS controller. The 7650 has Unicards 16 and 17 and the X and Y axes. The 7032D has
 * Unicard 7 and a stream valve. Boards 7, 8 and 9 each have a 7016CA2 entry and a 7016D entry in
 * the tower layout, and each 7016D has a Unicard and a rotary valve. OverrideSettings finds these
 * items by the same names, numbers and channels.
 */
using System.Collections.Generic;
using Belrador.Common.Modules.Override;
using Belrador.Ftdi;

namespace BelraRa.Modules.Override
{
   internal sealed class OverrideMap : OverrideMapBase
   {
      /// <summary>
      /// The static constructor fills Instance before the type is first used, so there is only ever
      /// one map.
      /// </summary>
      static OverrideMap()
      {
         Instance = new OverrideMap();
      }

      private OverrideMap() : base(OverrideLayout.Disable)
      {
         // Each item's first argument is the key that OverrideSettings looks up. For example,
         // "7200Hub" is what its E7200 property asks for.
         IOverrideItemParameters hub = CreateParameters("7200Hub", "7200");

         List<IOverrideItemParameters> childrenHubs = new List<IOverrideItemParameters>
                                                      {
                                                         CreateParameters("Unicard4", 4, "Unicard 4", FtdiChannel.B),
                                                         CreateParameters("Unicard5", 5, "Unicard 5", FtdiChannel.C),
                                                         CreateParameters("Unicard6", 6, "Unicard 6", FtdiChannel.D),
                                                         CreateParameters("IMSController", "Rotary Valves", FtdiChannel.E)
                                                      };

         // Children are attached to their parent before the parent is added, as with every parent
         // in this map.
         SetChildren(hub, childrenHubs);

         AddOverrideItem(hub);

         // 7650
         IOverrideItemParameters e7650 = CreateParameters("E7650", "7650");

         // The 7650's children use channels B to E, the same set as the hub's children.
         List<IOverrideItemParameters> children7650 = new List<IOverrideItemParameters>
                                                 {
                                                      CreateParameters("Unicard16", 16, "Unicard 16", FtdiChannel.B),
                                                      CreateParameters("Unicard17", 17, "Unicard 17", FtdiChannel.C),
                                                      CreateParameters("XAxis", "X-Axis", FtdiChannel.D),
                                                      CreateParameters("YAxis", "Y-Axis", FtdiChannel.E)
                                                 };

         SetChildren(e7650, children7650);
         AddOverrideItem(e7650);

         // 7410
         AddOverrideItem(CreateParameters("7410", "7410", FtdiChannel.B));


         // 7032
         AddOverrideItem(CreateParameters("7032", 7, "7032"));

         // 7032D
         IOverrideItemParameters e7032D = CreateParameters("7032D", 7, "7032D");

         // OverrideSettings treats 7032D and 7016D as hub types, so for those it looks items up by
         // channel among these children.
         List<IOverrideItemParameters> children7032D = new List<IOverrideItemParameters>()
                                                     {
                                                          CreateParameters("Unicard7", 7, "Unicard 7", FtdiChannel.B),
                                                          CreateParameters("IMSStreamController", "Stream Valve", FtdiChannel.E),
                                                     };

         SetChildren(e7032D, children7032D);
         AddOverrideItem(e7032D);

         // 7016

         AddOverrideItem(CreateParameters("E7016", 7, "7016CA2 Board 7", LayoutLocation.Tower));

         // The name "7016D" is reused for boards 7, 8 and 9, so only the board number tells these
         // entries apart. OverrideSettings asks for ("7016D", 7), ("7016D", 8) and ("7016D", 9).
         IOverrideItemParameters e7016DBoard7 = CreateParameters("7016D", 7, "7016D Board 7", LayoutLocation.Tower);

         List<IOverrideItemParameters> children7016DBoard7 = new List<IOverrideItemParameters>()
                                             {
                                                CreateParameters("Unicard7", 7, "Unicard 7", FtdiChannel.B),
                                                CreateParameters("IMSController", 7, "Rotary Valve", FtdiChannel.E)
                                             };

         SetChildren(e7016DBoard7, children7016DBoard7);
         AddOverrideItem(e7016DBoard7);

         // As with board 7, board 8 has a plain 7016CA2 entry under the name "E7016" next to its
         // 7016D entry.
         AddOverrideItem(CreateParameters("E7016", 8, "7016CA2 Board 8", LayoutLocation.Tower));
         IOverrideItemParameters e7016DBoard8 = CreateParameters("7016D", 8, "7016D Board 8", LayoutLocation.Tower);

         List<IOverrideItemParameters> children7016DBoard8 = new List<IOverrideItemParameters>()
                                             {
                                                CreateParameters("Unicard8", 8, "Unicard 8", FtdiChannel.B),
                                                CreateParameters("IMSController", "Rotary Valve", FtdiChannel.E)
                                             };

         SetChildren(e7016DBoard8, children7016DBoard8);
         AddOverrideItem(e7016DBoard8);

         // Board 9 repeats the same pair, so each of boards 7, 8 and 9 has one "E7016" entry and
         // one "7016D" entry.
         AddOverrideItem(CreateParameters("E7016", 9, "7016CA2 Board 9", LayoutLocation.Tower));
         IOverrideItemParameters e7016DBoard9 = CreateParameters("7016D", 9, "7016D Board 9", LayoutLocation.Tower);

         List<IOverrideItemParameters> children7016DBoard9 = new List<IOverrideItemParameters>()
                                                   {
                                                      CreateParameters("Unicard9", 9, "Unicard 9", FtdiChannel.B),
                                                      CreateParameters("IMSController", "Rotary Valve", FtdiChannel.E)
                                                   };

         SetChildren(e7016DBoard9, children7016DBoard9);
         AddOverrideItem(e7016DBoard9);
      }

      /// <summary>
      /// Set once by the static constructor and never replaced.
      /// </summary>
      public static OverrideMap Instance { get; }
   }
}
