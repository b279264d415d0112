using System;
using System.Text;
using Belrador.Common.Collections.OptionModels;
using Belrador.Common.Modules.Override;
using Belrador.Ftdi;
using Belrador.Logging;
using BelraRa.Infrastructure.Directories;
using BelraRa.Infrastructure.Enums;
using BelraRa.Infrastructure.Extensions;
using System.Diagnostics;

namespace BelraRa.Modules.Override
{
   /// <summary>
   /// Process-wide singleton; creating it loads the default override file from the configuration
   /// folder.
   /// </summary>
   public sealed class OverrideSettings : OverrideViewModelBase
   {
      static OverrideSettings() { Current = new OverrideSettings(); }

      private OverrideSettings() : base(OverrideMap.Instance) { LoadDefaultFile(); }

      public static OverrideSettings Current { get; }

      public OverrideItem E7016CA2Board7 { get { return GetOverrideItem("E7016", 7); } }
      public OverrideItem E7016CA2Board8 { get { return GetOverrideItem("E7016", 8); } }
      public OverrideItem E7016CA2Board9 { get { return GetOverrideItem("E7016", 9); } }
      public OverrideItem E7016DBoard7 { get { return GetOverrideItem("7016D", 7); } }
      public OverrideItem E7016DBoard8 { get { return GetOverrideItem("7016D", 8); } }
      public OverrideItem E7016DBoard9 { get { return GetOverrideItem("7016D", 9); } }
      public OverrideItem E7032 { get { return GetOverrideItem("7032"); } }
      public OverrideItem E7032D { get { return GetOverrideItem("7032D"); } }

      public OverrideItem E7200 { get { return GetOverrideItem("7200Hub"); } }
      public OverrideItem E7410 { get { return GetOverrideItem("7410"); } }
      public OverrideItem E7650 { get { return GetOverrideItem("E7650"); } }

      /// <summary>
      /// Looks up a top-level item by instrument name and board number.
      /// </summary>
      public OverrideItem this[InletTypes inletType, byte boardNumber] { get { return GetOverrideItem(inletType.GetInstrumentName(), boardNumber); } }

      /// <summary>
      /// Looks up a top-level item by the name it has in the override map and its board number.
      /// </summary>
      public OverrideItem this[string name, byte boardNumber] { get { return GetOverrideItem(name, boardNumber); } }

      /// <summary>
      /// Looks up a child item by instrument name and channel only, with no board number.
      /// </summary>
      public OverrideItem this[InletTypes inletType, FtdiChannel port] { get { return GetChildItem(inletType.GetInstrumentName(), port); } }

      public OverrideItem this[InletTypes inletType, byte boardNumber, FtdiChannel port] { get { return GetChildItem(inletType.GetInstrumentName(), boardNumber, port); } }

      /// <summary>
      /// Failures while loading the default file are logged, not rethrown, so startup continues.
      /// </summary>
      public override void OnLoadDefaultFileException(Exception ex)
      {
         DebugLog.WriteToLog(Paths.Current.Logs, ex);
      }

      /// <summary>
      /// used to retrieve associated override item enabled bool based on rotary valve auto sampler configuration parameters
      /// </summary>
      internal OverrideItem GetRotaryASOverrideItem(InletTypes inletType, byte boardNumber)
      {
         return GetRotaryASOverrideItem(inletType, boardNumber, FtdiChannel.B);
      }

      /// <summary>
      /// used to retrieve associated override item enabled bool based on rotary valve auto sampler configuration parameters
      /// </summary>
      internal OverrideItem GetRotaryASOverrideItem(InletTypes inletType, byte boardNumber, FtdiChannel port)
      {
         StringBuilder sb = new StringBuilder();
         sb.AppendLine($"Request for Rotary AS Override - InletType {inletType.GetDisplayName()}, boardNumber {boardNumber.ToString()}, port {port.ToString()}");

         // if the inlet type is not a tower and is not a 7032, return a blank override item since only 7016/7032D could have rotary as overrides
         if (!inletType.IsATowerOrAny7032())
         {
            sb.AppendLine("Returning blank override item - inlet type is not 7032 or tower");
            System.Diagnostics.Debug.WriteLine(sb.ToString());
            return BlankOverrideItem;
         }

         // if inlet type is a standard 7032, return a blank override item since the standard 7032 has no rotary valve, but it has the AS override flag
         // if the board number is 8, this is another check to stop rotary AS querying on special 7200 instruments board 8
         if (inletType.Is7032() && boardNumber == 8)
         {
            sb.AppendLine("Returning blank override item - inlet type is a 7032 and is board 8 (placeholder)");
            System.Diagnostics.Debug.WriteLine(sb.ToString());
            return BlankOverrideItem;
         }

         bool doesInletTypeHaveHub = DoesInletTypeHaveHub(inletType);

         // can't have rotary valve AS on E since it is reserved for IMS Controller
         if (!doesInletTypeHaveHub && port == FtdiChannel.E)
         {
            sb.AppendLine("Returning blank override item - inlet type is not a hub and port requested is E (IMS Controller)");
            System.Diagnostics.Debug.WriteLine(sb.ToString());
            return BlankOverrideItem;
         }

         OverrideItem overrideItem = null;
         // Hub inlets resolve the child by board and channel; others resolve the board item and
         // ignore the port.
         if (doesInletTypeHaveHub)
            overrideItem = this[inletType, boardNumber, port];
         else
            overrideItem = this[inletType, boardNumber];

         sb.AppendLine($"Override Item Query Result: {overrideItem?.ToString() ?? "Result was null"}");

         Debug.WriteLine(sb.ToString());

         return overrideItem;
      }

      protected override void SetFileExtensionAndFolderPath()
      {
         // The same extension is used for saving and for exporting override files.
         DefaultExtension = "7200CTS.Override";
         DefaultSelectedExportFormat = "7200CTS.Override";
         DefaultFolder = Paths.Current.Configuration;
      }

      /// <summary>
      /// Only E7016D and E7032D count as having a hub.
      /// </summary>
      private bool DoesInletTypeHaveHub(InletTypes inletType)
      {
         if (inletType == InletTypes.E7016D)
            return true;

         if (inletType == InletTypes.E7032D)
            return true;

         return false;
      }
   }
}
