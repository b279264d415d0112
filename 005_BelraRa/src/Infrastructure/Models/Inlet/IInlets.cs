namespace BelraRa.Infrastructure.Models.Inlet {

  /// <summary>Inlet Interface So On Can Add Additional Inlets</summary>
  public interface IInlets {

    #region Properties

    /// <summary>InletItem1</summary>
    IInletItem Inlet1 { get; }

    /// <summary>Inlet 2</summary>
    IInletItem Inlet2 { get; }

    /// <summary>InletItem3</summary>
    IInletItem Inlet3 { get; }

    /// <summary>InletItem4</summary>
    IInletItem Inlet4 { get; }

    /// <summary>Is Any InletItem 7650</summary>
    /// <value>True if there is at least one 7650 inlet</value>
    bool IsAnyInletA7650 { get; }

    /// <summary>Is Any InletItem A Tower</summary>
    /// <value>True if there is at least one tower inlet</value>
    bool IsAnyInletATower { get; }

    /// <summary>Is Any InletItem 7410</summary>
    /// <value>True if there is at least one 7410 inlet</value>
    bool IsAnyInletA7410 { get; }

    /// <summary>Is Any InletItem 7032</summary>
    /// <value>True if there is at least one 7032 inlet</value>
    bool IsAnyInletA7032 { get; }

    /// <summary>Is Any InletItem A Tower Or 7032</summary>
    /// <value>True if there is a tower or any 7032</value>
    bool IsAnyInletATowerOr7032 { get; }

    #endregion

    #region Methods

    /// <summary>Shallow Clone Method</summary>
    /// <returns>New instance of model, can edit the instance without changing the original</returns>
    IInlets ShallowClone ();

    #endregion
  }
}
