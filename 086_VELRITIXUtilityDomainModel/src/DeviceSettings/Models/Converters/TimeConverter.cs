using System.Text.RegularExpressions;

namespace VELRITIX.Utility.DomainModel.DeviceSettings.Models.Converters
{
    /// <summary>
    /// 시간형 컨버터
    /// </summary>
    public class TimeConverter : ConverterInfo
    {
        /// <summary>
        /// The pattern is not anchored, so any text that contains a h:m:s part matches.
        /// </summary>
        private static readonly Regex TimeWithSecondsRegex = new Regex("\\d{1,2}:\\d{1,2}:\\d{1,2}", RegexOptions.Compiled);

        private static readonly Regex TimeRegex = new Regex("\\d{1,2}:\\d{1,2}", RegexOptions.Compiled);

        /// <summary>
        /// API 값을 클라이언트 모델 값으로 변환
        /// </summary>
        /// <param name="apiValue">API 값</param>
        /// <param name="spType">Syncpilot Type</param>
        /// <returns>클라이언트 모델 값</returns>
        public override string ApiToUi(string apiValue, byte spType)
        {
            // A value such as "8:30:15" loses its seconds and becomes "8:30"; other values pass
            // through unchanged.
            if (!string.IsNullOrWhiteSpace(apiValue) && TimeWithSecondsRegex.IsMatch(apiValue))
            {
                string[] timeParts = apiValue.Split(':');
                return $"{timeParts[0]}:{timeParts[1]}";
            }

            return apiValue;
        }

        /// <summary>
        /// 클라이언트 모델 값을 API 값으로 변환
        /// </summary>
        /// <param name="uiValue">클라이언트 모델 값</param>
        /// <returns>API 값</returns>
        public override string UiToApi(string uiValue)
        {
            // "8:30" becomes "8:30:00"; since the pattern is not anchored, "8:30:00" also matches
            // and would become "8:30:00:00".
            if (!string.IsNullOrWhiteSpace(uiValue) && TimeRegex.IsMatch(uiValue))
            {
                return uiValue + ":00";
            }

            return uiValue;
        }
    }
}
