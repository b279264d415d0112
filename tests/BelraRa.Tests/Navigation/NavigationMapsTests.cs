/*
 * Checks the navigation maps against each other and drives the METHOD section's FILE commands from
 * end to end. One test reads the TopNavBarMap and TabItemViewMap singletons. The other builds a
 * Core through InstrumentOnStandIns with a chosen default method, builds the navigation with
 * NavigationBuilder, and runs New Method and Save Method from the left bar. A fresh
 * MethodViewModel must then load the saved value. The saved file lives in the program's methods
 * folder, so the class is in the Program folders collection.
 */
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Input;
using Belrador.Common.Modules.Navigation.LeftNavBar.Item.Base;
using Belrador.Common.Modules.Navigation.TabControl.Enums;
using Belrador.Common.Modules.Navigation.TopNavBar.Enums;
using Belrador.Instruments.AutoSamplers.E7650.ViewModels;
using BelraRa.Data.Enums;
using BelraRa.Infrastructure.Directories;
using BelraRa.Infrastructure.Maps;
using BelraRa.Models.Core;
using BelraRa.Modules.Configuration.ViewModels;
using BelraRa.Modules.Methods.ViewModels;
using BelraRa.Modules.Navigation;
using BelraRa.Tests.Instrument;
using Prism.Events;
using Xunit;

namespace BelraRa.Tests.Navigation
{
    [Collection("Program folders")]
    public class NavigationMapsTests
    {
        /// <summary>
        /// The tab control opens only views the tab map places (it ignores a navigation to any
        /// other), so a top button naming an unplaced view shows nothing.
        /// </summary>
        [Fact]
        public void EachViewATopButtonNamesHasItsTab()
        {
            var views = TopNavBarMap.Instance.Values.Where(q => q.HasView).Select(q => q.View).ToList();

            // Exactly four top buttons carry a view, and each of those views must map to the Main
            // tab area.
            Assert.Equal(4, views.Count);
            Assert.All(views, view => Assert.Equal(ViewType.Main, TabItemViewMap.Instance[view]));
        }

        /// <summary>
        /// The METHOD section shows the FILE entry of the default method only; a method made new
        /// there, changed and saved is the one the method screen loads at the next start.
        /// </summary>
        [Theory]
        [InlineData(MethodTypes.CTS, "Trap1DesorbTemperature", 185.0)]
        [InlineData(MethodTypes.MIL, "FocuserTemperature", -20.0)]
        public void TheMethodFileEntrySavesTheDefaultMethodChanged(MethodTypes type, string property, double value)
        {
            var eventAggregator = new EventAggregator();
            Core core = InstrumentOnStandIns.CreateCore(eventAggregator, change: c => c.DefaultMethod = type);
            ConfigurationViewModel configuration = core.ConfigurationViewModel;
            var builder = new NavigationBuilder(eventAggregator, InstrumentOnStandIns.InstrumentOf(core), core,
                new FixedPositionsViewModel(eventAggregator, new ConfigurationSub(eventAggregator, configuration.ShallowCloneOfUnderLyingModel())));
            try
            {
                builder.Build();
                TopNavBarMap.Instance[TopNavButtonType.Method].IsSelected = true;
                LeftNavBarItem file = builder.LeftNavBarViewModel.Items.Single(q => q.Text == "FILE" && q.IsVisible);
                object method = builder.ViewModelMap.GetViewModel<MethodViewModel>().MethodMap[type];

                Run(file, "New Method");
                method.GetType().GetProperty(property).SetValue(method, value);
                Run(file, "Save Method");

                // A new MethodViewModel reads the method files afresh, so the value only shows up
                // if Save Method wrote it to the file.
                object loaded = new MethodViewModel(new EventAggregator(), configuration.ShallowCloneOfUnderLyingModel()).MethodMap[type];
                Assert.Equal(value, loaded.GetType().GetProperty(property).GetValue(loaded));
            }
            finally
            {
                InstrumentOnStandIns.InstrumentOf(core).ShutDown();
                // The default method file is deleted so later tests in the collection do not load
                // the edited value. Its name is Default followed by the method type's extension.
                File.Delete(Path.Combine(Paths.Current.Methods, "Default." + type.GetExtensionsString()));
            }
        }

        private static void Run(LeftNavBarItem file, string text)
        {
            ICommand command = file.Children.Single(q => q.Text == text).Command;
            command.Execute(null);
            // The commands may finish asynchronously. Waiting up to 5 seconds for CanExecute to be
            // true again means the next command starts only after this one; a command that stays
            // disabled fails the assert.
            Assert.True(SpinWait.SpinUntil(() => command.CanExecute(null), 5000));
        }
    }
}
