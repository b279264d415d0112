using Belrador.SL2.Models.Base;

namespace BelraRa.Models.Instruments.E7650 {

  /// <summary>Mixing Oven Interface</summary>
  internal interface IMixingOven {

    #region Properties

    /// <summary>Mixing Oven DAC</summary>
    /// <value>Mode 1 (idle setting)= 50%, Mode2 (normal operation)= 0%</value>
    IComponentSetValue<byte> MixingOvenDAC { get; }

    #endregion

  }
}
