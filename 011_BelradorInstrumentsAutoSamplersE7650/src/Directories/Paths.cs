using Belrador.Common.Directories;

namespace Belrador.Instruments.AutoSamplers.E7650.Directories
{
    /// <summary>
    /// The folders of the 7650, under the data folder's E7650 folder.
    /// </summary>
    public sealed class Paths : PathsBase
    {
        static Paths() => Current = new Paths();

        private Paths() : base(@"C:\")
        { }

        public static Paths Current { get; }

        public override string ApplicationData => Combine(Data, @"E7650\");

        /// <summary>
        /// The folder of the taught positions file.
        /// </summary>
        public string FixedPositions => Combine(ApplicationData, @"FixedPositions\");

        public override void CreateDirectories()
        {
            CreateDirectory(FixedPositions);
            base.CreateDirectories();
        }
    }
}
