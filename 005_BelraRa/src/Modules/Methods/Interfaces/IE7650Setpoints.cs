/*
 * Read-only E7650 heating setpoints. Each zone temperature is paired with a flag for waiting on
 * that zone, while IsSampleHeated stands alone with no temperature.
 */
namespace BelraRa.Modules.Methods.Interfaces {
  internal interface IE7650Setpoints {
    bool IsWaitForOvenEnabled { get; }
    double OvenTemperature { get; }
    bool IsWaitForGripperEnabled { get; }
    double GripperTemperature { get; }
    bool IsWaitForLoopValveBlockEnabled { get; }
    double LoopValveBlockTemperature { get; }
    bool IsWaitForTransferLineEnabled { get; }
    double TransferLineTemperature { get; }
    bool IsWaitForTransferLineTo7200Enabled { get; }
    double TransferLineTo7200Temperature { get; }
    bool IsSampleHeated { get; }
  }
}
