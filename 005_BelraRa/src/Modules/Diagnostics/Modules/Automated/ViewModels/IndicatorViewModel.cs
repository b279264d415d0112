/*
 * Holds the label, status icon and message for one diagnostic indicator. A runtime indicator
 * starts in the Waiting state. SetResult replaces the message and maps the result's status to an
 * icon, and the parent view models call it from their event handlers.
 */
using Belrador.Common.Controls.Indicators;
using Belrador.MVVM.ViewModels.Base;
using BelraRa.Modules.Diagnostics.Infrastructure.Enums;
using BelraRa.Modules.Diagnostics.Modules.Automated.Infrastructure.Interfaces;

namespace BelraRa.Modules.Diagnostics.Modules.Automated.ViewModels
{
    public class IndicatorViewModel : BelradorViewModelBase
    {
        #region Instance Fields

        private string _Description;
        private StatusIcons _StatusIcon;
        private string _Message;

        #endregion

        #region [ Constructor(s) ]

        /// <summary>
        /// Sets Description both in the designer and at runtime; StatusIcon keeps its enum default.
        /// </summary>
        public IndicatorViewModel() // Design Time 
        {
            Description = "Design Time";

            if (IsDesignTime)
            {
            }
        }

        /// <summary>
        /// In the designer this returns before setting anything, which leaves Description null;
        /// otherwise the indicator shows Waiting until its first result arrives.
        /// </summary>
        internal IndicatorViewModel(string description) // Runtime
        {
            if (IsDesignTime)
                return;

            Description = description;
            StatusIcon = StatusIcons.Waiting;
        }

        #endregion

        #region :: Overrides ::
        #endregion

        #region :: Public Methods ::
        #endregion

        #region :: Protected Methods ::
        #endregion

        #region :: Private Methods ::
        #endregion

        #region :: Data Member(s) ::
        #endregion

        #region :: Event(s) ::
        #endregion

        #region :: Property/Command Member(s) ::

        public StatusIcons StatusIcon
        {
            get { return _StatusIcon; }
            // The setters are private, so only the constructors and SetResult change what the view
            // shows.
            private set { SetProperty(ref _StatusIcon, value); }
        }

        public string Description
        {
            get { return _Description; }
            private set { SetProperty(ref _Description, value); }
        }

        public string Message
        {
            get { return _Message; }
            private set { SetProperty(ref _Message, value); }
        }
        #endregion  

        #region ---> SDM Region(s) <---
        #endregion

        #region [ Internal Method(s) ]

        /// <summary>
        /// The message is set before the icon, so a result with an unmapped status still updates
        /// the message and shows Waiting.
        /// </summary>
        internal void SetResult(IResult result)
        {
            Message = result.Message;
            StatusIcon = ConvertResultToStatusIcon(result.Status);
        }

        /// <summary>
        /// Maps Failed, Passed and Warning to matching icons; any other status falls back to
        /// Waiting.
        /// </summary>
        private StatusIcons ConvertResultToStatusIcon(StatusTypes status)
        {
            switch (status)
            {
                case StatusTypes.Failed:
                    return StatusIcons.Failed;

                case StatusTypes.Passed:
                    return StatusIcons.Passed;

                case StatusTypes.Warning:
                    return StatusIcons.Warning;

                default:
                    return StatusIcons.Waiting;
            }
        }

        #endregion
    }
}
