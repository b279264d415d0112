using System.Collections.ObjectModel;
using Belrador.Instruments.AutoSamplers.E7650.Enums;

namespace Belrador.Instruments.AutoSamplers.E7650.Models.Trays
{
    /// <summary>
    /// Every place the robot can be sent to with the fitted trays: the vials of trays A and B,
    /// F1 to F5, C1 to C9 and D1 to D9 when those fixtures are fitted, and the oven places when
    /// there is an oven. Any change of the fitted trays or fixtures relists them.
    /// </summary>
    public sealed class Positions : ObservableCollection<Position>
    {
        private TrayOptions _TrayA = TrayOptions.None;
        private TrayOptions _TrayB = TrayOptions.None;
        private bool _IsFixedCEnabled;
        private bool _IsFixedDEnabled;
        private bool _IsOvenEnabled;

        public void SetTrayA(TrayOptions trayOption)
        {
            _TrayA = trayOption;
            Relist();
        }

        public void SetTrayB(TrayOptions trayOption)
        {
            _TrayB = trayOption;
            Relist();
        }

        public void SetIsFixedCEnabled(bool isEnabled)
        {
            _IsFixedCEnabled = isEnabled;
            Relist();
        }

        public void SetIsFixedDEnabled(bool isEnabled)
        {
            _IsFixedDEnabled = isEnabled;
            Relist();
        }

        public void SetOvenPositions(bool isEnabled)
        {
            _IsOvenEnabled = isEnabled;
            Relist();
        }

        private void Relist()
        {
            Clear();
            AddTray(TrayFactory.Create(_TrayA, 0, 0, false));
            AddTray(TrayFactory.Create(_TrayB, 0, 0, true));
            AddTray(new FixedPositions());
            if (_IsFixedCEnabled) AddTray(new FixedCPositions());
            if (_IsFixedDEnabled) AddTray(new FixedDPositions());
            if (_IsOvenEnabled) AddTray(new FixedOvenPositions());
        }

        private void AddTray(TrayBase tray)
        {
            foreach (var position in tray.Positions) Add(position);
        }
    }
}
