using Belrador.Common.Collections.OptionModels;
using Belrador.Instruments.AutoSamplers.E7650;
using BelraRa.Infrastructure.Enums;

namespace BelraRa.Modules.Sequence.Models {
    /// <summary>
    /// Option entry for an inlet position, paired with an empty label.
    /// </summary>
    public class SequenceInletOption : OptionModelBase<InletPositionTypes> {

        public SequenceInletOption() {
        }

        /// <summary> 
        /// Create an instance of SequenceInletOption for an InletID. 
        /// </summary> 
        /// <param name="inletID">The SequenceInlet for the pair.</param> 
        public SequenceInletOption(InletPositionTypes inletID) :
            base("", inletID) {
        }
    }
}
