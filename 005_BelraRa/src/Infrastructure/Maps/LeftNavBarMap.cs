/*
 * Builds the left navigation bar for each top-bar section of the program: Sequence, View, Method,
 * Leak Check and Settings. The constructor runs one builder per section. Each builder takes a
 * section factory from the base class, creates buttons, containers with sub-commands and
 * navigation entries, and hands each finished item to AddMapItem. Commands come from processes
 * fetched by ProcessType through GetProcess and from view models fetched through GetViewModel.
 * These lookups all run inside the constructor, so they happen at construction time. Many items
 * carry hide-behavior monitors keyed on named values such as "E7200Value", "InletOneValue" and
 * "TrayA".
 */
using Belrador.Common.Modules.HideBehavior;
using Belrador.Common.Modules.Method.ViewModels;
using Belrador.Common.Modules.Navigation.LeftNavBar.Button.Navigation;
using Belrador.Common.Modules.Navigation.LeftNavBar.Factory.Parameters;
using Belrador.Common.Modules.Navigation.LeftNavBar.Group;
using Belrador.Common.Modules.Navigation.LeftNavBar.Item.Base;
using Belrador.Common.Modules.Navigation.LeftNavBar.Item.ItemContainer;
using Belrador.Common.Modules.Navigation.LeftNavBar.Map;
using Belrador.Common.Modules.Navigation.Maps;
using Belrador.Common.Modules.Navigation.TopNavBar.Enums;
using Belrador.Common.Modules.Navigation.TopNavBar.Map;
using Belrador.Common.Modules.Navigation.Utils;
using Belrador.Common.Modules.Override;
using Belrador.Instruments.AutoSamplers.E7650.Models.Trays;
using Belrador.MVVM.Commands;
using Belrador.MVVM.ViewModels.Base;
using BelraRa.Data.Enums;
using BelraRa.Infrastructure.Enums;
using BelraRa.Modules;
using BelraRa.Modules.BakeOut.Process;
using BelraRa.Modules.Cts.Process;
using BelraRa.Modules.CoolDown.Process;
using BelraRa.Modules.Display.ViewModels;
using BelraRa.Modules.E7650Calibration.ViewModels;
using BelraRa.Modules.IdleSetpoints.Process;
using BelraRa.Modules.LeakCheck.Models;
using BelraRa.Modules.LeakCheck.Process;
using BelraRa.Modules.Methods.ViewModels;
using BelraRa.Modules.MorningSystem.Process;
using BelraRa.Modules.RealTimeCalibration;
using BelraRa.Modules.Sequence.Models;
using BelraRa.Modules.Sequence.Process;
using BelraRa.Modules.Sequence.ViewModels;
using BelraRa.Modules.SixLTray.Process;
using BelraRa.Modules.SafetyProcess;
using BelraRa.Modules.TrapCondition.Process;
using BelraRa.Modules.UnicardCalibration.ViewModels;
using BelraRa.Modules.Temperatures.ViewModels;
using BelraRa.Modules.Override;
using BelraRa.Modules.ValveCalibration.ViewModels;
using BelraRa.Modules.Configuration.ViewModels;
using Prism.Commands;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Input;
using System;
using System.Linq;

namespace BelraRa.Infrastructure.Maps
{
    // The enum, not the BelraRa.Views namespace of the program's views, which an unqualified
    // Views would name from here.
    using Views = BelraRa.Infrastructure.Enums.Views;

    /// <summary>
    /// Concrete map that binds the base's generic parameters to ProcessType and the Views enum. All
    /// its work happens in the constructor, and every other member is private, so a built instance
    /// exposes nothing beyond what the base offers.
    /// </summary>
    internal sealed class LeftNavBarMap : LeftNavBarMapBase<ProcessType, Views>
    {
        /// <summary>
        /// Hands the base the process and view model maps together with the shared TopNavBarMap
        /// instance. The clear-error command is not stored; it is only wired into the View section.
        /// </summary>
        internal LeftNavBarMap(ProcessMap processMap, ViewModelMap viewModelMap, BelradorCommand clearErrorCommand) :
            base(processMap, viewModelMap, TopNavBarMap.Instance)
        {
            // The five section builders run once each, in this order. Each registers its own items
            // through AddMapItem, so moving a call changes the order in which the sections' items
            // reach the base.
            AddSequenceLeftNavGroup();
            AddViewLeftNavGroup(clearErrorCommand);
            AddMethodLeftNavGroup();
            AddLeakCheckLeftNavGroup();
            AddSettingsLeftNavGroup();
        }

        /// <summary>
        /// The Method section is produced entirely by the base helper MapMethodModule. It takes the
        /// method view model and MethodTypes as its type argument, and the "7200CTS" string is
        /// passed as given.
        /// </summary>
        private void AddMethodLeftNavGroup()
        {
            // The 0 passed here is the same second argument that every section factory in this
            // class receives.
            LeftNavNavigationSectionFactory<Views> leftNavNavigationSectionFactory = GetNewTopNavChildSectionFactory(TopNavButtonType.Method, 0);
            MapMethodModule<MethodTypes>(GetViewModel<MethodViewModel>(), leftNavNavigationSectionFactory,
                "7200CTS");
        }

        /// <summary>
        /// Leak Check section: a FILE container for saving and exporting, then single- and
        /// multi-line buttons. Every command belongs either to the LeakCheckProcess or to its
        /// LeakCheckViewModel, and the process is fetched once and reused.
        /// </summary>
        private void AddLeakCheckLeftNavGroup()
        {
            LeftNavNavigationSectionFactory<Views> factory = GetNewTopNavChildSectionFactory(TopNavButtonType.LeakCheck, 0);
            LeakCheckProcess leakCheckProcess = GetProcess<LeakCheckProcess>(ProcessType.LeakCheck);

            // The trailing null, null, false arguments are passed unchanged. The Sequence and
            // Settings FILE containers use the same values, while the View section's containers
            // leave out the last one.
            LeftNavItemContainerParameters fileContainer = factory.CreateItemContainer("FILE", null, null, false);
            // The same ExportCommand is bound twice. Only the third argument, "pdf" or "xls",
            // tells the two entries apart, so any difference between the exports comes from that
            // value.
            List<ILeftNavBarItemParameters> fileChildren = new List<ILeftNavBarItemParameters>
            {
                factory.CreateSubCommand(leakCheckProcess.LeakCheckViewModel.SaveDefaultCommand, "Save Settings", null, false),
                factory.CreateSubCommandSeparator(),
                factory.CreateSubCommand(leakCheckProcess.LeakCheckViewModel.ExportCommand, "Export as PDF", "pdf", false),
                factory.CreateSubCommand(leakCheckProcess.LeakCheckViewModel.ExportCommand, "Export as XLS", "xls", false)
            };
            // Children are attached before the container is handed to AddMapItem, which receives
            // only the container itself.
            fileContainer.AddChildren(fileChildren);

            AddMapItem(fileContainer);
            // RUN LEAK CHECK and RUN FLUSH share StartCommand and differ only by the "leakcheck"
            // or "flush" argument, in the same way as the two export entries.
            AddMapItem(factory.CreateSingleLineCommand(leakCheckProcess.StartCommand, "RUN LEAK CHECK", "leakcheck"));
            AddMapItem(factory.CreateSingleLineCommand(leakCheckProcess.StartCommand, "RUN FLUSH", "flush"));
            AddMapItem(factory.CreateSingleLineCommand(leakCheckProcess.SkipCommand, "SKIP"));
            AddMapItem(factory.CreateSingleLineCommand(leakCheckProcess.StopCommand, "ABORT"));
            AddMapItem(factory.CreateSingleLineCommand(leakCheckProcess.LeakCheckViewModel.ClearCommand, "CLEAR"));
            // This is the only two-line button in the section; "IMPORT" and "SEQUENCE" are its two
            // text lines.
            AddMapItem(factory.CreateMultiLineCommand(leakCheckProcess.SequenceTableImportCommand, "IMPORT", "SEQUENCE"));
        }

        /// <summary>
        /// Sequence section: a RUN button, a FILE container for new, load, save and export,
        /// clipboard and fill buttons, and an ADVANCED container for row operations. The editing
        /// commands come from the SequenceViewModel inside the tabbed sequence view model, while
        /// RUN comes from the SequenceProcess.
        /// </summary>
        private void AddSequenceLeftNavGroup()
        {
            LeftNavNavigationSectionFactory<Views> factory = GetNewTopNavChildSectionFactory(TopNavButtonType.Sequence, 0);
            // RUN is registered before the FILE container, so it is the first item added for this
            // section.
            AddMapItem(factory.CreateSingleLineCommand(GetProcess<SequenceProcess>(ProcessType.Sequence).StartCommand, "RUN"));

            LeftNavItemContainerParameters fileContainer = factory.CreateItemContainer("FILE", null, null, false);
            // This view model is fetched without a Views key, unlike most of the Settings lookups,
            // which pass the view they belong to.
            SequenceViewModel sequenceViewModel = GetViewModel<TabSequenceViewModel>().SequenceViewModel;
            // The export entries again share one command and are told apart by "pdf" or "xls".
            // These calls drop the trailing false used in the Leak Check FILE menu.
            List<ILeftNavBarItemParameters> fileChildren = new List<ILeftNavBarItemParameters>
            {
                factory.CreateSubCommand(sequenceViewModel.NewCommand, "New Sequence"),
                factory.CreateSubCommand(sequenceViewModel.LoadCommand, "Load Sequence"),
                factory.CreateSubCommand(sequenceViewModel.SaveCommand, "Save Sequence"),
                factory.CreateSubCommandSeparator(),
                factory.CreateSubCommand(sequenceViewModel.ExportCommand, "Export as PDF", "pdf"),
                factory.CreateSubCommand(sequenceViewModel.ExportCommand, "Export as XLS", "xls")
            };
            fileContainer.AddChildren(fileChildren);

            AddMapItem(fileContainer);
            AddMapItem(factory.CreateSingleLineCommand(sequenceViewModel.CutCommand, "CUT"));
            AddMapItem(factory.CreateSingleLineCommand(sequenceViewModel.CopyCommand, "COPY"));
            AddMapItem(factory.CreateSingleLineCommand(sequenceViewModel.PasteCommand, "PASTE"));
            // Items reach AddMapItem in this order: RUN, FILE, CUT, COPY, PASTE, FILL & INC, then
            // ADVANCED.
            AddMapItem(factory.CreateSingleLineCommand(sequenceViewModel.FillAndIncrementCommand, "FILL & INC"));

            LeftNavItemContainerParameters advancedContainer = factory.CreateItemContainer("ADVANCED", null, null, false);
            // The separator splits Append, Insert and Delete from the three Advance* commands,
            // which are labelled Blank, Queue and Repeat.
            List<ILeftNavBarItemParameters> advancedChildren = new List<ILeftNavBarItemParameters>
            {
                factory.CreateSubCommand(sequenceViewModel.AppendCommand, "Append"),
                factory.CreateSubCommand(sequenceViewModel.InsertCommand, "Insert"),
                factory.CreateSubCommand(sequenceViewModel.DeleteCommand, "Delete"),
                factory.CreateSubCommandSeparator(),
                factory.CreateSubCommand(sequenceViewModel.AdvanceBlankCommand, "Blank"),
                factory.CreateSubCommand(sequenceViewModel.AdvanceQueCommand, "Queue"),
                factory.CreateSubCommand(sequenceViewModel.AdvanceRepeatCommand, "Repeat")
            };
            advancedContainer.AddChildren(advancedChildren);

            AddMapItem(advancedContainer);

            IHideBehaviorMonitor hideBehaviorMonitor =
                IHideBehaviorMonitorFactory.CreateSingleValueMonitor(E7200Types.Is7200CtsC2, IdMatchBehavior.False, "E7200Value");
        }

        /// <summary>
        /// Settings section: one FILE container holds the save command of each settings view, while
        /// the views themselves become navigation entries. Each Create*Navigation helper registers
        /// its own navigation entry and returns the sub-commands for the caller to put into FILE.
        /// As a result, the registration order follows the order of these calls.
        /// </summary>
        private void AddSettingsLeftNavGroup()
        {
            LeftNavNavigationSectionFactory<Views> factory = GetNewTopNavChildSectionFactory(TopNavButtonType.Settings, 0);

            // One id is passed as groupId to every CreateNavigation call in this section, so all
            // settings entries share it.
            Guid guid = GlobalGuidPool.Instance.GetNextUniqueGuid();

            LeftNavItemContainerParameters fileContainer = factory.CreateItemContainer("FILE", null, null, false);
            // The list starts empty and collects the returned save entries one helper at a time.
            // The FILE container is filled only after every helper has run.
            List<ILeftNavBarItemParameters> fileChildren = new List<ILeftNavBarItemParameters>();

            fileChildren.AddRange(
                CreateConfigurationNavigation(factory, guid, GetViewModel<ConfigurationViewModel>( Views.Configuration).SaveDefaultCommand));

            fileChildren.AddRange(
                CreateSettingsUnical7200Navigation(factory, guid, GetViewModel<UniCal7200ViewModel>(Views.Unical7200).SaveUnicardCalibrationCommand));

            // The 7650 helper builds its own save command from three view models, so it takes no
            // command argument.
            fileChildren.AddRange(CreateSettingsUnical7650Navigation(factory, guid));

            fileChildren.AddRange(
                CreateSettingsUnicalTowersNavigation(factory, guid, GetViewModel<UniCalTowersViewModel>(Views.UnicalTowers).SaveCalibrationDataCommand));

            fileChildren.AddRange(
                CreateSettingsTemperaturesNavigation(factory, guid, GetViewModel<TemperaturesViewModel>(Views.Temperatures).SaveDefaultCommand));

            // The override save command comes from the OverrideSettings.Current instance rather
            // than from a view model in the map.
            fileChildren.AddRange(
                CreateSettingsOverrideNavigation(factory, guid,
                    OverrideSettings.Current.SaveDefaultCommand));

            fileChildren.AddRange(
                CreateSettingsValvesCalibrationNavigation(factory, guid,
                    GetViewModel<TabValveCalibrationViewModel>(Views.ValveCalibration).ValvesCalibrationViewModel.SaveDefaultCommand));

            fileChildren.AddRange(
                CreateSettingsRealTimeCalibrationNavigation(factory, guid,
                    GetViewModel<RealTimeCalibrationViewModel>().SaveDefaultCommand));

            // The flow rate helper registers only its navigation entry and returns nothing, so it
            // adds no entry to FILE.
            CreateSettingsFlowRatesNavigation(factory, guid);

            fileContainer.AddChildren(fileChildren);

            // The FILE container is registered after every navigation entry the helpers added, so
            // it is the last item of this section to reach AddMapItem.
            AddMapItem(fileContainer);
        }

        /// <summary>
        /// View section: a COMMANDS container and a BAKE OUT container of process start commands,
        /// STOP and SKIP buttons, and diagnostics view toggles. Monitors built here decide which
        /// entries appear. They read the 7200 type, tray A, and the three inlet values.
        /// </summary>
        private void AddViewLeftNavGroup(BelradorCommand clearErrorCommand)
        {
            LeftNavNavigationSectionFactory<Views> factory = GetNewTopNavChildSectionFactory(TopNavButtonType.View, 0);

            // Unlike the containers in the other sections, the two containers here are created
            // without the trailing false argument.
            LeftNavItemContainerParameters commandsContainer = factory.CreateItemContainer("COMMANDS", null, null);

            // visibleTypes lists all three 7200 CTS variants, and cts2Types lists only the C2 and
            // C117 variants.
            List<E7200Types> visibleTypes = new List<E7200Types>
            {
                E7200Types.Is7200Cts, E7200Types.Is7200CtsC2, E7200Types.Is7200CtsC117
            };

            List<E7200Types> cts2Types = new List<E7200Types>
            {
                E7200Types.Is7200CtsC2, E7200Types.Is7200CtsC117
            };
            // visibleCts and ctsNonC2 watch the same three values of "E7200Value" and differ only
            // in IdMatchBehavior, True versus False.
            IHideBehaviorMonitor visibleCts =
                IHideBehaviorMonitorFactory.CreateMultiValueMonitor(visibleTypes, IdMatchBehavior.True, "E7200Value");

            IHideBehaviorMonitor ctsNonC2 =
                IHideBehaviorMonitorFactory.CreateMultiValueMonitor(visibleTypes, IdMatchBehavior.False, "E7200Value");

            // Each of these single-value monitors picks out one 7200 variant. They back the
            // variant-specific bake out entries below.
            IHideBehaviorMonitor is7200CTS =
                IHideBehaviorMonitorFactory.CreateSingleValueMonitor(E7200Types.Is7200Cts, IdMatchBehavior.False, "E7200Value");

            IHideBehaviorMonitor is7200NonCtsC2 =
                IHideBehaviorMonitorFactory.CreateSingleValueMonitor(E7200Types.Is7200CtsC2, IdMatchBehavior.False, "E7200Value");

            IHideBehaviorMonitor isCtsC2 =
                IHideBehaviorMonitorFactory.CreateMultiValueMonitor(cts2Types, IdMatchBehavior.False, "E7200Value");

            IHideBehaviorMonitor isCtsC117Monitor =
                IHideBehaviorMonitorFactory.CreateSingleValueMonitor(E7200Types.Is7200CtsC117, IdMatchBehavior.False, "E7200Value");

            // Tray A being Six and inlet one being E7650 are watched separately, then joined in
            // isSixLTrayMonitor.
            IHideBehaviorMonitor isTrayVisibleMonitor =
                IHideBehaviorMonitorFactory.CreateSingleValueMonitor(TrayOptions.Six, IdMatchBehavior.False, "TrayA");

            IHideBehaviorMonitor inlet7650OneMonitor =
                IHideBehaviorMonitorFactory.CreateSingleValueMonitor(InletTypes.E7650, IdMatchBehavior.False, "InletOneValue");

            // This aggregate combines the tray and inlet monitors with And. It is attached to both
            // a separator and "Verify 6L Tray", so the two follow the same combined condition.
            IAggregateHideBehaviorMonitor isSixLTrayMonitor =
                IAggregateHideBehaviorMonitorFactory.Create("showIf6LTrayAnd7650");
            isSixLTrayMonitor.AddHideBehaviorMonitor(isTrayVisibleMonitor);
            isSixLTrayMonitor.AddHideBehaviorMonitor(inlet7650OneMonitor);
            isSixLTrayMonitor.SetAggregateHideBehavior(AggregateHideBehavior.And);

            // Entries in order: Idle with no monitor, three CTS process starts under ctsNonC2, two
            // separators with monitors, the 6L tray check, a separator without a monitor, and
            // Clear Error.
            List<ILeftNavBarItemParameters> commandsChildren = new List<ILeftNavBarItemParameters>
            {
                factory.CreateSubCommand(GetProcess<IdleSetpointsProcess>(ProcessType.IdleSetpoints).StartCommand, "Idle"),
                factory.CreateSubCommand(
                    GetProcess<SafetyProcess>(ProcessType.Safety).StartCommand, "CTS Safety Mode", ctsNonC2),
                factory.CreateSubCommand(
                    GetProcess<CtsLeakCheckProcess>(ProcessType.CtsLeakCheck).StartCommand, "Auto Leak Check", ctsNonC2,
                    1),
                factory.CreateSubCommand(
                    GetProcess<TrapConditionProcess>(ProcessType.TrapCondition).StartCommand, "Trap Condition", ctsNonC2),
                factory.CreateSubCommandSeparator(visibleCts),
                factory.CreateSubCommandSeparator(isSixLTrayMonitor),
                factory.CreateSubCommand(
                    GetProcess<SixLTrayProcess>(ProcessType.SixLTray).StartCommand, "Verify 6L Tray", isSixLTrayMonitor, AggregateHideBehavior.And),
                factory.CreateSubCommandSeparator(),
                factory.CreateSubCommand(clearErrorCommand, "Clear Error")
            };
            commandsContainer.AddChildren(commandsChildren);

            // Every bake out entry shares the one BakeOutProcess StartCommand. They differ by
            // label, by monitor and, for the three C117 variants, by a BakeOutTypes value.
            LeftNavItemContainerParameters bakeOutContainer = factory.CreateItemContainer("BAKE OUT", null, null);
            List<ILeftNavBarItemParameters> bakeOutChildren = new List<ILeftNavBarItemParameters>
            {
                factory.CreateSubCommand(
                    GetProcess<BakeOutProcess>(ProcessType.BakeOut).StartCommand, "Bake Out", visibleCts),
                factory.CreateSubCommand(
                    GetProcess<BakeOutProcess>(ProcessType.BakeOut).StartCommand, "CTS Bake Out", is7200CTS),
                factory.CreateSubCommand(
                    GetProcess<BakeOutProcess>(ProcessType.BakeOut).StartCommand, "C2 Bake Out", is7200NonCtsC2),
                factory.CreateSubCommand(
                    GetProcess<BakeOutProcess>(ProcessType.BakeOut).StartCommand, "C117 System Bake Out", isCtsC117Monitor),
                factory.CreateSubCommand(
                    GetProcess<BakeOutProcess>(ProcessType.BakeOut).StartCommand, "Reverse Bake Out", isCtsC117Monitor, BakeOutTypes.Reverse),
                factory.CreateSubCommand(
                    GetProcess<BakeOutProcess>(ProcessType.BakeOut).StartCommand, "Forward Bake Out", isCtsC117Monitor, BakeOutTypes.Forward),
                factory.CreateSubCommand(
                    GetProcess<BakeOutProcess>(ProcessType.BakeOut).StartCommand, "Ultra Light Bake Out", isCtsC117Monitor, BakeOutTypes.UltraLight),
                factory.CreateSubCommand(
                    GetProcess<MorningSystemProcess>(ProcessType.MorningSystem).StartCommand, "Morning System Condition", ctsNonC2,
                    1)
            };
            bakeOutContainer.AddChildren(bakeOutChildren);
           
            // The containers are registered only now, after both child lists have been attached.
            AddMapItem(commandsContainer);
            AddMapItem(bakeOutContainer);
            // These are two-line STOP buttons for the 6L tray check, bake out, cool down, morning
            // system condition, CTS safety mode, trap condition and CTS leak check. Each passes
            // null and true after its two text lines and carries no monitor.
            AddMapItem(factory.CreateMultiLineCommand(
                GetProcess<SixLTrayProcess>(ProcessType.SixLTray).StopCommand, "STOP", "VERIFY 6L TRAY", null, true));
            AddMapItem(factory.CreateMultiLineCommand(
                GetProcess<BakeOutProcess>(ProcessType.BakeOut).StopCommand, "STOP", "BAKE OUT", null, true));
            AddMapItem(factory.CreateMultiLineCommand(
                GetProcess<CoolDownProcess>(ProcessType.CoolDown).StopCommand, "STOP", "COOL DOWN", null, true));
            AddMapItem(factory.CreateMultiLineCommand(
                GetProcess<MorningSystemProcess>(ProcessType.MorningSystem).StopCommand, "STOP MORNING", "SYSTEM CONDITION", null, true));
            AddMapItem(factory.CreateMultiLineCommand(
                GetProcess<SafetyProcess>(ProcessType.Safety).StopCommand, "STOP CTS", "SAFETY MODE", null, true));
            AddMapItem(factory.CreateMultiLineCommand(
                GetProcess<TrapConditionProcess>(ProcessType.TrapCondition).StopCommand, "STOP", "TRAP CONDITION", null, true));
            AddMapItem(factory.CreateMultiLineCommand(
                GetProcess<CtsLeakCheckProcess>(ProcessType.CtsLeakCheck).StopCommand, "STOP CTS", "LEAK CHECK", null, true));
            // The sequence's STOP and SKIP buttons live in this section; the Sequence section
            // itself offers only RUN.
            AddMapItem(factory.CreateSingleLineCommand(
                GetProcess<SequenceProcess>(ProcessType.Sequence).StopCommand, "STOP"));
            AddMapItem(factory.CreateSingleLineCommand(
                GetProcess<SequenceProcess>(ProcessType.Sequence).SkipCommand, "SKIP"));

            // This monitor watches inlet one for E7032D and is attached only to the 7032D
            // diagnostics toggle.
            IHideBehaviorMonitor triple7016InletMonitor =
                IHideBehaviorMonitorFactory.CreateSingleValueMonitor(InletTypes.E7032D, IdMatchBehavior.False, "InletOneValue");

            // Three multi-value monitors, one per inlet value, each cover E7016CA2, E7016D and
            // E7032 and are joined with Or. E7032D is not in these lists and has its own toggle
            // below.
            IAggregateHideBehaviorMonitor isAnyTower =
                IAggregateHideBehaviorMonitorFactory.Create("showIfAnyTowerOr7032");

            isAnyTower.AddHideBehaviorMonitor(IHideBehaviorMonitorFactory.CreateMultiValueMonitor(
                new List<InletTypes> { InletTypes.E7016CA2, InletTypes.E7016D, InletTypes.E7032 }.AsReadOnly(), IdMatchBehavior.False,
                "InletOneValue"));
            isAnyTower.AddHideBehaviorMonitor(IHideBehaviorMonitorFactory.CreateMultiValueMonitor(
                new List<InletTypes> { InletTypes.E7016CA2, InletTypes.E7016D, InletTypes.E7032 }.AsReadOnly(), IdMatchBehavior.False,
                "InletTwoValue"));
            isAnyTower.AddHideBehaviorMonitor(IHideBehaviorMonitorFactory.CreateMultiValueMonitor(
                new List<InletTypes> { InletTypes.E7016CA2, InletTypes.E7016D, InletTypes.E7032 }.AsReadOnly(), IdMatchBehavior.False,
                "InletThreeValue"));
            isAnyTower.SetAggregateHideBehavior(AggregateHideBehavior.Or);

            // One fresh id is shared by all four diagnostics toggles and passed as the last
            // argument of each.
            Guid rotaryGuid = GlobalGuidPool.Instance.GetNextUniqueGuid();
            // Each toggle pairs a diagnostics view with the ViewToggleCommand of the matching
            // diagnostics view model inside the master display's DisplayViewModel. The 7200 toggle
            // is the only one without a monitor.
            AddMapItem( factory.CreateViewToggleCommand(Views.DiagnosticsTowers, "ROTARY AS.", GetViewModel<MasterDisplayViewModel>().DisplayViewModel.E7016DiagnosticsViewModel.ViewToggleCommand, isAnyTower, rotaryGuid));

            AddMapItem( factory.CreateViewToggleCommand(Views.Diagnostics7200, "7200", GetViewModel<MasterDisplayViewModel>().DisplayViewModel.E7200DiagnosticsViewModel.ViewToggleCommand, rotaryGuid) );

            AddMapItem( factory.CreateViewToggleCommand(Views.Diagnostics7032D, "7032D", GetViewModel<MasterDisplayViewModel>().DisplayViewModel.E7032DDiagnosticsViewModel.ViewToggleCommand, triple7016InletMonitor, rotaryGuid));

            AddMapItem( factory.CreateViewToggleCommand(Views.Diagnostics7650, "7650", GetViewModel<MasterDisplayViewModel>().DisplayViewModel.E7650DiagnosticsViewModel.ViewToggleCommand, inlet7650OneMonitor, rotaryGuid));
        }

        /// <summary>
        /// The save helpers below share one pattern. Each creates the navigation entry in the
        /// Settings factory under the shared group id, registers it, opens a child factory under
        /// its UniqueId, builds sub-commands from that child factory and returns them. The caller,
        /// not the helper, places the returned entries into the Settings FILE container.
        /// </summary>
        private IEnumerable<ILeftNavBarItemParameters> CreateConfigurationNavigation(LeftNavNavigationSectionFactory<Views> parentFactory,
            Guid groupId, ICommand saveCommand)
        {
            // This is the only navigation entry that passes the extra false, null, true arguments,
            // which are forwarded unchanged.
            LeftNavNavigationParameters<Views> agilentConfiguration =
                parentFactory.CreateNavigation<Views>(Views.Configuration, groupId, "CONFIGURATION", false, null, true);

            AddMapItem(agilentConfiguration);

            // The child factory needs the UniqueId of the entry just created, so it can only be
            // opened after CreateNavigation returns.
            LeftNavNavigationSectionFactory<Views> parentViewFactory =
                GetNewLeftNavChildSectionFactory(agilentConfiguration.UniqueId, 0);

            List<ILeftNavBarItemParameters> agilentConfigChildren = new List<ILeftNavBarItemParameters>
            {
                parentViewFactory.CreateSubCommand(saveCommand, "Save Configuration")
            };

            return agilentConfigChildren;
        }

        /// <summary>
        /// Registers a DIAGNOSTICS navigation entry in the given factory and group. Like the flow
        /// rate helper, it returns no sub-commands.
        /// </summary>
        private void CreateSettingsDiagnosticsNavigation(LeftNavNavigationSectionFactory<Views> parentFactory, Guid groupId)
        {
            LeftNavNavigationParameters<Views> navigation =
                parentFactory.CreateNavigation<Views>(Views.Diagnostics, groupId, "DIAGNOSTICS");

            AddMapItem(navigation);
        }

        /// <summary>
        /// Registers the FLOW RATE navigation entry with no monitor and returns nothing, so the
        /// caller adds nothing to FILE for it.
        /// </summary>
        private void CreateSettingsFlowRatesNavigation(LeftNavNavigationSectionFactory<Views> parentFactory, Guid groupId)
        {
            LeftNavNavigationParameters<Views> navigation =
                parentFactory.CreateNavigation<Views>(Views.FlowRate, groupId, "FLOW RATE");

            AddMapItem(navigation);
        }

        /// <summary>
        /// Besides the save entry, the override view's menu gets a Device Manager entry after a
        /// separator.
        /// </summary>
        private IEnumerable<ILeftNavBarItemParameters> CreateSettingsOverrideNavigation(LeftNavNavigationSectionFactory<Views> parentFactory,
            Guid groupId, ICommand saveCommand)
        {
            LeftNavNavigationParameters<Views> agilentConfiguration =
                parentFactory.CreateNavigation<Views>(Views.Override, groupId, "OVERRIDE");

            AddMapItem(agilentConfiguration);

            LeftNavNavigationSectionFactory<Views> parentViewFactory =
                GetNewLeftNavChildSectionFactory(agilentConfiguration.UniqueId, 0);

            List<ILeftNavBarItemParameters> agilentConfigChildren = new List<ILeftNavBarItemParameters>
            {
                parentViewFactory.CreateSubCommand( saveCommand, "Save Override"),
                parentViewFactory.CreateSubCommandSeparator(),
                parentViewFactory.CreateSubCommand(
                    new BelradorCommand(o => { Process.Start(new ProcessStartInfo("devmgmt.msc") { UseShellExecute = true }); }), "Device Manager")
            };

            return agilentConfigChildren;
        }

        /// <summary>
        /// Follows the configuration pattern: one navigation entry and a single save sub-command,
        /// with no monitor.
        /// </summary>
        private IEnumerable<ILeftNavBarItemParameters> CreateSettingsTemperaturesNavigation(LeftNavNavigationSectionFactory<Views> parentFactory,
            Guid groupId, ICommand saveCommand)
        {
            LeftNavNavigationParameters<Views> agilentConfiguration =
                parentFactory.CreateNavigation<Views>(Views.Temperatures, groupId, "TEMPERATURES");

            AddMapItem(agilentConfiguration);

            LeftNavNavigationSectionFactory<Views> parentViewFactory =
                GetNewLeftNavChildSectionFactory(agilentConfiguration.UniqueId, 0);

            List<ILeftNavBarItemParameters> agilentConfigChildren = new List<ILeftNavBarItemParameters>
            {
                parentViewFactory.CreateSubCommand(saveCommand, "Save Temperatures")
            };

            return agilentConfigChildren;
        }

        /// <summary>
        /// Follows the same pattern for the 7200 calibration view. The save command arrives from
        /// the caller, which takes it from UniCal7200ViewModel.
        /// </summary>
        private IEnumerable<ILeftNavBarItemParameters> CreateSettingsUnical7200Navigation(LeftNavNavigationSectionFactory<Views> parentFactory,
            Guid groupId, ICommand saveCommand)
        {
            LeftNavNavigationParameters<Views> agilentConfiguration =
                parentFactory.CreateNavigation<Views>(Views.Unical7200, groupId, "7200 CAL.");

            AddMapItem(agilentConfiguration);

            LeftNavNavigationSectionFactory<Views> parentViewFactory =
                GetNewLeftNavChildSectionFactory(agilentConfiguration.UniqueId, 0);

            List<ILeftNavBarItemParameters> agilentConfigChildren = new List<ILeftNavBarItemParameters>
            {
                parentViewFactory.CreateSubCommand(saveCommand, "Save 7200 Calibration")
            };

            return agilentConfigChildren;
        }

        /// <summary>
        /// The 7650 save entry saves three view models at once through a Prism CompositeCommand,
        /// which executes every registered command. The composite reports itself executable only
        /// while all registered commands are.
        /// </summary>
        private IEnumerable<ILeftNavBarItemParameters> CreateSettingsUnical7650Navigation(LeftNavNavigationSectionFactory<Views> parentFactory,
            Guid groupId)
        {
            CompositeCommand compositeCommand = new CompositeCommand();
            // The tab view model is looked up under Views.Unical7650 for each registration. The
            // three commands are its calibration, fixed positions and configuration saves.
            compositeCommand.RegisterCommand(GetViewModel<Tab7650CalibrationViewModel>(Views.Unical7650).UniCal7650ViewModel.SaveUnicardCalibrationCommand);
            compositeCommand.RegisterCommand(GetViewModel<Tab7650CalibrationViewModel>(Views.Unical7650).FixedPositionsViewModel.SaveDefaultCommand);
            compositeCommand.RegisterCommand(GetViewModel<Tab7650CalibrationViewModel>(Views.Unical7650).ConfigurationViewModel.SaveDefaultCommand);

            // This uses the same condition as the View section's 7650 diagnostics toggle, built
            // here as a separate monitor instance.
            IHideBehaviorMonitor inlet7650OneMonitor =
                IHideBehaviorMonitorFactory.CreateSingleValueMonitor(InletTypes.E7650, IdMatchBehavior.False, "InletOneValue");

            LeftNavNavigationParameters<Views> unical7650 =
                parentFactory.CreateNavigation(Views.Unical7650, groupId, "7650", inlet7650OneMonitor);

            AddMapItem(unical7650);

            LeftNavNavigationSectionFactory<Views> parentViewFactory =
                GetNewLeftNavChildSectionFactory(unical7650.UniqueId, 0);

            List<ILeftNavBarItemParameters> unical7650Children = new List<ILeftNavBarItemParameters>
            {
                parentViewFactory.CreateSubCommand(compositeCommand, "Save 7650")
            };

            return unical7650Children;
        }

        /// <summary>
        /// The rotary autosampler calibration entry is gated by an Or of three inlet monitors.
        /// Unlike the View section's rotary toggle, each list here also includes E7032D.
        /// </summary>
        private IEnumerable<ILeftNavBarItemParameters> CreateSettingsUnicalTowersNavigation(LeftNavNavigationSectionFactory<Views> parentFactory,
            Guid groupId, ICommand saveCommand)
        {
            // The aggregate key string is the same one used for the View section's rotary toggle
            // and in the real time calibration helper.
            IAggregateHideBehaviorMonitor hideBehaviorMonitor =
                IAggregateHideBehaviorMonitorFactory.Create("showIfAnyTowerOr7032");
            hideBehaviorMonitor.AddHideBehaviorMonitor(IHideBehaviorMonitorFactory.CreateMultiValueMonitor(
                new List<InletTypes> { InletTypes.E7016CA2, InletTypes.E7016D, InletTypes.E7032, InletTypes.E7032D }.AsReadOnly(),
                IdMatchBehavior.False, "InletOneValue"));
            hideBehaviorMonitor.AddHideBehaviorMonitor(IHideBehaviorMonitorFactory.CreateMultiValueMonitor(
                new List<InletTypes> { InletTypes.E7016CA2, InletTypes.E7016D, InletTypes.E7032, InletTypes.E7032D }.AsReadOnly(),
                IdMatchBehavior.False, "InletTwoValue"));
            hideBehaviorMonitor.AddHideBehaviorMonitor(IHideBehaviorMonitorFactory.CreateMultiValueMonitor(
                new List<InletTypes> { InletTypes.E7016CA2, InletTypes.E7016D, InletTypes.E7032, InletTypes.E7032D }.AsReadOnly(),
                IdMatchBehavior.False, "InletThreeValue"));
            hideBehaviorMonitor.SetAggregateHideBehavior(AggregateHideBehavior.Or);

            LeftNavNavigationParameters<Views> agilentConfiguration =
                parentFactory.CreateNavigation(Views.UnicalTowers, groupId, "ROT. AS. CAL.", hideBehaviorMonitor);

            AddMapItem(agilentConfiguration);

            LeftNavNavigationSectionFactory<Views> parentViewFactory =
                GetNewLeftNavChildSectionFactory(agilentConfiguration.UniqueId, 0);

            List<ILeftNavBarItemParameters> agilentConfigChildren = new List<ILeftNavBarItemParameters>
            {
                parentViewFactory.CreateSubCommand(saveCommand, "Save Rotary Autosamplers Calibration")
            };

            return agilentConfigChildren;
        }

        /// <summary>
        /// Follows the same pattern, except that the single save entry is added with Add rather
        /// than a collection initializer.
        /// </summary>
        private IEnumerable<ILeftNavBarItemParameters> CreateSettingsValvesCalibrationNavigation( LeftNavNavigationSectionFactory<Views> parentFactory,
            Guid groupId, ICommand saveCommand)
        {
            LeftNavNavigationParameters<Views> agilentConfiguration =
                parentFactory.CreateNavigation<Views>(Views.ValveCalibration, groupId, "VALVES CAL.");

            AddMapItem(agilentConfiguration);

            LeftNavNavigationSectionFactory<Views> parentViewFactory =
                GetNewLeftNavChildSectionFactory(agilentConfiguration.UniqueId, 0);

            List<ILeftNavBarItemParameters> agilentConfigChildren = new List<ILeftNavBarItemParameters>();
            agilentConfigChildren.Add(parentViewFactory.CreateSubCommand(saveCommand, "Save Valves Calibration"));

            return agilentConfigChildren;
        }

        /// <summary>
        /// The real time calibration entry is gated by an aggregate of two monitors. One watches
        /// "E7200Value" for C2 or C117, and the other watches "IsRealTimeEnabled" for true.
        /// </summary>
        private IEnumerable<ILeftNavBarItemParameters> CreateSettingsRealTimeCalibrationNavigation(
            LeftNavNavigationSectionFactory<Views> parentFactory, Guid groupId, ICommand saveCommand)
        {
            List<E7200Types> cts2Types = new List<E7200Types>
            {
                E7200Types.Is7200CtsC2, E7200Types.Is7200CtsC117
            };
            IAggregateHideBehaviorMonitor hideBehaviorMonitor =
                IAggregateHideBehaviorMonitorFactory.Create("showIfAnyTowerOr7032");
            hideBehaviorMonitor.AddHideBehaviorMonitor(IHideBehaviorMonitorFactory.CreateMultiValueMonitor(cts2Types, IdMatchBehavior.False, "E7200Value"));
            // No SetAggregateHideBehavior call follows here, so these two monitors are combined by
            // whatever default the aggregate factory gives.
            hideBehaviorMonitor.AddHideBehaviorMonitor(IHideBehaviorMonitorFactory.CreateSingleValueMonitor(true, IdMatchBehavior.False, "IsRealTimeEnabled"));

            LeftNavNavigationParameters<Views> agilentConfiguration =
                parentFactory.CreateNavigation(Views.RealTimeCalibration, groupId, "REAL TIME CAL.", hideBehaviorMonitor);

            AddMapItem(agilentConfiguration);

            LeftNavNavigationSectionFactory<Views> parentViewFactory =
                GetNewLeftNavChildSectionFactory(agilentConfiguration.UniqueId, 0);

            List<ILeftNavBarItemParameters> agilentConfigChildren = new List<ILeftNavBarItemParameters>
            {
                parentViewFactory.CreateSubCommand(saveCommand, "Save Real Time Calibration"),
            };

            return agilentConfigChildren;
        }
    }
}
