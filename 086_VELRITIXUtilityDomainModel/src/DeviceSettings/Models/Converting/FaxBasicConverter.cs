using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Converters;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;
using System.Collections;
using System.Collections.Generic;

namespace VELRITIX.Utility.DomainModel.DeviceSettings.Models.Converting
{
    /// <summary>
    /// Fax 기본 컨버터
    /// </summary>
    public class FaxBasicConverter : ConverterInfo
    {
        private int propertyId;

        /// <summary>
        /// 생성자
        /// </summary>
        public FaxBasicConverter(MsteValueType mste = MsteValueType.Api, int? propertyId = 0)
        {
            // The mste argument is ignored; this converter always works in Api mode.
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
            // The UI value is a JSON object keyed by int; a null input or JSON "null" gives
            // an empty list.
            DeviceSettingsValues entries = uiValue == null ? null : Newtonsoft.Json.JsonConvert.DeserializeObject<DeviceSettingsValues>(uiValue.ToString());
            List<string> msteValue = new List<string>();
            if (entries != null)
            {
                foreach (KeyValuePair<int, object> entry in entries)
                {
                    // The values are kept in the order the dictionary enumerates them; the keys
                    // are dropped, and a null value throws.
                    msteValue.Add(entry.Value.ToString());
                }
            }
            return msteValue;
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
            // With the default property id 0, the result is always empty.
            if (propertyId != 0)
            {
                if (msteValue is ArrayList)
                {
                    if (msteValue is ArrayList entryList && entryList.Count > 0)
                    {
                        for (int i = 0; i < entryList.Count; i++)
                        {
                            // Keys are made as propertyId*100 + position from 1, so id 512 gives
                            // 51201, 51202 and so on.
                            entriesByKey.Add(GetPropertyKey(propertyId, i + 1), entryList[i]);
                        }
                    }
                }
                else if (msteValue is string)
                {
                    string value = msteValue as string;
                    // A single string is stored under position 1, matching the first list entry.
                    entriesByKey.Add(GetPropertyKey(propertyId, 1), value);
                }
            }
            return entriesByKey;
        }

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
