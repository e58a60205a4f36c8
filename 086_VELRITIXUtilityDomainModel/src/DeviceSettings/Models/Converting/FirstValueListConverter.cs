using System.Collections;

namespace VELRITIX.Utility.DomainModel.DeviceSettings.Models.Converting
{
    /// <summary>
    /// 배열의 첫번째 값만 반환하는 컨버터
    /// </summary>
    public class FirstValueListConverter : VELRITIX.Utility.DomainModel.DeviceSettings.Models.Converters.ConverterInfo
    {
        /// <summary>
        /// DeviceSettings.Models 값을 클라이언트 모델 값으로 변환
        /// </summary>
        /// <param name="msteValue">DeviceSettings.Models 값</param>
        /// <param name="spType">Syncpilot Type</param>
        /// <returns>클라이언트 모델 값</returns>
        public override object MsteToUi(object msteValue, byte spType)
        {
            if (msteValue is ArrayList r)
            {
                // Takes index 1, the second element, to skip the empty padding written by
                // ArrayMapConverter; a list with fewer than two entries throws.
                return r[1];
            }

            return msteValue?.ToString();
        }
    }
}
