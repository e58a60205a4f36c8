namespace VELRITIX.AccessDevice.DeviceController.Operators
{
  /// <remarks>
  /// This operator is reserved for system use.
  /// Not to be public in Interface layer.
  /// </remarks>
  public class AlertStateCodeOp : TemplateIntArrayOp
  {
    /// <summary>
    /// Integer array operator for property 5802; the final argument is passed through to the
    /// template base unchanged.
    /// </summary>
    public AlertStateCodeOp()
        : base(5802, "kcprtAlertStateDisplayIndex", 1) { }
  }
}
