/*
 * Builds the drop-down choices for the loop select valve. Each LoopSelectValveOption pairs a
 * display text with a LoopValvePositions value. LoopSelectValveOptionCollection puts four such
 * options into a fresh observable list for binding. The "--Select--" placeholder mapped to Unknown
 * comes first, followed by Off, Inline and Flush.
 */
using BelraRa.Infrastructure.Enums;
using Prism.Mvvm;
using System.Collections.ObjectModel;

namespace BelraRa.Modules.Diagnostics.Collections.DropDownOptions
{
    public class LoopSelectValveOption : BindableBase
    {
        #region [ Vriables ]
        private string _DisplayName;
        #endregion [ Vriables ]
        #region [ Constructors ]
        /// <summary>
        /// Parameterless form gives "Default" text with the Unknown position, so an option never
        /// starts with a null name.
        /// </summary>
        public LoopSelectValveOption()
        {
            SetDisplayName("Default");
            LoopSelectValveValue = LoopValvePositions.Unknown;
        }
        public LoopSelectValveOption(string displayName, LoopValvePositions loopSelectValveValue)
        {
            SetDisplayName(displayName);
            LoopSelectValveValue = loopSelectValveValue;
        }
        #endregion [ Constructors ]

        #region [ Methods ]

        /// <summary>
        /// The only path for changing the text after construction, because the DisplayName setter
        /// is private. It is limited to this assembly.
        /// </summary>
        internal void SetDisplayName(string displayName) { DisplayName = displayName; }

        #endregion [ Methods ]

        #region [ Properties ]

        public string DisplayName
        {
            get { return _DisplayName; }
            // Prism's SetProperty stores the value and raises PropertyChanged only when the new
            // text differs, so a bound drop-down refreshes on a rename.
            private set { SetProperty(ref _DisplayName, value); }
        }
        /// <summary>
        /// Get-only, so the valve position is fixed once a constructor has set it.
        /// </summary>
        public LoopValvePositions LoopSelectValveValue { get; }

        #endregion [ Properties ]
        
    }
    public class LoopSelectValveOptionCollection
    {
        #region [ Functions ]

        /// <summary>
        /// Creates new option objects on every call, so callers never share instances. The list
        /// order fixes the drop-down order.
        /// </summary>
        public static ObservableCollection<LoopSelectValveOption> GetLoopSelectValveOptionCollection()
        {
            var LoopSelectValveOptions = new ObservableCollection<LoopSelectValveOption>
            {
                GetLoopUnknownOption(),
                GetLoopOffOption(),
                GetLoopInlineOption(),
                GetLoopFlushOption(),
            };

            return LoopSelectValveOptions;
        }

        private static LoopSelectValveOption GetLoopFlushOption()
        {
            return new LoopSelectValveOption("Flush", LoopValvePositions.Flush);
        }

        private static LoopSelectValveOption GetLoopInlineOption()
        {
            return new LoopSelectValveOption("Inline", LoopValvePositions.Inline);
        }

        private static LoopSelectValveOption GetLoopOffOption()
        {
            return new LoopSelectValveOption("Off", LoopValvePositions.Off);
        }

        private static LoopSelectValveOption GetLoopUnknownOption()
        {
            return new LoopSelectValveOption("--Select--", LoopValvePositions.Unknown);
        }

        #endregion [ Functions ]

    }
}
