/*
 * Supplies the fixed list of bypass valve choices, AC then DC, and each option takes its display
 * name from the enum value's GetDisplayName when it is constructed.
 */
using System.Collections.ObjectModel;
using Belrador.Common.Collections.OptionModels;
using BelraRa.Infrastructure.Enums;

namespace BelraRa.Modules.Configuration.Collections
{
    public class BypassValveOption : OptionModelBase<BypassValveTypes>
    {    
        /// <summary>
        /// There is no parameterless constructor, unlike BackplaneOption, so each option must be
        /// built from an enum value.
        /// </summary>
        public BypassValveOption(BypassValveTypes bypassValveType) : base(bypassValveType.GetDisplayName(), bypassValveType)
        {
        }
    }

    internal class BypassValveOptionCollection
    {
        public static ObservableCollection<BypassValveOption> BypassValveOptions = GetBypassValveOptions();

        #region Get Options

        private static ObservableCollection<BypassValveOption> GetBypassValveOptions()
        {
            return new ObservableCollection<BypassValveOption> {
                new BypassValveOption(BypassValveTypes.AC),
                new BypassValveOption(BypassValveTypes.DC)
            };
        }

        #endregion
    }
}
