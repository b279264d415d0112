namespace BelraRa.Infrastructure.Constants {

  /// <summary>Volumes the processes compare sequence and method volumes with</summary>
  public static class Volumes {

    #region Fields

    /// <summary>No volume (000.00 cc): a step whose volume is not above it is not run</summary>
    public const double V_000_00 = 0.0;

    #endregion Fields
  }
}
