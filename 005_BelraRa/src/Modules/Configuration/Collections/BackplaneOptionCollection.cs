/*
 * Builds one shared, observable list of backplane choices, each pairing a BackplaneTypes value
 * with the text returned by that value's GetDisplayName extension. The static field is filled
 * once, when the collection type is first initialized, by calling one small factory per enum
 * value. The order of the list is the order in which a bound selector shows the choices.
 */
using System.Collections.ObjectModel;
using Belrador.Common.Collections.OptionModels;
using BelraRa.Infrastructure.Enums;

namespace BelraRa.Modules.Configuration.Collections
{
    public class BackplaneOption : OptionModelBase<BackplaneTypes>
    {
        /// <summary>
        /// The parameterless constructor sets no display name or value here, while the two-argument
        /// form passes both to OptionModelBase.
        /// </summary>
        public BackplaneOption() { }
        public BackplaneOption(string displayName, BackplaneTypes value) : base(displayName, value) { }
    }

    internal class BackplaneOptionCollection
    {
        /// <summary>
        /// Every reader shares this one instance, so adding or removing items changes the list for
        /// all bindings at once. The order is Unknown first, then v231, v232, v251, v252 and v253.
        /// </summary>
        public static ObservableCollection<BackplaneOption> BackplaneOptions = GetBackplaneOptions();

        #region Get Options

        private static ObservableCollection<BackplaneOption> GetBackplaneOptions()
        {
            return new ObservableCollection<BackplaneOption>
            {
                GetUnknownOption(),
                Getv231Option(),
                Getv232Option(),
                Getv251Option(),
                Getv252Option(),
                Getv253Option()
            };
        }

        private static BackplaneOption GetUnknownOption()
        {
            return new BackplaneOption(BackplaneTypes.Unknown.GetDisplayName(), BackplaneTypes.Unknown);
        }

        private static BackplaneOption Getv231Option()
        {
            return new BackplaneOption(BackplaneTypes.v231.GetDisplayName(), BackplaneTypes.v231);
        }

        private static BackplaneOption Getv232Option()
        {
            return new BackplaneOption(BackplaneTypes.v232.GetDisplayName(), BackplaneTypes.v232);
        }
        private static BackplaneOption Getv251Option()
        {
            return new BackplaneOption(BackplaneTypes.v251.GetDisplayName(), BackplaneTypes.v251);
        }

        private static BackplaneOption Getv252Option()
        {
            return new BackplaneOption(BackplaneTypes.v252.GetDisplayName(), BackplaneTypes.v252);
        }

        private static BackplaneOption Getv253Option()
        {
            return new BackplaneOption(BackplaneTypes.v253.GetDisplayName(), BackplaneTypes.v253);
        }

        #endregion
    }
}
