/*
 * Marked as a data object for designer data binding; its select method returns the positions of a
 * leak check model that have a positive elapsed time.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BelraRa.Modules.LeakCheck.Models
{
    [System.ComponentModel.DataObject(true)]
    class LeakCheckObjectDataSource
    {
        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select)]
        public List<LeakCheckItem> GetData(LeakCheckModel obj)
        {
            var source = new List<LeakCheckItem>();
            // A null model yields an empty list rather than an error.
            if (obj == null) return source;
            foreach (var item in obj.Collection)
            {
                // Items with either time unset, or with a run under one second after truncation,
                // have zero elapsed time and are left out.
                if (item.Elapsed > TimeSpan.Zero) source.Add(item);
            }
            return source;
        }
    }
}
