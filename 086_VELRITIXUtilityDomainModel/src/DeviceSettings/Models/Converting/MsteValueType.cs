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
        Mste = 2,
        // Members the callers use.
        ApiString = 3,
        ArrayList = 4,
        Boolean = 5,
        Complex = 6,
        IntegerDictionary = 7,
        OnlyMste = 8,
        OnOffMsteTrueFalse = 9,
        OnOffMstKws = 10,
        String = 11
    }
}
