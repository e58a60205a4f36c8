namespace VELRITIX.Utility.DomainModel.DeviceSettings.Constants
{
    /// <summary>
    /// Function type of a device model, read as a number from the model's supported parameters.
    /// A model without the parameter reads as 0 (Unknown). No stored data fixes the other numbers.
    /// </summary>
    public enum DeviceFunctionType
    {
        Unknown = 0,
        Competitor = 1
    }
}
