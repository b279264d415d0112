/*
 * Named states of a real-time run; None is the default value.
 */
namespace BelraRa.Modules.C2.RTMode {
  public enum RTStatus {
    None,
    Sampling,
    Evacuating,
    Waiting,
    Finished
  }
}
