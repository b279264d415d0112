/*
 * Builds the drop-down choices for the trap select valve. Each TrapSelectValveOption pairs a
 * display text with a TrapValvePositions value. TrapSelectValveOptionCollection returns a fresh
 * observable list of four options for binding. The "--Select--" placeholder mapped to Unknown is
 * first, then Off, M1M2 and M2M3.
 */
using BelraRa.Infrastructure.Enums;
using Prism.Mvvm;
using System.Collections.ObjectModel;

namespace BelraRa.Modules.Diagnostics.Collections.DropDownOptions
{
    public class TrapSelectValveOption : BindableBase
    {
        #region [ Vriables ]
        private string _DisplayName;
        #endregion [ Vriables ]

        #region [ Constructors ]
        /// <summary>
        /// Parameterless form gives "Default" text with the Unknown position, so the name is never
        /// null after construction.
        /// </summary>
        public TrapSelectValveOption()
        {
            SetDisplayName("Default");
            TrapSelectValveValue = TrapValvePositions.Unknown;
        }
        public TrapSelectValveOption(string displayName, TrapValvePositions trapSelectValveValue)
        {
            SetDisplayName(displayName);
            TrapSelectValveValue = trapSelectValveValue;
        }
        #endregion [ Constructors ]

        #region [ Methods ]

        /// <summary>
        /// The only way to rename an option after construction, since the DisplayName setter is
        /// private. It is limited to this assembly.
        /// </summary>
        internal void SetDisplayName(string displayName) { DisplayName = displayName; }

        #endregion [ Methods ]

        #region [ Properties ]

        public string DisplayName
        {
            get { return _DisplayName; }
            // SetProperty raises PropertyChanged only when the text actually changes, which keeps
            // bound drop-downs current.
            private set { SetProperty(ref _DisplayName, value); }
        }
        /// <summary>
        /// Get-only, so the position chosen in the constructor cannot change afterwards.
        /// </summary>
        public TrapValvePositions TrapSelectValveValue { get; }

        #endregion [ Properties ]
        
    }

    public class TrapSelectValveOptionCollection
    {
        #region [ Functions ]

        /// <summary>
        /// Every call makes new option instances, and the initializer order is the order the user
        /// sees.
        /// </summary>
        public static ObservableCollection<TrapSelectValveOption> GetTrapSelectValveOptionCollection()
        {
            var TrapSelectValveOptions = new ObservableCollection<TrapSelectValveOption>
            {
                GetTrapUnknownOption(),
                GetTrapOffOption(),
                GetTrapM1M2Option(),
                GetTrapM2M3Option()
            };

            return TrapSelectValveOptions;
        }

        private static TrapSelectValveOption GetTrapM1M2Option()
        {
            return new TrapSelectValveOption("M1M2", TrapValvePositions.M1M2);
        }

        private static TrapSelectValveOption GetTrapM2M3Option()
        {
            return new TrapSelectValveOption("M2M3", TrapValvePositions.M2M3);
        }

        private static TrapSelectValveOption GetTrapOffOption()
        {
            return new TrapSelectValveOption("Off", TrapValvePositions.Off);
        }

        private static TrapSelectValveOption GetTrapUnknownOption()
        {
            return new TrapSelectValveOption("--Select--", TrapValvePositions.Unknown);
        }

        #endregion [ Functions ]

    }
}
