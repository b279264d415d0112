namespace BelraRa.Infrastructure.Utils
{
   internal static class SVC
   {
      /// <remarks> 
      /// SVC reads as.. "Samples Moles Per ... second flowing into the Jar" 
      /// 
      /// SVC = Volume Of Stream In Per Second / Volume Of Jar 
      /// 
      /// SVC = MolesPerSecond * Volume Of Stream In Moles / Volume Of Jar 
      /// 
      /// Note 1: Volume Of Stream in Moles == 1 
      /// Why: Since we are calculating the conversion factor (in Molar terms)
      /// we want to calculate how many molar samples are replaced each second 
      /// (which ASSUMES that Volume Of Stream In Moles == 1).
      /// 
      /// Note 2: Volume Of Jar has been provided in units other than Moles 
      /// Why: A Jar is not a container of atoms, it is a defined volume in cc's. 
      /// Thus, we have to convert it to Moles using PV=nRT 
      /// (which can be derived for n from the ideal gas law).
      /// 
      /// Note 3: MolesPerSecond can be known by using one of the mass flow controllers 
      /// (or the Mass Flow Restrictor) combined with the following formula
      ///  
      /// A Note Regarding Units used In this Current Update:
      /// 
      /// SVC reads as.. "Percentage Of Jar Replaced Per Mass Of Gas Delivered"
      ///
      ///    (Mgas(Mg/s)  / MolarMass (g/mole)) * 1 mole (1/mole) * 3600 (s/hr) 
      /// =  -------------------------------------------------------------------  * (1/MolarTotalOfJar) 
      /// (nSTD * StdPressure) * 0.001 (1/(mole/g)) * 0.001 (1/(mole/g)) / (RJoule * StdBetweenC)
      /// 
      /// = Mgas * LPS  * StandardTemp  * 3600 * C-Factor  / MolarMass / SystemPressure
      ///    ------------------------------------------------------------------------------  
      /// JarVolume (cm3) * 10-12 (m3/cm3)  
      /// 
      /// Note 4: The Mass flow setpoints are in Mg/S because 
      /// [g/mole][g/mole]/([mg/(micromole*K)]*[65536mbar*PSI/Bar]*[K]*[1000micromole/mole]*[microseconds/s]*[mg/g]*[g/mole])
      /// = PSI^-1 * S^-1
      /// </remarks> 
      public static double GetSVC(
         double volumeSetpoint,
         double systemPsia,
         double preflushPsia, 
         double svc) 
      { 
         // Only the pressures and the passed factor are used; volumeSetpoint plays no part in the
         // result.
         var fillFactor = svc;
         // Scales by the pressure rise in atmospheres; for example, (44.1 - 14.7) / 14.7 = 2, so
         // the result is twice svc.
         return (systemPsia - preflushPsia) / 14.7 * fillFactor;
      }
   }
}
