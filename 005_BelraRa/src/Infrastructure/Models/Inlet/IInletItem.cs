using System;
using BelraRa.Infrastructure.Enums;

namespace BelraRa.Infrastructure.Models.Inlet {

  /// <summary>Modular Inlet Interface to Support Inlets without static class</summary>
  public interface IInletItem {
    #region Properties

    /// <summary>InletItem Position</summary>
    InletPositionTypes Position { get; }

    /// <summary>InletItem Type</summary>
    InletTypes Type { get; }

    /// <summary>Is Tower predicate</summary>
    bool IsTower { get; }

    /// <summary>Is 7016D predicate</summary>
    bool Is7016D { get; }

    /// <summary>Is 7032 predicate</summary>
    bool Is7032 { get; }

    /// <summary>Is 7650 predicate</summary>
    bool Is7650 { get; }

    /// <summary>Is 7410 predicate</summary>
    bool Is7410 { get; }

    #endregion Properties

    #region Methods

    /// <summary>Shallow Clone Method</summary>
    /// <returns>New instance of model, can edit the instance without changing the original</returns>
    IInletItem ShallowClone ();

    #endregion
  }
}
