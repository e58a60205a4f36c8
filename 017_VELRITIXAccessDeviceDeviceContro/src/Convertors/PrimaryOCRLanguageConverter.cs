/*
 * Translates a device's list of display languages into UI strings through a vo-to-ui lookup table
 * that Initialize builds from XML nodes. Initialize must run first, because Vo2Ui reads only that
 * table. The conversion runs one way, since Ui2Vo always returns null.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;
using OBROVIK.Utility.Common.Log;
using Microsoft.Extensions.Logging;

namespace VELRITIX.AccessDevice.DeviceController.Convertors
{
    class PrimaryOCRLanguageConverter : IPropertyConvertor
    {
        private static readonly ILogger<PrimaryOCRLanguageConverter> Logger = OBROVIK.Utility.Common.Log.Logger.Create<PrimaryOCRLanguageConverter>();
        /// <summary>
        /// Keyed by the enum member name as the device reports it, filled by Initialize and read by
        /// ConvertToSupportTypes.
        /// </summary>
        Dictionary<string, string> _uiVoMap = new Dictionary<string, string> ();
        KmwsDeviceController.KmwsProperty _kmProperty;
        public void Initialize(List<System.Xml.XmlNode> settings, KmwsDeviceController.KmwsProperty property)
        {

            for (int i=0; i < settings.Count; i++)
            {
                try
                {
                    System.Xml.XmlNode tmpSetting = settings[i];

                    if (tmpSetting.Attributes != null)
                    {
                        // A node lacking either attribute makes .Value throw; the catch logs it
                        // and moves on to the next node. A repeated vo key keeps the last ui
                        // value.
                        string voTemp = tmpSetting.Attributes.GetNamedItem("vo").Value;
                        string uiTemp = tmpSetting.Attributes.GetNamedItem("ui").Value;

                        _uiVoMap[voTemp] = uiTemp;
                    }
                }
                catch (Exception ex)
                {
                    Logger.LogError("Exception while initializing PrimaryOCRLanguageConverter", ex);
                }
            }
            _kmProperty = property;
        }

        /// <summary>
        /// To convert object DISPLAY_LANGUAGE_TYPE_CAPABILITY_ENTRY into List<String>.
        /// as primaryOCRLanguage supportType is of type List<String>.
        /// </summary>
        /// <param name="vo"></param>
        /// <returns></returns>
        public object Vo2Ui(object vo)
        {
            DISPLAY_LANGUAGE_TYPE_CAPABILITY_ENTRY displayLanguageEntry = vo as DISPLAY_LANGUAGE_TYPE_CAPABILITY_ENTRY;
            List<String> valuesList = new List<string>();

            // Expects a DISPLAY_LANGUAGE_TYPE_CAPABILITY_ENTRY; the as-cast yields null for any
            // other input, and the member access then throws.
            valuesList = ConvertToSupportTypes(displayLanguageEntry.display_language);

            return valuesList;
        }
        
        private List<String> ConvertToSupportTypes(DISPLAY_LANGUAGE_TYPE[] value)
        {
            List<String> retValues = new List<string>();

            foreach (DISPLAY_LANGUAGE_TYPE eachLanguageType in value)
            {
                // The output keeps the device's order, with one string per language. A language
                // missing from the map throws KeyNotFoundException.
                retValues.Add(_uiVoMap[eachLanguageType.ToString()]);
            }
            return retValues;
        }

        public object Ui2Vo(object ui)
        {
            return null;
        }
    }
}
