/*
 * Holds one UnicardCommunicationViewModel for each of the numbers 4 to 9, 16 and 17, each built
 * with the shared event aggregator and its number. The parameterless constructor and the
 * design-time path create none of them, so every property is null there.
 */
using Belrador.MVVM.ViewModels.Base;
using Belrador.SL2.ViewModels;
using Prism.Events;

namespace BelraRa.Modules.Display.ViewModels
{
    public class LinkActiveViewModel : BelradorViewModelBase
    {
        public LinkActiveViewModel()
        {
        }

        public LinkActiveViewModel(IEventAggregator eventAggregator) : base(eventAggregator)
        {
            if (IsDesignTime)
                return;

            Unicard4 = new UnicardCommunicationViewModel(eventAggregator, 4);
            Unicard5 = new UnicardCommunicationViewModel(eventAggregator, 5);
            Unicard6 = new UnicardCommunicationViewModel(eventAggregator, 6);
            Unicard7 = new UnicardCommunicationViewModel(eventAggregator, 7);
            Unicard8 = new UnicardCommunicationViewModel(eventAggregator, 8);
            Unicard9 = new UnicardCommunicationViewModel(eventAggregator, 9);
            Unicard16 = new UnicardCommunicationViewModel(eventAggregator, 16);
            // The properties are get-only, so this constructor is the only place where they can be
            // set.
            Unicard17 = new UnicardCommunicationViewModel(eventAggregator, 17);
        }

        #region Properties

        public UnicardCommunicationViewModel Unicard4 { get;  }
        public UnicardCommunicationViewModel Unicard5 { get;  }
        public UnicardCommunicationViewModel Unicard6 { get;  }
        public UnicardCommunicationViewModel Unicard7 { get;  }
        public UnicardCommunicationViewModel Unicard8 { get;  }
        public UnicardCommunicationViewModel Unicard9 { get;  }
        public UnicardCommunicationViewModel Unicard16 { get;  }
        public UnicardCommunicationViewModel Unicard17 { get;  }

        #endregion Properties
    }
}
