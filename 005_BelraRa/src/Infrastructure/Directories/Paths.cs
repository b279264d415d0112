/*
 * Singleton path set rooted at C:\ that adds the application's 7200CTS folder under the base Data
 * folder and a LeakChecks folder under that. CreateDirectories creates the E7650 autosampler's
 * directories, then Sequences and LeakChecks, then the base set.
 */
using Belrador.Common.Directories;

namespace BelraRa.Infrastructure.Directories;

internal sealed class Paths : PathsBase
{
    static Paths() => Current = new Paths();

    private Paths() : base(@"C:\")
    { }

    public static Paths Current { get; }

    public override string ApplicationData => base.Combine(base.Data, $@"{Constants.AppConstants.APPLICATION_FOLDER_NAME}\");
    public string LeakChecks => Combine(ApplicationData, "LeakChecks\\");

    public override void CreateDirectories()
    {
        // E7650
        Belrador.Instruments.AutoSamplers.E7650.Directories.Paths.Current.CreateDirectories();

        // create directories
        CreateDirectory(Sequences);
        CreateDirectory(LeakChecks);

        // Create parent directories
        base.CreateDirectories();
    }
}
