/*
 * Exercises the program-wide OverrideSettings.Current in three ways: saving and reloading comport
 * overrides, the rotary autosampler lookups that fall back to BlankOverrideItem, and the ports an
 * instrument opens when 7016D overrides are on. Every test changes that shared instance, so
 * Dispose reloads the default file before it deletes the temporary folder. The Program folders
 * collection keeps xUnit from running these tests in parallel with the others in that collection.
 */
using System;
using System.IO;
using System.Linq;
using Belrador.Ftdi;
using BelraRa.Infrastructure.Enums;
using BelraRa.Modules.Override;
using BelraRa.Tests.Instrument;
using Prism.Events;
using Xunit;

namespace BelraRa.Tests.Modules
{
    // The settings are the program's one instance, which the instruments of the other tests read.
    [Collection("Program folders")]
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
            // Single throws unless exactly one child has board number 5.
            var unicard5 = settings.E7200.Children.Single(q => q.BoardNumber == 5);
            unicard5.IsOverrideEnabled = true;
            unicard5.Comport = 7;
            settings.E7650.IsOverrideEnabled = true;
            settings.E7650.Comport = 3;
            // Changing an override must mark the settings as needing a save.
            Assert.True(settings.RequireSave);
            string path = Path.Combine(_Directory, "Bench.7200CTS.Override");

            Assert.True(settings.SaveToPath(path));
            // The same unicard5 object is checked after each load, so loading must update the
            // existing items in place; a load that built new items would leave this reference
            // showing stale values.
            settings.LoadDefaultFile();
            Assert.False(unicard5.IsOverrideEnabled);
            Assert.Equal(0, unicard5.Comport);

            Assert.True(settings.LoadFromPath(path));
            Assert.True(unicard5.IsOverrideEnabled);
            Assert.Equal(7, unicard5.Comport);
            Assert.True(settings.E7650.IsOverrideEnabled);
            Assert.Equal(3, settings.E7650.Comport);
            // An item that was not edited must still be off after the load.
            Assert.False(settings[InletTypes.E7032, 7].IsOverrideEnabled);
        }

        [Fact]
        public void Rotary_autosampler_overrides_exist_only_for_towers_and_7032s_with_a_rotary_valve()
        {
            var settings = OverrideSettings.Current;

            // Assert.Same checks reference identity, so unsupported inlet, board or channel
            // combinations must all return the one shared BlankOverrideItem.
            Assert.Same(settings.BlankOverrideItem, settings.GetRotaryASOverrideItem(InletTypes.SingleCan, 7));
            Assert.Same(settings.BlankOverrideItem, settings.GetRotaryASOverrideItem(InletTypes.E7032, 8));
            Assert.Same(settings.BlankOverrideItem, settings.GetRotaryASOverrideItem(InletTypes.E7016CA2, 7, FtdiChannel.E));
            Assert.Same(settings.E7016CA2Board9, settings[InletTypes.E7016CA2, 9]);
            Assert.Same(settings.E7016DBoard8.Children.Single(q => Equals(q.Port, FtdiChannel.B)), settings.GetRotaryASOverrideItem(InletTypes.E7016D, 8, FtdiChannel.B));
        }

        /// <summary>
        /// The drive's link opens its serial port as it is built, and no port but 0 (the drive
        /// stand-in) is here: the drive's override port is seen as the port the start fails to open.
        /// </summary>
        [Fact]
        public void A_7016D_on_inlet_one_opens_its_board_and_drive_on_the_override_ports()
        {
            var board = OverrideSettings.Current.E7016DBoard7.Children.Single(q => Equals(q.Port, FtdiChannel.B));
            var drive = OverrideSettings.Current.E7016DBoard7.Children.Single(q => Equals(q.Port, FtdiChannel.E));
            // Both overrides stay on when the test ends; the default file reload in Dispose turns
            // them off again.
            board.IsOverrideEnabled = drive.IsOverrideEnabled = true;
            board.Comport = 5;

            // With only the board's port changed, the instrument is built without error. ShutDown
            // releases it before the second build.
            var instrument = InstrumentOnStandIns.Create(new EventAggregator(), change: q => q.InletOneValue = InletTypes.E7016D);
            instrument.ShutDown();
            Assert.Equal(5, instrument.RotaryAutoSamplers.Inlet1.Comport);

            drive.Comport = 6;
            // Record.Exception returns null when nothing is thrown. error?.Message then passes
            // null and Assert.Contains fails, so a build that succeeds also fails the test.
            var error = Record.Exception(() => InstrumentOnStandIns.Create(new EventAggregator(), change: q => q.InletOneValue = InletTypes.E7016D));
            Assert.Contains("'COM6'", error?.Message);
        }
    }
}
