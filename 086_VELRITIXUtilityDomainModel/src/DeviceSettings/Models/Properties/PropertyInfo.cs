/*
 * Abstract map entry that also carries the converter for the property's values. Equality comes
 * only from the base fields, so two entries with different converters still compare equal.
 */
using VELRITIX.Utility.DomainModel.DeviceSettings.Constants;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Converters;


namespace VELRITIX.Utility.DomainModel.DeviceSettings.Models.Properties
{
    public abstract class PropertyInfo : PropertyMapEntry
    {
        #region Constructors

        public PropertyInfo(int id, int supportId, DeviceSettingsCategory apiCategory, DeviceSettingsUICategory uiCategory, DeviceSettingsUISection uiSection, ConverterInfo converter)
            : base(id, supportId, apiCategory, uiCategory, uiSection)
        {
            Converter = converter;
        }
        #endregion


        #region Public

        public ConverterInfo Converter { get; private set; }
        #endregion
    }
}
