namespace Belrador.Common.Modules.Sequence.Enums
{
    /// <summary>
    /// The state of a row of a sequence or leak check table. The programs use several names for
    /// some states; those at the end take the value of the state they name (Blank is None, Next
    /// is Queued, Scheduled and RUNNING are Repeat, a row that runs at each pass and stays to run
    /// again, COMPLETE and Completed are Complete, Canceled is Cancelled). Running and RUNNING
    /// are two values.
    /// </summary>
    public enum SequenceStatus
    {
        None,
        Ready,
        Queued,
        NotQueued,
        Repeat,
        Pending,
        Started,
        Processing,
        Running,
        RTEvac,
        RTEvacCancelled,
        Paused,
        Complete,
        CompleteHasErrors,
        Passed,
        OK,
        Failed,
        Error,
        CanisterCleanError,
        Cancelled,
        Blank = None,
        Next = Queued,
        Scheduled = Repeat,
        RUNNING = Repeat,
        COMPLETE = Complete,
        Completed = Complete,
        Canceled = Cancelled
    }
}
