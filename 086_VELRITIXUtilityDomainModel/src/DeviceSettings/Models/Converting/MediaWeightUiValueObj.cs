using System.Collections.Generic;

namespace VELRITIX.Utility.DomainModel.DeviceSettings.Models.Converting
{
    /// <summary>
    /// JSON object.
    /// Having either 
    ///     - <value> OR
    ///     - <values> array
    /// </summary>
    public class MediaWeightUiValueObj
    {
        /// <summary>
        /// one UI string is converted into one enum value
        /// </summary>
        public string? value;
        /// <summary>
        /// array of 4 UI values that fit dictionary for FENVEVO 3010609
        /// </summary>
        public List<string>? values;
    }
}
