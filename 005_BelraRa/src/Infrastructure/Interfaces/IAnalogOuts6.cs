namespace BelraRa.Infrastructure.Interfaces {

  /// <summary>Analog Out Interface 6</summary>
  internal interface IAnalogOuts6 {

    #region Properties

    /// <summary>M1BakeOut</summary>
    /// <value>Backplane 2.53 and later</value>
    bool M1BakeOut { get; }

    /// <summary>Mod1 Desorb In</summary>
    /// <value>Backplane 2.53 and later</value>
    bool M1DesorbIn { get; }

    /// <summary>Mod2 Desorb In</summary>
    /// <value>Backplane 2.53 and later</value>
    bool M2DesorbIn { get; }

    /// <summary>An4Out</summary>
    /// <value>Backplane 2.53 and later</value>
    bool An4Out { get; }

    /// <summary>An5Out</summary>
    /// <value>Backplane 2.53 and later</value>
    bool An5Out { get; }

    /// <summary>Hid Out</summary>
    /// <value>Backplane 2.53 and later</value>
    bool HIdOut { get; }

    #endregion Properties

  }
}
