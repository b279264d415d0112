/*
 * Drives the Preconcentrating and Pressurizing indicator LEDs through named unicard LED
 * components, reading the state back on each get and writing it through SetValue on each set.
 */
using Belrador.SL2.Interfaces;
using BelraRa.Infrastructure.Interfaces;

namespace BelraRa.Infrastructure.Models
{
   internal class LEDs : ILEDs
   {
      #region Fields

      private readonly IUnicardComponents _UnicardController;

      #endregion

      /// <summary>
      /// Constructor
      /// </summary>
      internal LEDs(IUnicardComponents controller)
      {
         _UnicardController = controller;
      }

      public bool Preconcentrating
      {
         get { return _UnicardController.GetLED("Preconcentrating").Value; }
         set { _UnicardController.GetLED("Preconcentrating").SetValue(value); }
      }
      public bool Pressurizing
      {
         get { return _UnicardController.GetLED("Pressurizing").Value; }
         set { _UnicardController.GetLED("Pressurizing").SetValue(value); }
      }
   }
}
