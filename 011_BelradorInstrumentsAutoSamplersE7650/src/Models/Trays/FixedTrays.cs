using Belrador.Instruments.AutoSamplers.E7650.Enums;
using Belrador.Instruments.AutoSamplers.E7650.Models.FixedPositions;

namespace Belrador.Instruments.AutoSamplers.E7650.Models.Trays
{
    /// <summary>
    /// A set of fixed places whose X and Y are taught one by one (see
    /// <see cref="FixedPositionsModel"/>) rather than laid out from a first vial. Without taught
    /// positions every place stands at 0, 0.
    /// </summary>
    public abstract class FixedTrayBase : TrayBase
    {
        protected FixedTrayBase(TrayOptions trayOption, string prefix, int count, FixedPositionsModel taughtPositions)
            : base(trayOption, 0, 0, false, prefix, 0, 1, 0)
        {
            for (int i = 1; i <= count; i++)
            {
                var item = taughtPositions?.GetItem($"{prefix}{i}");
                AddPosition(new Position($"{prefix}{i}", item?.X ?? 0, item?.Y ?? 0));
            }
        }
    }

    /// <summary>
    /// The bake (F1) and flush (F2) ports and the fixed vials F3 to F5.
    /// </summary>
    public sealed class FixedPositions : FixedTrayBase
    {
        public FixedPositions() : this(null) { }

        public FixedPositions(FixedPositionsModel taughtPositions) : base(TrayOptions.Fixed, "F", 5, taughtPositions) { }
    }

    public sealed class FixedCPositions : FixedTrayBase
    {
        public FixedCPositions() : this(null) { }

        public FixedCPositions(FixedPositionsModel taughtPositions) : base(TrayOptions.FixedC, "C", 9, taughtPositions) { }
    }

    public sealed class FixedDPositions : FixedTrayBase
    {
        public FixedDPositions() : this(null) { }

        public FixedDPositions(FixedPositionsModel taughtPositions) : base(TrayOptions.FixedD, "D", 9, taughtPositions) { }
    }

    /// <summary>
    /// The six places of the oven.
    /// </summary>
    public sealed class FixedOvenPositions : FixedTrayBase
    {
        public FixedOvenPositions() : this(null) { }

        public FixedOvenPositions(FixedPositionsModel taughtPositions) : base(TrayOptions.FixedOven, "O", 6, taughtPositions) { }
    }
}
