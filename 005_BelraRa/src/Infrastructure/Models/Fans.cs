/*
 * Switches the instrument's fans on and off through the unicard components, mapping each property
 * to a named solenoid and reading its state back on every get. On legacy hardware, as flagged in
 * the configuration, Fan1 and Fan2 are driven through the WaterTrap and C2FBlock temperature zones
 * instead. TurnOffAllFans clears every fan, while IsAnyFanOn checks the C2F, C2 trap and water
 * trap fans only for the 7200 types its extension method selects.
 */
using Belrador.SL2.Interfaces;
using Belrador.SL2.Models.Base;
using BelraRa.Infrastructure.Enums;
using BelraRa.Infrastructure.Extensions;
using BelraRa.Infrastructure.Interfaces;
using BelraRa.Modules.Configuration.ViewModels;
using Prism.Events;

namespace BelraRa.Infrastructure.Models
{
   internal class Fans : IFans, IFans4, IFans5, IFans6
   {
      private readonly IUnicardComponents _UnicardComponents;
      private readonly ConfigurationSub _Configuration;

      internal Fans(
         IUnicardComponents unicardComponents,
         ConfigurationSub configuration)
      {
         _UnicardComponents = unicardComponents;
         _Configuration = configuration;
      }

      public bool C2FFan
      {
         // nameof keeps the solenoid key identical to the property name, so renaming the property
         // also changes the hardware component it looks up.
         get { return _UnicardComponents.GetSolenoid(nameof(C2FFan)).Value; }
         set { _UnicardComponents.GetSolenoid(nameof(C2FFan)).SetValue(value); }
      }

      public bool C2TrapFan
      {
         get { return _UnicardComponents.GetSolenoid(nameof(C2TrapFan)).Value; }
         set { _UnicardComponents.GetSolenoid(nameof(C2TrapFan)).SetValue(value); }
      }

      public bool Fan1
      {
         get
         {
            // The legacy flag is read on each access, so a configuration change switches between
            // zone and solenoid without rebuilding this object.
            if (_Configuration.IsLegacyHardware)
            {
               return _UnicardComponents.GetTemperatureZone(true, "WaterTrap").Value;
            }
            else
            {
               return _UnicardComponents.GetSolenoid("Fan1").Value;
            }
         }
         set
         {
            if (_Configuration.IsLegacyHardware)
            {
               // On legacy hardware the state is written through the zone's Controller, while the
               // getter reads the zone's own Value.
               _UnicardComponents.GetTemperatureZone(true, "WaterTrap").Controller.SetValue(value);
            }
            else
            {
               _UnicardComponents.GetSolenoid("Fan1").SetValue(value);
            }
         }
      }

      public bool Fan2
      {
         get
         {
            if (_Configuration.IsLegacyHardware)
            {
               return _UnicardComponents.GetTemperatureZone(true, "C2FBlock").Value;
            }
            else
            {
               return _UnicardComponents.GetSolenoid("Fan2").Value;
            }
         }
         set
         {
            if (_Configuration.IsLegacyHardware)
            {
               _UnicardComponents.GetTemperatureZone(true, "C2FBlock").Controller.SetValue(value);
            }
            else
            {
               _UnicardComponents.GetSolenoid("Fan2").SetValue(value);
            }
         }
      }

      public bool WaterTrapFan
      {
         get { return _UnicardComponents.GetSolenoid(nameof(WaterTrapFan)).Value; }
         set { _UnicardComponents.GetSolenoid(nameof(WaterTrapFan)).SetValue(value); }
      }
      /// <summary>
      /// Writing false through each setter also routes Fan1 and Fan2 to their legacy temperature
      /// zones when that hardware is configured.
      /// </summary>
      internal void TurnOffAllFans()
      {
         Fan1 = false;
         Fan2 = false;
         C2FFan = false;
         C2TrapFan = false;
         WaterTrapFan = false;
      }

      internal bool IsAnyFanOn(E7200Types e7200Type)
      {
         if (Fan1)
            return true;

         if (Fan2)
            return true;

         // The three remaining fans are consulted only when Is7200CtsC2orC117 is true; for other
         // types a running C2FFan alone still returns false.
         if (e7200Type.Is7200CtsC2orC117() )            {
            if (C2FFan)
               return true;

            if (C2TrapFan)
               return true;

            if (WaterTrapFan)
               return true;
         }
         return false;

      }
   }
}
