namespace Belrador.Common.Modules.Navigation.TopNavBar.Enums
{
    /// <summary>
    /// The buttons of the top navigation bar. The named buttons are the general view buttons that
    /// programs use for them.
    /// </summary>
    public enum TopNavButtonType
    {
        GeneralView1,
        GeneralView2,
        GeneralView3,
        GeneralView4,
        GeneralView5,
        GeneralView6,
        GeneralView7,
        GeneralView8,
        GeneralView9,
        Settings,
        View = GeneralView1,
        Sequence = GeneralView5,
        Method = GeneralView6,
        LeakCheck = GeneralView9
    }
}
