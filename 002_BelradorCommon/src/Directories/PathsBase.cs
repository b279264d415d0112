using System.IO;

namespace Belrador.Common.Directories
{
    /// <summary>
    /// Folder layout under a root: SmartLabs\ holds Applications\ and Data\, and each application
    /// keeps its own folders (Calibration, Configuration, Database, Logs, Methods, Sequences)
    /// under its ApplicationData folder. Every folder ends with a separator.
    /// </summary>
    public abstract class PathsBase : IPaths
    {
        private readonly string _Root;

        protected PathsBase(string root)
        {
            _Root = root;
        }

        public abstract string ApplicationData { get; }

        public string SmartLabs => Combine(_Root, @"SmartLabs\");
        public string Applications => Combine(SmartLabs, @"Applications\");
        public string Data => Combine(SmartLabs, @"Data\");

        public string Calibration => Combine(ApplicationData, @"Calibration\");
        public string Configuration => Combine(ApplicationData, @"Configuration\");
        public string Database => Combine(ApplicationData, @"Database\");
        public string Logs => Combine(ApplicationData, @"Logs\");
        public string Methods => Combine(ApplicationData, @"Methods\");
        public string Sequences => Combine(ApplicationData, @"Sequences\");

        /// <summary>
        /// Creates the application's folders; folders that already exist are left as they are.
        /// </summary>
        public virtual void CreateDirectories()
        {
            CreateDirectory(ApplicationData);
            CreateDirectory(Calibration);
            CreateDirectory(Configuration);
            CreateDirectory(Database);
            CreateDirectory(Logs);
            CreateDirectory(Methods);
            CreateDirectory(Sequences);
        }

        protected string Combine(string path1, string path2)
        {
            return Path.Combine(path1, path2);
        }

        protected void CreateDirectory(string path)
        {
            Directory.CreateDirectory(path);
        }
    }
}
