/*
 * Serves SequenceItem lists to data-bound consumers through the DataObject attributes.
 * GetSequenceData returns a model's rows that are not blank, in collection order. When it gets a
 * null model, it falls back to GetData's two fixed rows, with IDs and names "1" and "2".
 */
using Belrador.Common.Modules.Sequence.Enums;
using BelraRa.Infrastructure.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace BelraRa.Modules.Sequence.Models {

    [DataObject(true)]
    public class SequenceObjectDataSource : IDisposable {

        [DataObjectMethod(DataObjectMethodType.Select)]
        public List<SequenceItem> GetData() {
            List<SequenceItem> list = new List<SequenceItem>();

            list.Add(new SequenceItem {  ID = "1", Name = "1" });
            list.Add(new SequenceItem {  ID = "2", Name = "2" });
            return list;
        }

        [DataObjectMethod(DataObjectMethodType.Select)]
        public List<SequenceItem> GetSequenceData(SequenceModel obj) {
            if (obj == null)
                return this.GetData();

            // Rows with status None are the ones IsBlank reports, so unused rows are left out of
            // the result.
            List<SequenceItem> list = obj.Collection.Where(t => t.Status != SequenceStatus.None).ToList();
            return list;
        }

        #region IDisposable Members

        public void Dispose() {
        }

        #endregion
    }
}
