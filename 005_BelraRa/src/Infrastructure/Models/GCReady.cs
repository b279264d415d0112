/*
 * Maps the GC and auxiliary ready inputs and start outputs, each with an A and a B channel, onto
 * named unicard GC components. Every property access reads or writes the hardware directly. The
 * Start and Stop methods set both channels of a pair together, A before B, and Refresh asks the
 * controller to refresh the ready inputs.
 */
using Belrador.MVVM.Models;
using Belrador.SL2.Interfaces;
using BelraRa.Infrastructure.Interfaces;

namespace BelraRa.Infrastructure.Models
{
   internal class GCReady : IIsGCReady, IGCStart, IIsAuxReady, IAuxStart, IRefreshable
   {
      private readonly IUnicardComponents _UnicardController;

      internal GCReady(IUnicardComponents controller)
      {
         _UnicardController = controller;
      }

      public bool IsGCReadyA
      {
         get
         {
            // The component key is a literal string equal to the property name, so the two have to
            // be kept in step by hand.
            return _UnicardController.GetGCIn("IsGCReadyA").Value;
         }
      }

      public bool IsGCReadyB
      {
         get
         {
            return _UnicardController.GetGCIn("IsGCReadyB").Value;
         }
      }

      public bool IsAuxReadyA
      {
         get
         {
            return _UnicardController.GetGCIn("IsAuxReadyA").Value;
         }
      }

      public bool IsAuxReadyB
      {
         get
         {
            return _UnicardController.GetGCIn("IsAuxReadyB").Value;
         }
      }

      public bool GCStartA
      {
         get
         {
            return _UnicardController.GetGCOut("GCStartA").Value;
         }
         set
         {
            _UnicardController.GetGCOut("GCStartA").SetValue(value);
         }
      }

      public bool GCStartB
      {
         get
         {
            return _UnicardController.GetGCOut("GCStartB").Value;
         }
         set
         {
            _UnicardController.GetGCOut("GCStartB").SetValue(value);
         }
      }

      public bool AuxStartA
      {
         get
         {
            return _UnicardController.GetGCOut("AuxStartA").Value;
         }
         set
         {
            _UnicardController.GetGCOut("AuxStartA").SetValue(value);
         }
      }

      public bool AuxStartB
      {
         get
         {
            return _UnicardController.GetGCOut("AuxStartB").Value;
         }
         set
         {
            _UnicardController.GetGCOut("AuxStartB").SetValue(value);
         }
      }

      /// <summary>
      /// Each pair is written through its property setters, so channel A is set before B and each
      /// write goes to its own output.
      /// </summary>
      public void StopGC()
      {
         GCStartA = false;
         GCStartB = false;
      }

      public void StartGC()
      {
         GCStartA = true;
         GCStartB = true;
      }

      public void StopAux()
      {
         AuxStartA = false;
         AuxStartB = false;
      }

      public void StartAux()
      {
         AuxStartA = true;
         AuxStartB = true;
      }

      /// <summary>
      /// Only the four ready inputs are named here; the start outputs are not refreshed by this
      /// method.
      /// </summary>
      public void Refresh()
      {
         _UnicardController.RefreshComponent("IsGCReadyA");
         _UnicardController.RefreshComponent("IsGCReadyB");


         _UnicardController.RefreshComponent("IsAuxReadyA");
         _UnicardController.RefreshComponent("IsAuxReadyB");
      }
   }
}
