/*
 * Generic layer over the non-generic DataRecorderBase that takes the sequence item, configuration
 * and header id out of ParametersBase<TofMethod> and passes them to the base save methods.
 */
using BelraRa.Models.Core;
using BelraRa.Modules.Methods.Interfaces;

namespace BelraRa.Infrastructure.Models.Steps.Base
{
    internal abstract class DataRecorderBase<TofMethod> : DataRecorderBase where TofMethod : IDataRecorderModel
    {
        internal DataRecorderBase()
        {
        }

        internal long CreateHeader(Core core, ParametersBase<TofMethod> parameters)
        {
            long headerId = SaveHeaderData(core, parameters.SequenceItem);

            // A header id of 0 skips the other data points, and the 0 is still returned to the
            // caller.
            if (headerId != 0)
                SaveOtherDataPoints(headerId, parameters.Configuration);

            return headerId;
        }

        internal void SaveInjectionTime(ParametersBase<TofMethod> parameters)
        {
            if (parameters == null)
                return;

            SaveInjectionTime(parameters.SequenceItem, parameters.HeaderId);
        }
    }
}
