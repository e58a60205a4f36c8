/*
 * Converts group-mode settings between a client map whose values are JSON array strings and a
 * stored ArrayList of ArrayLists. UiToMste parses the map, drops its keys and turns each value
 * into one inner list. MsteToUi turns each inner list into a list of strings, keyed by the
 * property id times 100 plus the group's 1-based position.
 */
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Converters;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Linq;

namespace VELRITIX.Utility.DomainModel.DeviceSettings.Models.Converting
{
    /// <summary>
    /// 그룹모드 컨버터
    /// </summary>
    public class GroupModeConverter : ConverterInfo
    {
        private int propertyId;

        /// <summary>
        /// 생성자
        /// </summary>
        public GroupModeConverter(XElement converterXml, MsteValueType mste = MsteValueType.Api, int? propertyId = 0)
        {
            // Mste is set to Api, and a null propertyId becomes 0.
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
            if (uiValue == null)
            {
                return null;
            }

            // Non-string input is serialized to JSON first, so strings and objects both arrive as
            // text; each map value must itself be JSON array text. Example: {"a":"[1,2]"} yields
            // one inner list holding 1 and 2.
            Dictionary<string, string> groupsByKey = Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<string, string>>((uiValue.GetType().Name != "String") ? Newtonsoft.Json.JsonConvert.SerializeObject(uiValue) : ((string)uiValue));

            ArrayList groups = new ArrayList();
            foreach (KeyValuePair<string, string> item in groupsByKey)
            {
                ArrayList group = Newtonsoft.Json.JsonConvert.DeserializeObject<ArrayList>(item.Value);
                groups.Add(group);
            }

            return groups;
        }

        /// <summary>
        /// DeviceSettings.Models 값을 클라이언트 모델 값으로 변환
        /// </summary>
        /// <param name="msteValue">DeviceSettings.Models 값</param>
        /// <param name="spType">Syncpilot Type</param>
        /// <returns>클라이언트 모델 값</returns>
        public override object MsteToUi(object msteValue, byte spType)
        {
            DeviceSettingsValues deviceSettingsValues = new DeviceSettingsValues();
            // Stored data that is not an ArrayList gives an empty map. An item that is not an
            // ArrayList gives an empty string list in its slot, so positions still count every
            // group.
            ArrayList groups = msteValue as ArrayList;
            for (int i = 0; groups != null && i < groups.Count; i++)
            {
                ArrayList group = groups[i] as ArrayList;
                List<string> groupValues = new List<string>();
                for (int j = 0; group != null && j < group.Count; j++)
                {
                    groupValues.Add(group[j].ToString());
                }

                // Example: property id 12 and groups [[a,b],[c]] give key 1201 holding "a" and
                // "b", and key 1202 holding "c".
                deviceSettingsValues.Add(GetPropertyKey(propertyId, i + 1), groupValues);
            }

            return deviceSettingsValues;
        }

        /// <summary>
        /// Position 0 returns the id unchanged; any other position p gives id*100 + p.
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
