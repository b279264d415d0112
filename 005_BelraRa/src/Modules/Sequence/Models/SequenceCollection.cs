using Belrador.Common.Modules.Sequence.Enums;
using Belrador.MVVM.Models.Base;
using BelraRa.Infrastructure.Enums;
using System;

namespace BelraRa.Modules.Sequence.Models {

    [Serializable]
    public class SequenceCollection : CollectionBase<SequenceItem> {

        public SequenceCollection() {
        }

        /// <summary>
        /// Appends numbered single-can rows on tray S, named 1 to amountToAdd; zero or a negative
        /// count adds nothing. Without a count it adds the 100 rows of a sequence without real
        /// time.
        /// </summary>
        public void AddSingleCanItems(Int32 amountToAdd = 100) {
            for (int index = 0; index < amountToAdd; index++) {
                SequenceItem item = new SequenceItem {
                    Name = (index + 1).ToString(),
                    Status = SequenceStatus.None,
                    Tray = TrayTypes.S,
                    MethodName = string.Empty,
                    IntStdVolume = 0,
                };
                Add(item);
            }
        }
    }
}
