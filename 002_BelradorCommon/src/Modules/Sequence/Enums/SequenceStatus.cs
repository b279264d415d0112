namespace Belrador.Common.Modules.Sequence.Enums
{
    /// <summary>
    /// The state of a row of a sequence or leak check table. The programs use several spellings
    /// for some states (Cancelled and Canceled, Complete, COMPLETE and Completed, Running and
    /// RUNNING); each is its own value,
    /// but for Next, which is what some callers call Queued.
    /// </summary>
    public enum SequenceStatus
    {
        None,
        Blank,
        Ready,
        Queued,
        NotQueued,
        Repeat,
        Next = Queued,
        Pending,
        Scheduled,
        Started,
        Processing,
        Running,
        RUNNING,
        RTEvac,
        RTEvacCancelled,
        Paused,
        Complete,
        COMPLETE,
        Completed,
        CompleteHasErrors,
        Passed,
        OK,
        Failed,
        Error,
        CanisterCleanError,
        Cancelled,
        Canceled
    }
}
