/*
 * Holds the collection of leak check positions together with the timing settings that the leak
 * check and flush steps read, and supplies default settings. The flush steps compare
 * FlushEvacuationDuration and FlushPressurizationDuration with elapsed seconds, so those two
 * values are in seconds.
 */
using Belrador.MVVM.Interfaces;
using Belrador.MVVM.Models;
using Belrador.MVVM.Models.Base;
using System;

namespace BelraRa.Modules.LeakCheck.Models
{
    [Serializable]
    public class LeakCheckModel : CollectionModelBase<LeakCheckCollection, LeakCheckItem>, IFileModel<LeakCheckModel>, IShallowCloneable<LeakCheckModel>, ILeakCheck
    {
        #region Seed

        private int _FlushCycles;

        private double _FlushEvacuationDuration;

        private double _FlushPressurizationDuration;

        private double _LeakCheckDuration;

        private double _LeakCheckEqualibrateDuration;

        private double _LeakCheckEvacuateDuration;

        public int FlushCycles
        {
            get { return _FlushCycles; }
            set
            {
                SetProperty(ref _FlushCycles, value);
            }
        }

        public double FlushEvacuationDuration
        {
            get { return _FlushEvacuationDuration; }
            set
            {
                SetProperty(ref _FlushEvacuationDuration, value);
            }
        }

        public double FlushPressurizationDuration
        {
            get { return _FlushPressurizationDuration; }
            set
            {
                SetProperty(ref _FlushPressurizationDuration, value);
            }
        }

        public double LeakCheckDuration
        {
            get { return _LeakCheckDuration; }
            set
            {
                SetProperty(ref _LeakCheckDuration, value);
            }
        }

        public double LeakCheckEqualibrateDuration
        {
            get { return _LeakCheckEqualibrateDuration; }
            set
            {
                SetProperty(ref _LeakCheckEqualibrateDuration, value);
            }
        }

        public double LeakCheckEvacuateDuration
        {
            get { return _LeakCheckEvacuateDuration; }
            set
            {
                SetProperty(ref _LeakCheckEvacuateDuration, value);
            }
        }

        #endregion Seed

        #region Methods

        /// <summary>
        /// Delegates to the base clone and casts the result back to this type.
        /// </summary>
        public LeakCheckModel ShallowClone()
        {
            return (LeakCheckModel)InternalShallowClone();
        }

        /// <summary>
        /// Sets all six timings: 30 for each of the three leak check durations, 3 flush cycles, and
        /// 15 seconds each for flush evacuation and flush pressurization; the collection is left
        /// untouched.
        /// </summary>
        public void SetDefaultValues()
        {
            LeakCheckDuration = 30;
            LeakCheckEqualibrateDuration = 30;
            LeakCheckEvacuateDuration = 30;
            FlushCycles = 3;
            FlushEvacuationDuration = 15;
            FlushPressurizationDuration = 15;
        }

        #endregion Methods
    }
}
