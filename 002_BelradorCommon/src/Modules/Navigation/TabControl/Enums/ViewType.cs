namespace Belrador.Common.Modules.Navigation.TabControl.Enums
{
    /// <summary>
    /// The tab area a view is shown in.
    /// </summary>
    public enum ViewType
    {
        Main
    }
}
