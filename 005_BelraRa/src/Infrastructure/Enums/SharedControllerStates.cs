namespace BelraRa.Infrastructure.Enums
{
    /// <summary>
    /// The state of a zone that serves more than one stage of a run, as written to the run's CSV
    /// record.
    /// </summary>
    public enum SharedControllerStates
    {
        Preheat,
        Desorb,
        Transfer,
        Inject
    }
}
