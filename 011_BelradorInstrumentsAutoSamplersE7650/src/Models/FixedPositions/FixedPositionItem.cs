using System;
using Prism.Mvvm;

namespace Belrador.Instruments.AutoSamplers.E7650.Models.FixedPositions
{
    /// <summary>
    /// One taught robot position: its name ("F1", "C3", "O2", or "A1"/"B1" for the first vial of
    /// a tray) and its X and Y in drive steps.
    /// </summary>
    [Serializable]
    public class FixedPositionItem : BindableBase
    {
        private string _Name;
        private int _X;
        private int _Y;

        public FixedPositionItem() { }

        public FixedPositionItem(string name, int x, int y)
        {
            _Name = name;
            _X = x;
            _Y = y;
        }

        public string Name
        {
            get { return _Name; }
            set { SetProperty(ref _Name, value); }
        }

        public int X
        {
            get { return _X; }
            set { SetProperty(ref _X, value); }
        }

        public int Y
        {
            get { return _Y; }
            set { SetProperty(ref _Y, value); }
        }
    }
}
