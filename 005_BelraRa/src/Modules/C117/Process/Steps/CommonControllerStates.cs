namespace BelraRa.Modules.C117.Process.Steps
{
    /// <summary>
    /// A zone that is switched off, as written into the CSV step values.
    /// </summary>
    internal enum CommonControllerStates
    {
        Off
    }
}
