namespace VELRITIX.Utility.DomainModel.DeviceSettings.Models.Converting
{
    /// <summary>
    /// Determines from which value set to take
    /// </summary>
    public enum MsteValueType
    {
        /// <summary>
        /// Ui is 0, so an unset value type picks the UI value set.
        /// </summary>
        Ui = 0,
        Api = 1,
        Mste = 2
    }
}
