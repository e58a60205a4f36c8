/*
 * Converts a fax list setting between a client JSON object of numbered entries and a stored string
 * array. UiToMste keeps only the entry values, in the order the deserialized object yields them.
 * MsteToUi rebuilds the numbered keys from the property id given at construction and each item's
 * 1-based position.
 */
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Converters;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace VELRITIX.Utility.DomainModel.DeviceSettings.Models.Converting
{
    /// <summary>
    /// Fax 구분 컨버터
    /// </summary>
    public class FaxPermitOrRejectListConverter : ConverterInfo
    {
        private int propertyId;

        /// <summary>
        /// 생성자
        /// </summary>
        public FaxPermitOrRejectListConverter(MsteValueType mste = MsteValueType.Api, int? propertyId = 0)
        {
            // Mste is set to Api regardless of the argument; a null propertyId becomes 0.
            Mste = MsteValueType.Api;
            this.propertyId = propertyId.GetValueOrDefault();
        }

        /// <summary>
        /// 클라이언트 모델 값을 DeviceSettings.Models 값으로 변환
        /// </summary>
        /// <param name="uiValue">클라이언트 모델 값</param>
        /// <returns>DeviceSettings.Models 값</returns>
        public override object UiToMste(object uiValue)
        {
            // Null input gives an empty array. The keys of the JSON object are dropped, and each
            // value is stored as its ToString text.
            DeviceSettingsValues entries = uiValue == null ? null : Newtonsoft.Json.JsonConvert.DeserializeObject<DeviceSettingsValues>(uiValue.ToString());
            ArrayList msteValue = new ArrayList();
            if (entries != null)
            {
                foreach (KeyValuePair<int, object> entry in entries)
                {
                    msteValue.Add(entry.Value.ToString());
                }
            }
            return msteValue.Cast<string>().ToArray();
        }

        /// <summary>
        /// DeviceSettings.Models 값을 클라이언트 모델 값으로 변환
        /// </summary>
        /// <param name="msteValue">DeviceSettings.Models 값</param>
        /// <param name="spType">Syncpilot Type</param>
        /// <returns>클라이언트 모델 값</returns>
        public override object MsteToUi(object msteValue, byte spType)
        {
            DeviceSettingsValues entriesByKey = new DeviceSettingsValues();
            // Property id 0, or stored data that is not an ArrayList, gives an empty map.
            if (propertyId != 0)
            {
                if (msteValue is ArrayList)
                {
                    if (msteValue is ArrayList entryList && entryList.Count > 0)
                    {
                        for (int i = 0; i < entryList.Count; i++)
                        {
                            entriesByKey.Add(GetPropertyKey(propertyId, i + 1), entryList[i]);
                        }
                    }
                }
            }
            return entriesByKey;
        }

        /// <summary>
        /// Builds the key id*100 + position; for example, id 700 and position 3 give 70003.
        /// Position 0 returns the id itself.
        /// </summary>
        private int GetPropertyKey(int id, int position = 0)
        {
            if (position != 0)
            {
                return id * 100 + position;
            }
            return id;
        }
    }
}
