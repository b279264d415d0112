namespace Belrador.Common.Modules.StepStatus.Enums
{
    /// <summary>
    /// Where a step stands in the step list. IdleTick marks the process back at idle, which
    /// restarts the list.
    /// </summary>
    public enum StepStatusTypes
    {
        Waiting,
        Running,
        Finished,
        IdleTick
    }
}
