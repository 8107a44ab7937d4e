namespace FendeVan
{
  /// <summary>
  /// Auto object's status
  /// </summary>
  public enum AutoObjStatus
  {
    /// <summary>
    /// The values are sent to native code, so each number must not change.
    /// </summary>
    AUTO      = 0x00,
    FORCED    = 0x01,
    FORBIDDEN = 0x02
  };
  
  /// <summary>
  /// Step button's type
  /// </summary>
  public enum StepBtnType
  {
    /// <summary>
    /// These numbers are fixed for native code and must not change.
    /// </summary>
    DEC     = 0x00,
    INC     = 0x01,
    BOTH    = 0x02
  };
}
