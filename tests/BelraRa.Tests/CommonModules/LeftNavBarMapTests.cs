/*
 * Builds a small navigation setup: a top bar with Sequence and Settings buttons, and a left bar
 * map with sections under them. One test checks the groups the map registers. The other checks how
 * the view models react to selection and to a published hide value. Each section factory opens a
 * group keyed by the id of the button or item it sits under, so a navigation item can own a child
 * section. The view models and the test share one Prism event aggregator, through which the shown
 * view and the hide value travel.
 */
using System.Linq;
using Belrador.Common.Modules.HideBehavior;
using Belrador.Common.Modules.HideBehavior.Unfiltered;
using Belrador.Common.Modules.Navigation;
using Belrador.Common.Modules.Navigation.LeftNavBar.ViewModels;
using Belrador.Common.Modules.Navigation.TopNavBar.ViewModels;
using Prism.Events;
using Belrador.Common.Modules.Navigation.LeftNavBar.Factory.Parameters;
using Belrador.Common.Modules.Navigation.LeftNavBar.Group;
using Belrador.Common.Modules.Navigation.LeftNavBar.Item.ItemContainer;
using Belrador.Common.Modules.Navigation.LeftNavBar.Map;
using Belrador.Common.Modules.Navigation.Maps;
using Belrador.Common.Modules.Navigation.TopNavBar.Enums;
using Belrador.Common.Modules.Navigation.TopNavBar.Map;
using Belrador.Common.Modules.Process;
using Belrador.Common.Modules.Process.Commands;
using Xunit;

namespace BelraRa.Tests.CommonModules
{
    public class LeftNavBarMapTests
    {
        /// <summary>
        /// The view keys that the top and left maps navigate to.
        /// </summary>
        private enum View { Sequence, Configuration }

        /// <summary>
        /// Supplies the Start and Stop commands for the left bar entries; performing it does
        /// nothing.
        /// </summary>
        private sealed class RunProcess : ProcessBase
        {
            public RunProcess() : base(null)
            {
            }

            protected override bool PerformProcess(object arg) => false;
        }

        private sealed class Processes : ProcessMapBase<string>
        {
            /// <summary>
            /// The left map looks this process up by the key "Run", so the two keys must match.
            /// </summary>
            public Processes() => AddMapItem("Run", new RunProcess());
        }

        private sealed class ViewModels : ViewModelMapBase<View>
        {
        }

        private sealed class TopNavBar : TopNavBarMapBase<View>
        {
            public TopNavBar()
            {
                // Sequence is tied to View.Sequence, and the test expects it to be the default
                // button. Settings has no view of its own, so selecting it lands on its section's
                // CONFIGURATION navigation.
                RegisterButtonToView(TopNavButtonType.Sequence, View.Sequence, "SEQUENCE", null, true, false);
                RegisterButton(TopNavButtonType.Settings, "SETTINGS", null, false, true);
            }
        }

        /// <summary>Registers a Sequence section with RUN and FILE, and a Settings section whose
        /// navigation has its own save command, the way the program's map does.</summary>
        private sealed class LeftNavBar : LeftNavBarMapBase<string, View>
        {
            public LeftNavBar(TopNavBar topNavBar) : base(new Processes(), new ViewModels(), topNavBar)
            {
                // This factory opens the group for the Sequence button's section, and RUN and FILE
                // land in it in the order added.
                LeftNavNavigationSectionFactory<View> sequence = GetNewTopNavChildSectionFactory(TopNavButtonType.Sequence, 0);
                AddMapItem(sequence.CreateSingleLineCommand(GetProcess<RunProcess>("Run").StartCommand, "RUN"));
                LeftNavItemContainerParameters file = sequence.CreateItemContainer("FILE", null, null, false);
                // Stop is a child of the FILE container, not an item of the group itself.
                file.AddChildren(new[] { sequence.CreateSubCommand(GetProcess<RunProcess>("Run").StopCommand, "Stop") });
                AddMapItem(file);

                LeftNavNavigationSectionFactory<View> settings = GetNewTopNavChildSectionFactory(TopNavButtonType.Settings, 0);
                // CONFIGURATION navigates to View.Configuration under a fresh id, and the test
                // expects it to be shown when Settings is selected.
                var configuration = settings.CreateNavigation(View.Configuration, System.Guid.NewGuid(), "CONFIGURATION", false, null, true);
                AddMapItem(configuration);
                // A factory keyed by the configuration item's UniqueId opens a third group, so
                // Save Configuration hangs under CONFIGURATION rather than directly under
                // Settings.
                SaveConfiguration = GetNewLeftNavChildSectionFactory(configuration.UniqueId, 0).CreateSubCommand(null, "Save Configuration");
                AddMapItem(SaveConfiguration);
                // Shown only while E7200Value is C2; any other published value hides it.
                AddMapItem(settings.CreateSubCommand(null, "C2 only",
                    IHideBehaviorMonitorFactory.CreateSingleValueMonitor("C2", IdMatchBehavior.False, "E7200Value")));
            }

            public ILeftNavBarItemParameters SaveConfiguration { get; }
        }

        private sealed class TopNavBarViewModel : TopNavBarViewModelBase<View>
        {
            public TopNavBarViewModel(IEventAggregator eventAggregator, TopNavBar map) : base(eventAggregator, map)
            {
            }
        }

        private sealed class LeftNavBarViewModel : LeftNavBarViewModelBase<View>
        {
            public LeftNavBarViewModel(IEventAggregator eventAggregator, LeftNavBar map, TopNavBarViewModel topNavBar)
                : base(eventAggregator, map, topNavBar.Collection)
            {
            }
        }

        [Fact]
        public void ASectionOpensOnItsDefaultNavigationAndHidesWhatItsMonitorsHide()
        {
            var eventAggregator = new EventAggregator();
            var topNavBarMap = new TopNavBar();
            var topNavBar = new TopNavBarViewModel(eventAggregator, topNavBarMap);
            var leftNavBar = new LeftNavBarViewModel(eventAggregator, new LeftNavBar(topNavBarMap), topNavBar);
            View? shown = null;
            // Passing true makes Prism hold the lambda strongly. Otherwise Prism holds subscribers
            // weakly, and the lambda could be collected before the event fires.
            eventAggregator.GetEvent<NavigateToViewEvent<View>>().Subscribe(v => shown = v, true);

            // Selecting the default button navigates to the Sequence view and fills the left bar
            // with its section's items.
            topNavBar.SelectDefaultSelectedButton();
            Assert.Equal(View.Sequence, shown);
            Assert.Equal(new[] { "RUN", "FILE" }, leftNavBar.Items.Select(q => q.Text));

            // Selecting Settings must clear Sequence's selection and navigate to CONFIGURATION.
            // Publishing CTS for E7200Value then hides "C2 only", so only CONFIGURATION and its
            // child Save Configuration stay visible.
            topNavBarMap[TopNavButtonType.Settings].IsSelected = true;
            new HideBehaviorUnfilteredPublisher<string>(eventAggregator, "E7200Value").SetValue("CTS");

            Assert.False(topNavBarMap[TopNavButtonType.Sequence].IsSelected);
            Assert.Equal(View.Configuration, shown);
            Assert.Equal(new[] { "CONFIGURATION", "Save Configuration" }, leftNavBar.Items.Where(q => q.IsVisible).Select(q => q.Text));
        }

        [Fact]
        public void TheLeftNavMapBuildsTheGroupsThatTheMapRegisters()
        {
            var topNavBar = new TopNavBar();
            var map = new LeftNavBar(topNavBar);

            LeftNavGroup[] groups = map.Groups.ToArray();

            // There are three groups, in the order their factories were created: the Sequence
            // section, the Settings section, and the section under CONFIGURATION.
            Assert.Equal(3, groups.Length);
            Assert.Equal(new[] { "CONFIGURATION", "C2 only" }, groups[1].Items.Select(q => q.Text));
            Assert.Equal(topNavBar[TopNavButtonType.Sequence].UniqueId, groups[0].SectionId);
            Assert.Equal(new[] { "RUN", "FILE" }, groups[0].Items.Select(q => q.Text));
            Assert.Equal("Stop", Assert.Single(((LeftNavItemContainerParameters)groups[0].Items[1]).Children).Text);
            Assert.Equal(topNavBar[TopNavButtonType.Settings].UniqueId, groups[1].SectionId);
            // The third group's SectionId is the first Settings item's UniqueId, which is what
            // ties Save Configuration to CONFIGURATION.
            Assert.Equal(groups[1].Items[0].UniqueId, groups[2].SectionId);
            Assert.Same(map.SaveConfiguration, Assert.Single(groups[2].Items));
        }
    }
}
