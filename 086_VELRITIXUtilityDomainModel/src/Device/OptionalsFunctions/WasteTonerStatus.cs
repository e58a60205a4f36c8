namespace VELRITIX.Utility.DomainModel.Device.OptionalsFunctions
{
    /// <summary>
    /// State of the waste toner box: normal, nearly full, full, or not fitted.
    /// </summary>
    public enum WasteTonerStatus
    {
        Normal = 0,
        Limited = 1,
        Full = 2,
        Removed = 3
    }
}
