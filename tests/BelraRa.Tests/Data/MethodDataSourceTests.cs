using System;
using System.Linq;
using System.Reflection;
using BelraRa.Data.Models.DataSource;
using Xunit;

namespace BelraRa.Tests.Data
{
    /// <summary>
    /// A run's method saved by the program's MethodDataSource and read back by the reports' data
    /// source.
    /// </summary>
    public class MethodDataSourceTests : IDisposable
    {
        private readonly BlankDatabase _Databases = new BlankDatabase();

        [Fact]
        public void AMethodAndItsParametersAreSavedAndReadBack()
        {
            string connectionString = _Databases.Copy("runs.db");

            SaveMethod(connectionString, 1, new { Trap1DesorbTemperature = 40.5, IsIntStdEnabled = true });
            // A second run's method reuses the parameter names the first one stored.
            SaveMethod(connectionString, 2, new { Trap1DesorbTemperature = 45.0, IsIntStdEnabled = false });

            var data = new QAQCDataSource(connectionString);
            var method = data.GetMethodDictionary(1);
            Assert.Equal(40.5.ToString(), method["Trap1DesorbTemperature"]);
            Assert.Equal("True", method["IsIntStdEnabled"]);
            Assert.Equal("False", data.GetMethodDictionary(2)["IsIntStdEnabled"]);
            Assert.Equal(new[] { "Trap1DesorbTemperature", "IsIntStdEnabled" }, data.GetMethodParameters().Select(x => x.Value));
        }

        /// <summary>MethodDataSource is internal to the program, so it is reached by name.</summary>
        private static void SaveMethod(string connectionString, long headerId, object method)
        {
            Type type = Assembly.Load("BelraRa").GetType("BelraRa.Modules.Methods.Models.MethodDataSource", true);
            object dataSource = Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { connectionString, headerId }, null);
            type.GetMethod("SaveMethod", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dataSource, new[] { method });
        }

        public void Dispose()
        {
            _Databases.Dispose();
        }
    }
}
