using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Converters;
using System.Collections;
using System.Collections.Generic;

namespace VELRITIX.Utility.DomainModel.DeviceSettings.Models.Converting
{
    /// <summary>
    /// 배열 맵 타입 값 컨버터
    /// </summary>
    public class ArrayMapConverter : MapConverter
    {
        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="values">변환 값 목록</param>
        /// <param name="mste">값 형식</param>
        public ArrayMapConverter(IReadOnlyList<MapValue> values, MsteValueType mste = MsteValueType.Ui)
            : base(values, mste)
        {
        }

        /// <summary>
        /// 클라이언트 모델 값을 DeviceSettings.Models 값으로 변환
        /// </summary>
        /// <param name="uiValue">클라이언트 모델 값</param>
        /// <returns>DeviceSettings.Models 값</returns>
        public override object UiToMste(object uiValue)
        {
            ArrayList entries = new ArrayList();
            // For these three properties the value comes after an empty leading entry, so the
            // result is ["", value].
            if (PropMapEntry.Id == 30403 || PropMapEntry.Id == 30405 || PropMapEntry.Id == 30407)
            {
                entries.Add("");
            }

            entries.Add(uiValue?.ToString());
            return entries;
        }

        /// <summary>
        /// DeviceSettings.Models 값을 클라이언트 모델 값으로 변환
        /// </summary>
        /// <param name="msteValue">DeviceSettings.Models 값</param>
        /// <param name="spType">Syncpilot Type</param>
        /// <returns>클라이언트 모델 값</returns>
        public override object MsteToUi(object msteValue, byte spType)
        {
            // Returns the first non-empty string and skips the leading "" padding; the items must
            // be strings, and a null or all-empty list returns null.
            foreach (object item in msteValue as IEnumerable ?? new object[0])
            {
                string entry = (string)item;
                if (entry != "")
                {
                    return entry;
                }
            }

            return null;
        }
    }
}
