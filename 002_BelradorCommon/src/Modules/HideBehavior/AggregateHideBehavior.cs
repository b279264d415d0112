namespace Belrador.Common.Modules.HideBehavior
{
    /// <summary>
    /// How an aggregate joins its monitors: And shows the item only when every monitor shows it,
    /// Or when any does.
    /// </summary>
    public enum AggregateHideBehavior
    {
        And,
        Or
    }
}
