/*
 * Holds the leak check positions and can fill itself with a default layout of inlet tower
 * positions and 7200 positions.
 */
using Belrador.Common.Modules.Sequence.Enums;
using Belrador.MVVM.Models.Base;
using System.Xml.Serialization;

namespace BelraRa.Modules.LeakCheck.Models
{
    [System.Serializable]
    public class LeakCheckCollection : CollectionBase<LeakCheckItem>
    {
        public LeakCheckCollection() { }

        /// <summary>
        /// Appends 16 positions for each of inlets 1 to 3 and then seven for inlet 7200, 55 items
        /// in all; nothing is cleared first, so a second call adds duplicates.
        /// </summary>
        public void AddDefaultItems()

        {
            AddInletTowerPositions(1);
            AddInletTowerPositions(2);
            AddInletTowerPositions(3);
            Add7200Positions();
        }

        private void AddInletTowerPositions(int inlet)
        {
            // IDs repeat the position number, so ID "1" occurs once per inlet and is not unique
            // across the collection.
            for (int i = 1; i < 17; i++)
            {
                var item = new LeakCheckItem()
                {
                    ID = i.ToString(),
                    Inlet = inlet,
                    Position = i,
                    Status = SequenceStatus.None,
                    StartTime = null,
                    EndTime = null
                };
                this.Add(item);
            }
        }

        private void Add7200Positions()
        {
            for (int i = 1; i < 9; i++)
            {
                // Position 2 is skipped, which leaves positions 1 and 3 through 8.
                if (i == 2) continue;
                var item = new LeakCheckItem()
                {
                    ID = i.ToString(),
                    Inlet = 7200,
                    Position = i,
                    Status = SequenceStatus.None,
                    StartTime = null,
                    EndTime = null,
                    IsEnabled = true
                };
                this.Add(item);
            }
        }
    }
}
