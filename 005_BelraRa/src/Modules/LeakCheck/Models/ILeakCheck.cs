namespace BelraRa.Modules.LeakCheck.Models {
  /// <summary>Leak Check Interface</summary>
  internal interface ILeakCheck {
    #region Properties

    /// <summary>Gets or sets the flush cycles.</summary>
    /// <value>The flush cycles.</value>
    int FlushCycles { get; set; }

    /// <summary>Gets or sets the flush evacuation duration.</summary>
    /// <value>The flush evacuation duration.</value>
    double FlushEvacuationDuration { get; set; }

    /// <summary>Gets or sets the flush pressurization duration.</summary>
    /// <value>The flush pressurization duration.</value>
    double FlushPressurizationDuration { get; set; }

    /// <summary>Gets or sets the leak check duration.</summary>
    /// <value>The leak check duration.</value>
    double LeakCheckDuration { get; set; }

    /// <summary>Gets or sets the leak check equalibrate duration.</summary>
    /// <value>The leak check equalibrate duration.</value>
    double LeakCheckEqualibrateDuration { get; set; }

    /// <summary>Gets or sets the leak check evacuate duration.</summary>
    /// <value>The leak check evacuate duration.</value>
    double LeakCheckEvacuateDuration { get; set; }

    #endregion Properties
  }
}
