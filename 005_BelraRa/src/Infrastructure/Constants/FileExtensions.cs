namespace BelraRa.Infrastructure.Constants {

  /// <summary>File Extensions</summary>
  public static class FileExtensions {

    #region Properties

    /// <summary>Base Instrument Extension</summary>
    public const string BASE_EXTENSION = "7200CTS.";

    /// <summary>Configuration Extension</summary>
    public const string CONFIGURATION_EXTENSION = "7200CTS.Config";

    /// <summary>Rt Method Extension</summary>
    public const string RT_METHOD_EXTENSION = "7200CTS.RTMeth";

    /// <summary>Dac Format Extension</summary>
    public const string DAC_EXTENSION = "7200CTS.Dac";

    /// <summary>Dac Override Extension</summary>
    public const string OVERRIDE_EXTENSION = "7200CTS.Override";

    /// <summary>Sequence Extension</summary>
    public const string SEQUENCE_EXTENSION = "7200CTS.Seq";

    /// <summary>Temperatures Format Extension</summary>
    public const string TEMPERATURES_EXTENSION = "7200CTS.Temps";

    #endregion Properties

    #region Constants

    /// <summary>Database Format Prefix</summary>
    public const string DATABASE_LOG_PREFIX = "Database";

    #endregion Constants

  }
}
