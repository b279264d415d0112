using System.IO;
using Belrador.Instruments.AutoSamplers.E7650.ViewModels;
using BelraRa.Data.Support.Database;
using BelraRa.Infrastructure.Directories;
using BelraRa.Infrastructure.Maps;
using BelraRa.Models.Core;
using BelraRa.Models.Instruments;
using BelraRa.Modules.Configuration.ViewModels;
using BelraRa.Modules.Display.ViewModels;
using BelraRa.Modules.Display.ViewModels.CtsC2;
using BelraRa.Modules.Navigation;
using BelraRa.Modules.Sequence.ViewModels;
using BelraRa.Tests.Data;
using Prism.Events;
using Xunit;

namespace BelraRa.Tests.Start
{
    // The program's instrument, not the BelraRa.Tests.Instrument namespace of the tests.
    using Instrument = BelraRa.Models.Instruments.Instrument;

    /// <summary>
    /// The start of the program: the pieces InstrumentViewModel.Initialize joins, in its order,
    /// with the device stand-ins behind the boards and drives. (The splash window and the logo
    /// are WPF and are left out, and so is the status view model, which nothing below reads.)
    /// </summary>
    [Collection("Program folders")]
    public sealed class StartTests
    {
        [Fact]
        public void TheStartLeavesEveryViewModelTheMainWindowShowsSetAndOpensOnTheSequenceTab()
        {
            var eventAggregator = new EventAggregator();

            Paths.Current.CreateDirectories();
            Files.Current.InstallUnicards();
            // (Files.InstallFiles writes the 7650 tray to a fixed C:\ path, which is Windows only.)
            // (It joins the blank database's path with a backslash, a Windows path; CommonData's
            // FileSupportTests check the copy.)
            FileSupport.CreateNewDatabase(Paths.Current.Database, "BelraRaSQL2019.db");
            // The blank database where the tests' connection string names it.
            File.Copy(BlankDatabase.BlankFile, "RecordedRuns.db", true);

            var configurationViewModel = new ConfigurationViewModel(eventAggregator);
            // An empty machine: no configuration was saved (other tests save one).
            File.Delete(Path.Combine(configurationViewModel.DefaultFolder, "Default." + configurationViewModel.DefaultExtension));
            configurationViewModel.LoadDefaultFile();
            var positionsViewModel = new FixedPositionsViewModel(eventAggregator,
                new ConfigurationSub(eventAggregator, configurationViewModel.ShallowCloneOfUnderLyingModel()));
            positionsViewModel.LoadDefaultFile();

            var instrument = new Instrument(eventAggregator, configurationViewModel, positionsViewModel);
            I7200StartupParameters startupParameters = StartupParametersFactory.Create(eventAggregator, configurationViewModel, false);
            var navigationBuilder = new NavigationBuilder(eventAggregator, instrument,
                new Core(eventAggregator, instrument, startupParameters), positionsViewModel);
            navigationBuilder.Build();
            new WhiteBackgroundViewModel(eventAggregator);

            Assert.NotNull(navigationBuilder.LeftNavBarViewModel);
            Assert.NotNull(navigationBuilder.TopNavBarViewModel);
            Assert.NotNull(navigationBuilder.SequenceViewModel);

            // Every view that has a tab has its view model to show.
            foreach (var view in TabItemViewMap.Instance.Keys)
                Assert.True(navigationBuilder.ViewModelMap.ContainsKey(view), view.ToString());

            // The top bar's default button opens the sequence tab.
            Assert.IsType<TabSequenceViewModel>(navigationBuilder.TabControlViewModel.SelectedTab.ViewModel);

            // The display's warning tells the user what to do.
            Assert.Equal("Please configure your 7200 and restart.",
                navigationBuilder.ViewModelMap.GetViewModel<MasterDisplayViewModel>().DisplayViewModel.ErrorViewModel.Error);
            System.Data.SQLite.SQLiteConnection.ClearAllPools();
            File.Delete("RecordedRuns.db");
        }
    }
}
