using System.Collections;

namespace VELRITIX.Utility.DomainModel.DeviceSettings.Models.Converting
{
    /// <summary>
    /// 배열 타입 값 컨버터
    /// </summary>
    public class ArrayConverter : VELRITIX.Utility.DomainModel.DeviceSettings.Models.Converters.ConverterInfo
    {
        /// <summary>
        /// 클라이언트 모델 값을 DeviceSettings.Models 값으로 변환
        /// </summary>
        /// <param name="uiValue">클라이언트 모델 값</param>
        /// <returns>DeviceSettings.Models 값</returns>
        public override object UiToMste(object uiValue)
        {
            // The value is always wrapped in a one-item list, and a null input gives a list
            // holding null.
            return new ArrayList()
            {
                uiValue?.ToString()
            };
        }

        /// <summary>
        /// 생성자
        /// </summary>
        public ArrayConverter()
        {
        }
    }
}
