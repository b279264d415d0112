/*
 * Holds a whole sequence as a collection model of SequenceItem rows in a SequenceCollection.
 * ShallowClone hides the base method and casts InternalShallowClone's result; SetDefaultValues is
 * empty.
 */
using Belrador.MVVM.Interfaces;
using Belrador.MVVM.Models;
using Belrador.MVVM.Models.Base;
using BelraRa.Infrastructure.Enums;
using System;

namespace BelraRa.Modules.Sequence.Models {
    [Serializable]
    public class SequenceModel : CollectionModelBase<SequenceCollection, SequenceItem>, IFileModel<SequenceModel>, IShallowCloneable<SequenceModel> {

        public SequenceModel() {
        }

        public new SequenceModel ShallowClone() {
            return (SequenceModel)InternalShallowClone();
        }

        public void SetDefaultValues() {
        }
    }
}
