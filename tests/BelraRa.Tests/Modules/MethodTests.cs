/*
 * Saves a default method of each of four method model types to a file and loads it back, checking
 * one edited value and then every file-held property. The generic helper creates the model,
 * applies SetDefaultValues, sets one property by reflection, serializes it to the per-test
 * temporary folder and deserializes it, then compares property by property with the static Equals.
 * The Fact calls the helper once per type, with that type's file extension and a value for the
 * named property.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;
using Belrador.MVVM.Models;
using Belrador.MVVM.Utils.Serialization;
using BelraRa.Modules.Methods.Models.C117;
using BelraRa.Modules.Methods.Models.C2;
using BelraRa.Modules.Methods.Models.Cts;
using BelraRa.Modules.Methods.Models.Mil;
using Xunit;

namespace BelraRa.Tests.Modules
{
    public class MethodTests : IDisposable
    {
        private readonly string _Directory = Directory.CreateTempSubdirectory("belrara-methods-").FullName;

        public void Dispose() => Directory.Delete(_Directory, true);

        /// <summary>The values a method file holds: public read/write properties not marked XmlIgnore.</summary>
        private static PropertyInfo[] FileProperties(Type type) => type.GetProperties()
            .Where(p => p.CanRead && p.CanWrite && p.GetCustomAttribute<XmlIgnoreAttribute>() == null)
            .ToArray();

        /// <summary>
        /// A new method of the type, given its defaults and one edited value, saved to a file the
        /// way the method view models save and loaded back.
        /// </summary>
        private void SavedAndLoadedKeepsItsValues<TMethod>(string extension, string edited, object value)
            where TMethod : IFileModel<TMethod>, new()
        {
            var method = new TMethod();
            method.SetDefaultValues();
            // The property is looked up by name, so a name that matches no property makes
            // GetProperty return null and this line throw. The nameof at each call site keeps the
            // names in step with the models.
            typeof(TMethod).GetProperty(edited).SetValue(method, value);
            // Each call writes to Method.<extension>, so the four types use four separate files in
            // the same folder.
            string path = Path.Combine(_Directory, "Method." + extension);

            new BelradorFileSerializationHelper().Serialize(path, method);
            TMethod loaded = new BelradorFileSerializationHelper().Deserialize<TMethod>(path).DeserializedModel;

            // The edited value is checked on its own first, so a lost edit fails here before the
            // general property sweep.
            Assert.Equal(value, typeof(TMethod).GetProperty(edited).GetValue(loaded));
            foreach (var property in FileProperties(typeof(TMethod)))
                Assert.True(Equals(property.GetValue(method), property.GetValue(loaded)), property.Name);
        }

        [Fact]
        public void A_method_of_each_type_saved_and_loaded_keeps_its_values()
        {
            // SetValue does no numeric conversion, so each value must already be boxed as the
            // property's own type; the literals are written as doubles for that reason.
            SavedAndLoadedKeepsItsValues<CtsMethodModel>("CTS", nameof(CtsMethodModel.Trap1DesorbTemperature), 185.0);
            SavedAndLoadedKeepsItsValues<C2MethodModel>("CTSC2", nameof(C2MethodModel.C2DesorbTemperature), 215.0);
            SavedAndLoadedKeepsItsValues<C117MethodModel>("CTSC117", nameof(C117MethodModel.Trap1DesorbTemperature), 190.0);
            SavedAndLoadedKeepsItsValues<MilMethodModel>("MIL", nameof(MilMethodModel.FocuserTemperature), -20.0);
        }
    }
}
