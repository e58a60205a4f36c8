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
            DeviceSettingsValues uiValue2 = uiValue == null ? null : Newtonsoft.Json.JsonConvert.DeserializeObject<DeviceSettingsValues>(uiValue.ToString());
            List<string> msteValue = new List<string>();
            if (uiValue2 != null)
            {
                foreach (KeyValuePair<int, object> u2 in uiValue2)
                {
                    // The values are kept in the order the dictionary enumerates them; the keys
                    // are dropped, and a null value throws.
                    msteValue.Add(u2.Value.ToString());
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
            DeviceSettingsValues u1 = new DeviceSettingsValues();
            // With the default property id 0, the result is always empty.
            if (propertyId != 0)
            {
                if (msteValue is ArrayList)
                {
                    if (msteValue is ArrayList value1 && value1.Count > 0)
                    {
                        for (int i = 0; i < value1.Count; i++)
                        {
                            // Keys are made as propertyId*100 + position from 1, so id 512 gives
                            // 51201, 51202 and so on.
                            u1.Add(GetPropertyKey(propertyId, i + 1), value1[i]);
                        }
                    }
                }
                else if (msteValue is string)
                {
                    string value = msteValue as string;
                    // A single string is stored under position 1, matching the first list entry.
                    u1.Add(GetPropertyKey(propertyId, 1), value);
                }
            }
            return u1;
        }

        private int GetPropertyKey(int a, int c = 0)
        {
            if (c != 0)
            {
                return a * 100 + c;
            }
            return a;
        }
    }
}
