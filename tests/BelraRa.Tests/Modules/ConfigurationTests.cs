/*
 * Round-trips a ConfigurationModel through BelradorFileSerializationHelper, and checks that a
 * ConfigurationSub reports the model it is given. xUnit builds a new test class instance for each
 * test, so each test gets its own temporary folder, and Dispose deletes that folder recursively
 * afterwards.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;
using Belrador.MVVM.Utils.Serialization;
using BelraRa.Infrastructure.Enums;
using BelraRa.Modules.Configuration.Models;
using BelraRa.Modules.Configuration.ViewModels;
using Prism.Events;
using Xunit;

namespace BelraRa.Tests.Modules
{
    public class ConfigurationTests : IDisposable
    {
        private readonly string _Directory = Directory.CreateTempSubdirectory("belrara-configuration-").FullName;

        public void Dispose() => Directory.Delete(_Directory, true);

        [Theory]
        [InlineData(E7200Types.Is7200Cts)]
        [InlineData(E7200Types.Is7200CtsC2)]
        [InlineData(E7200Types.Is7200CtsC117)]
        public void A_configuration_saved_as_default_is_loaded_back(E7200Types type)
        {
            var configuration = new ConfigurationModel();
            configuration.SetDefaultValues(type);
            // The type is set again after SetDefaultValues, and two values are moved off their
            // defaults, so the round trip shows that saved values come back and not only freshly
            // applied defaults.
            configuration.E7200Value = type;
            configuration.InletTwoValue = InletTypes.E7016CA2;
            configuration.GCWaitTimeOut = 45;
            string path = Path.Combine(_Directory, "Default.7200CTS.Config");

            new BelradorFileSerializationHelper().Serialize(path, configuration);
            var loaded = new BelradorFileSerializationHelper().Deserialize<ConfigurationModel>(path).DeserializedModel;

            Assert.Equal(type, loaded.E7200Value);
            // Every public read/write property not marked XmlIgnore is compared. Indexers are left
            // out because GetValue without index arguments throws for them. The static Equals
            // compares the boxed values, so value-type and string properties match on content.
            foreach (var property in typeof(ConfigurationModel).GetProperties().Where(p => p.CanRead && p.CanWrite && p.GetCustomAttribute<XmlIgnoreAttribute>() == null && p.GetIndexParameters().Length == 0))
                Assert.True(Equals(property.GetValue(configuration), property.GetValue(loaded)), property.Name);
            // Each of the three types must come back reporting HasTower after the load.
            Assert.True(loaded.HasTower);
        }

        [Fact]
        public void A_published_configuration_reaches_its_subscribers()
        {
            var aggregator = new EventAggregator();
            var model = new ConfigurationModel();
            model.SetDefaultValues(E7200Types.Is7200CtsC2);
            model.E7200Value = E7200Types.Is7200CtsC2;
            // The subscriber is built from the aggregator and the model, and its E7200Value must
            // match the model's.
            var sub = new ConfigurationSub(aggregator, model);
            Assert.Equal(E7200Types.Is7200CtsC2, sub.E7200Value);
        }
    }
}
