namespace BelraRa.Models.Instruments.E7650 {

  /// <summary>Valves Interface 17</summary>
  internal interface IValves17 {

    #region Properties

    /// <summary>BV1</summary>
    bool BV1 { get; }

    /// <summary>BV2</summary>
    bool BV2 { get; }

    /// <summary>BV3</summary>
    bool BV3 { get; }

    /// <summary>BV4</summary>
    bool BV4 { get; }

    #endregion Properties

  }
}
