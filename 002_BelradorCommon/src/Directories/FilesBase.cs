using System.IO;
using System.Resources;

namespace Belrador.Common.Directories
{
    /// <summary>
    /// Installs files whose content the application carries as string resources: each file is
    /// written from the resource of the given name into the application's folders.
    /// </summary>
    public abstract class FilesBase<TPaths> where TPaths : IPaths
    {
        protected FilesBase(TPaths paths)
        {
            Paths = paths;
        }

        protected TPaths Paths { get; }

        protected abstract ResourceManager ResourceManager { get; }

        /// <summary>
        /// Writes the resource's text to the path, creating its folder. An existing file is kept
        /// unless overwrite is set.
        /// </summary>
        protected void InstallFile(string path, string resourceName, bool overwrite)
        {
            if (File.Exists(path) && !overwrite)
                return;

            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, ResourceManager.GetString(resourceName));
        }

        /// <summary>
        /// Installs the board's calibration file (name + ".cal", the file the board's controller
        /// reads) into the calibration folder, keeping one that is already there.
        /// </summary>
        protected void InstallUnicard(string name)
        {
            InstallFile(Path.Combine(Paths.Calibration, name + ".cal"), name, false);
        }
    }
}
