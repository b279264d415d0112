/*
 * Singleton that installs resource files for the application. The static constructor creates the
 * one instance, bound to Paths.Current, and the ResourceManager override supplies the project's
 * resources to the FilesBase helpers.
 */
using System.Resources;

namespace BelraRa.Infrastructure.Directories;

internal sealed class Files : Belrador.Common.Directories.FilesBase<Paths>
{
    static Files() => Current = new Files();
    private Files() : base(Paths.Current)
    { }

    public static Files Current { get; }

    protected override ResourceManager ResourceManager => BelraRa.Properties.Resources.ResourceManager;

    /// <summary>
    /// Writes the "Default" resource to this fixed absolute path.
    /// </summary>
    public void InstallFiles() 
        => this.InstallFile(@"C:\SmartLabs\Data\7650\Trays\Default.TrayFP7650", "Default", false);

    public void InstallUnicards()
    {
        // Install All Unicards
        InstallUnicard("Unicard4");
        InstallUnicard("Unicard5");
        InstallUnicard("Unicard6");
        InstallUnicard("Unicard7");
        InstallUnicard("Unicard8");
        InstallUnicard("Unicard9");
        InstallUnicard("Unicard16");
        InstallUnicard("Unicard17");
    }
}
