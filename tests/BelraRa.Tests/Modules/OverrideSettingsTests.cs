using System;
using System.IO;
using System.Linq;
using Belrador.Ftdi;
using BelraRa.Infrastructure.Enums;
using BelraRa.Modules.Override;
using Xunit;

namespace BelraRa.Tests.Modules
{
    public class OverrideSettingsTests : IDisposable
    {
        private readonly string _Directory = Directory.CreateTempSubdirectory("belrara-override-").FullName;

        public void Dispose()
        {
            // The settings are the program's one instance: put its defaults back.
            OverrideSettings.Current.LoadDefaultFile();
            Directory.Delete(_Directory, true);
        }

        [Fact]
        public void Comport_overrides_saved_are_loaded_back()
        {
            var settings = OverrideSettings.Current;
            var unicard5 = settings.E7200.Children.Single(q => q.BoardNumber == 5);
            unicard5.IsOverrideEnabled = true;
            unicard5.Comport = 7;
            settings.E7650.IsOverrideEnabled = true;
            settings.E7650.Comport = 3;
            Assert.True(settings.RequireSave);
            string path = Path.Combine(_Directory, "Bench.7200CTS.Override");

            Assert.True(settings.SaveToPath(path));
            settings.LoadDefaultFile();
            Assert.False(unicard5.IsOverrideEnabled);
            Assert.Equal(0, unicard5.Comport);

            Assert.True(settings.LoadFromPath(path));
            Assert.True(unicard5.IsOverrideEnabled);
            Assert.Equal(7, unicard5.Comport);
            Assert.True(settings.E7650.IsOverrideEnabled);
            Assert.Equal(3, settings.E7650.Comport);
            Assert.False(settings[InletTypes.E7032, 7].IsOverrideEnabled);
        }

        [Fact]
        public void Rotary_autosampler_overrides_exist_only_for_towers_and_7032s_with_a_rotary_valve()
        {
            var settings = OverrideSettings.Current;

            Assert.Same(settings.BlankOverrideItem, settings.GetRotaryASOverrideItem(InletTypes.SingleCan, 7));
            Assert.Same(settings.BlankOverrideItem, settings.GetRotaryASOverrideItem(InletTypes.E7032, 8));
            Assert.Same(settings.BlankOverrideItem, settings.GetRotaryASOverrideItem(InletTypes.E7016CA2, 7, FtdiChannel.E));
            Assert.Same(settings.E7016CA2Board9, settings[InletTypes.E7016CA2, 9]);
            Assert.Same(settings.E7016DBoard8.Children.Single(q => Equals(q.Port, FtdiChannel.B)), settings.GetRotaryASOverrideItem(InletTypes.E7016D, 8, FtdiChannel.B));
        }
    }
}
