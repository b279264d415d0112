namespace Belrador.Instruments.AutoSamplers.E7650.Models.Trays
{
    /// <summary>
    /// A place the robot can go to, named the way a sequence names it ("A5", "F1", "O2"), with
    /// its X and Y in drive steps.
    /// </summary>
    public sealed class Position
    {
        public Position(string name, int x, int y)
        {
            Name = name;
            X = x;
            Y = y;
        }

        public string Name { get; }
        public int X { get; }
        public int Y { get; }

        public override string ToString()
        {
            return Name;
        }
    }
}
