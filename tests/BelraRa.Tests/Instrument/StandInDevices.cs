using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Belrador.IMS.Controllers;
using Belrador.SL2.Controllers;
using Belrador.Instruments.AutoSamplers.E7650.ViewModels;
using Belrador.MVVM.ViewModels.Base;
using BelraRa.Infrastructure.Directories;
using BelraRa.Infrastructure.Enums;
using BelraRa.Modules.Configuration.Models;
using BelraRa.Modules.Configuration.ViewModels;
using Devices;
using Prism.Events;

namespace BelraRa.Tests.Instrument
{
    /// <summary>
    /// The device stand-ins behind the program's links (a board or drive on port 0), for the
    /// tests that play the part of the hardware around them.
    /// </summary>
    internal static class StandInDevices
    {
        /// <summary>
        /// The instrument on the default configuration as changed on the configuration screen and
        /// saved (see InstrumentOnStandIns.Create).
        /// </summary>
        internal static BelraRa.Models.Instruments.Instrument CreateInstrument(IEventAggregator eventAggregator, Action<ConfigurationViewModel> change)
        {
            Paths.Current.CreateDirectories();
            Files.Current.InstallUnicards();
            var configuration = InstrumentOnStandIns.CreateConfigurationViewModel(eventAggregator);
            configuration.SetDefaultValues(E7200Types.Is7200Cts);
            change(configuration);
            typeof(IOViewModelBase<ConfigurationModel>).GetMethod("SaveToDefaultFile", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(configuration, null);
            configuration.LoadDefaultFile();
            var positions = new FixedPositionsViewModel(eventAggregator,
                new ConfigurationSub(eventAggregator, configuration.ShallowCloneOfUnderLyingModel()));
            return new BelraRa.Models.Instruments.Instrument(eventAggregator, configuration, positions);
        }

        internal static UnicardBoard Board(MultiUnicardController device, byte boardNumber)
            => (UnicardBoard)Field(((List<UnicardController>)Field(device, "_Unicards")).Single(b => b.BoardNumber == boardNumber), "_Board");

        internal static ImsDrive Drive(IMSController controller) => (ImsDrive)Field(Field(controller, "_Drive"), "_Drive");

        private static object Field(object owner, string name)
        {
            for (var type = owner.GetType(); type != null; type = type.BaseType)
            {
                var field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
                if (field != null)
                    return field.GetValue(owner);
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        }
    }
}
