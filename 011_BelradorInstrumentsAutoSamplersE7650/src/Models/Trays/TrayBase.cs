using System;
using System.Collections.Generic;
using System.Windows;
using Belrador.Instruments.AutoSamplers.E7650.Enums;

namespace Belrador.Instruments.AutoSamplers.E7650.Models.Trays
{
    /// <summary>
    /// A tray of vials laid out in rows from its first vial (the origin) at a fixed pitch. The
    /// vials are numbered from 1 along each row; a tray in the B place names them "B1", "B2", ...,
    /// one in the A place "A1", "A2", .... A tray with no vials (None) has a count of 0.
    /// </summary>
    public class TrayBase
    {
        /// <summary>
        /// Drive steps per millimetre of robot travel.
        /// </summary>
        public const double STEPS_PER_MM = 100.0;

        private readonly List<Position> _Positions = new List<Position>();

        public TrayBase(TrayOptions trayOption, Point origin, bool isTrayB)
            : this(trayOption, (int)Math.Round(origin.X), (int)Math.Round(origin.Y), isTrayB) { }

        public TrayBase(TrayOptions trayOption, int originX, int originY, bool isTrayB)
            : this(trayOption, originX, originY, isTrayB, isTrayB ? "B" : "A", 0, 0, 0) { }

        protected TrayBase(TrayOptions trayOption, int originX, int originY, bool isTrayB, string prefix, int count, int columns, double pitchMM)
        {
            TrayOption = trayOption;
            OriginX = originX;
            OriginY = originY;
            IsTrayB = isTrayB;
            Prefix = prefix;

            var pitch = pitchMM * STEPS_PER_MM;
            for (int i = 0; i < count; i++)
            {
                var x = originX + (i % columns) * pitch;
                var y = originY + (i / columns) * pitch;
                AddPosition(new Position($"{prefix}{i + 1}", (int)Math.Round(x), (int)Math.Round(y)));
            }
        }

        public TrayOptions TrayOption { get; }
        /// <summary>The X and Y of the first vial, in drive steps.</summary>
        public int OriginX { get; }
        public int OriginY { get; }
        public bool IsTrayB { get; }
        public string Prefix { get; }

        /// <summary>
        /// The number of vials, which is also the highest position number.
        /// </summary>
        public int Count => _Positions.Count;

        public IReadOnlyList<Position> Positions => _Positions;

        protected void AddPosition(Position position)
        {
            _Positions.Add(position);
        }

        /// <summary>
        /// The vial with this number. A number outside 1 to Count is refused.
        /// </summary>
        public Position GetPosition(int number)
        {
            if (number < 1 || number > Count)
                throw new ArgumentOutOfRangeException(nameof(number), number,
                    $"Tray {TrayOption} has positions 1 to {Count}.");

            return _Positions[number - 1];
        }
    }
}
