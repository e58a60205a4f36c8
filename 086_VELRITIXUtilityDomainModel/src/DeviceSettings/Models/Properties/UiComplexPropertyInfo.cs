/*
 * UI description of a setting built from nested settings. It holds no value constraints of its
 * own, only a type, an order number and the nested settings model, which is serialized under
 * "subSettings".
 */
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.DeviceSettings.Models.Properties
{
    [DataContract(Name = "uiComplexPropertyInfo")]
    public class UiComplexPropertyInfo : UIPropertyInfo
    {
        #region Constructors

        public UiComplexPropertyInfo(
            string type,
            SupportedSettingsModel subproperties,
            int? uiOrderNumber)
            : base(type, uiOrderNumber)
        {
            Subproperties = subproperties;
        }

        #endregion

        #region Public

        [DataMember(Name = "subSettings")]
        public SupportedSettingsModel Subproperties { get; private set; }

        #endregion
    }
}
