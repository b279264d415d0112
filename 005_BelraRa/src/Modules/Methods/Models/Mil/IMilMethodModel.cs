/*
 * Declares twenty read-only Mil method parameters: durations, temperatures and four enable flags.
 * It stands alone, without the shared base or the RAS and E7650 setpoint interfaces.
 */
namespace BelraRa.Modules.Methods.Models.Mil
{
    internal interface IMilMethodModel
    {
        double BackFillDuration { get; }
        double BackRotaryTemperature { get; }
        double BakeOutDuration { get; }
        double DelayFlushDuration { get; }
        double FlushDuration { get; }
        double FocusDuration { get; }
        double FocuserTemperature { get; }
        double FrontRotaryTemperature { get; }
        double GCTransferLineTemperature { get; }
        double GripperTemperature { get; }
        /// <summary>
        /// This is named InjectDuration, whereas IMethodModelBase uses InjectionDuration, so the
        /// two names do not match.
        /// </summary>
        double InjectDuration { get; }
        bool IsFocuserEnabled { get; }
        bool IsGCSplitValveEnabled { get; }
        bool IsSurrogatePressurizationEnabled { get; }
        double JunctionBlockTemperature { get; }
        double LoopValveBlockTemperature { get; }
        double TransferLineTemperature { get; }
        bool IsIntStdEnabled { get; }
        double IntStdDuration { get; }
        double GCStartDelayDuration { get; }
    }
}
