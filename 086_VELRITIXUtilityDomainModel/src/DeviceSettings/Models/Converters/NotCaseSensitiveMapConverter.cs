using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Converting;
using System.Collections.Generic;
using System.Linq;

namespace VELRITIX.Utility.DomainModel.DeviceSettings.Models.Converters
{
    /// <summary>
    /// 대소문자를 구분하지 않는 맵 컨버터
    /// </summary>
    public class NotCaseSensitiveMapConverter : MapConverter
    {
        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="values">변환 값 목록</param>
        /// <param name="mste">값 형식</param>
        public NotCaseSensitiveMapConverter(IReadOnlyList<MapValue> values, MsteValueType mste = MsteValueType.Ui)
            : base(values, mste)
        {
        }

        /// <summary>
        /// DeviceSettings.Models 값을 클라이언트 모델 값으로 변환
        /// </summary>
        /// <param name="msteValue">DeviceSettings.Models 값</param>
        /// <param name="spType">Syncpilot Type</param>
        /// <returns>클라이언트 모델 값</returns>
        public override object MsteToUi(object msteValue, byte spType)
        {
            if (msteValue == null)
            {
                return null;
            }

            if (bool.TryParse(msteValue.ToString(), out var result))
            {
                if (!result)
                {
                    return "Off";
                }

                return "On";
            }

            // The device value is upper-cased with the invariant culture, but the table columns
            // are not, so the entries must already be stored in upper case to match.
            string upperText = msteValue.ToString().ToUpperInvariant();
            // Api compares with ApiValue, Ui with UIValue, and every other mode with MsteValue.
            return Values.FirstOrDefault((MapValue e) => upperText == ((Mste == MsteValueType.Api) ? e.ApiValue : ((Mste == MsteValueType.Ui) ? e.UIValue : e.MsteValue)))?.GetUIValue(spType);
        }
    }
}
