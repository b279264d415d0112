using BelraRa.Infrastructure.Enums;
using BelraRa.Modules.Configuration.ViewModels;
using Prism.Events;
using Prism.Mvvm;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System;

namespace BelraRa.Infrastructure.Images
{
    /// <seealso cref="Prism.Mvvm.BindableBase" />
    public class MasterLogoViewModel : BindableBase
    {
        /// <summary>
        /// Each name is used as a key, via ToString, into the merged application resources, so it
        /// must match a resource key exactly.
        /// </summary>
        private enum LogoTypes
        {
            E7200CTSLogo,
            E7200CTSC2Logo,
        }

        #region Private Members

        // Current Logo
        private object _CurrentLogo;

        // Resource Dictionary
        private ResourceDictionary _LogoDictionary;

        // SubConfig
        private ConfigurationSub _SubConfig;

        #endregion Private Members

        #region Public Members
        /// <summary>
        /// Initializes a new instance of the <see cref="MasterLogoViewModel"/> class.
        /// </summary>
        public MasterLogoViewModel()
        {
        }

        #endregion Public Members

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="MasterLogoViewModel"/> class.
        /// </summary>
        /// <param name="eventAggregator">The event aggregator.</param>
        internal MasterLogoViewModel(IEventAggregator eventAggregator)
        {
            // The configuration sub object must exist before Initialize runs, because Initialize
            // subscribes to its property changes.
            _SubConfig = new ConfigurationSub(eventAggregator);

            Initialize();
        }
        #endregion Constructors

        #region Bound Members
        /// <summary>
        /// Gets the current logo.
        /// </summary>
        public object CurrentLogo
        { get { return _CurrentLogo; } private set { SetProperty(ref _CurrentLogo, value); } }
        #endregion Bound Members

        #region Methods
        /// <summary>
        /// Creates the dictionary.
        /// </summary>
        private void CreateDictionary()
        {
            //Get First RD
            var rd = Application.Current.Resources.MergedDictionaries.Where(x => x.Keys.OfType<string>().Contains(LogoTypes.E7200CTSLogo.ToString()));
            // If no merged dictionary holds the plain logo key, the logo dictionary stays null,
            // and the lookup in Initialize then throws.
            if (rd.Count() > 0)
                _LogoDictionary = rd.First();

        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        private void Initialize()
        {
            CreateDictionary();

            // The plain CTS logo is shown until the configuration reports a model variant.
            CurrentLogo = _LogoDictionary[LogoTypes.E7200CTSLogo.ToString()];

            SubscribeToEvents();
        }

        /// <summary>
        /// Handles the PropertyChanged event of the SubConfig control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="PropertyChangedEventArgs"/> instance containing the event data.</param>
        private void SubConfig_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a change to the variant value swaps the logo; all other property changes are
            // ignored.
            if (e.PropertyName.Equals(nameof(ConfigurationSub.E7200Value)))
            {
                switch (_SubConfig.E7200Value)
                {
                    // An error value, and any unlisted value, falls back to the plain CTS logo.
                    case E7200Types.Error:
                        CurrentLogo = _LogoDictionary[LogoTypes.E7200CTSLogo.ToString()];
                        break;

                    case E7200Types.Is7200Cts:
                        CurrentLogo = _LogoDictionary[LogoTypes.E7200CTSLogo.ToString()];
                        break;

                    case E7200Types.Is7200CtsC2:
                        CurrentLogo = _LogoDictionary[LogoTypes.E7200CTSC2Logo.ToString()];
                        break;
                    // The C117 variant uses the same logo as the C2.
                    case E7200Types.Is7200CtsC117:
                        CurrentLogo = _LogoDictionary[LogoTypes.E7200CTSC2Logo.ToString()];
                        break;
                    default:
                        CurrentLogo = _LogoDictionary[LogoTypes.E7200CTSLogo.ToString()];
                        break;
                }
            }
        }

        /// <summary>
        /// Subscribes to events.
        /// </summary>
        private void SubscribeToEvents()
        {
            _SubConfig.PropertyChanged += SubConfig_PropertyChanged;
        }

        /// <summary>
        /// Unsubscribes from events.
        /// </summary>
        private void UnsubscribeFromEvents()
        {
            _SubConfig.PropertyChanged -= SubConfig_PropertyChanged;
        }
        #endregion Methods
    }
}
