/*
 * Converts between an array of detection position enum values and a list of six fixed text labels,
 * in both directions. The six private label constants are the shared vocabulary: Vo2Ui maps each
 * enum value to its label and Ui2Vo maps each label back. Both methods stay in step as long as
 * these constants are the only place the text lives. Initialize reads nothing, and neither
 * conversion keeps state.
 */
using System.Collections;
using System.Xml;
using VELRITIX.AccessDevice.DeviceController.Convertors;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement;
using static VELRITIX.AccessDevice.DeviceController.KmwsDeviceController;
using deviceSettings = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;
using OBROVIK.Utility.Common.Log;
using Microsoft.Extensions.Logging;

namespace VELRITIX.AccessDevice.DeviceController.Convertors
{
    internal class ConfidentialDocPositionConvertor : IPropertyConvertor
    {
        private static readonly ILogger<ConfidentialDocPositionConvertor> Logger = OBROVIK.Utility.Common.Log.Logger.Create<ConfidentialDocPositionConvertor>();
        private const string TOPRIGHT = "Top right";
        private const string TOPCENTER = "Top middle";
        private const string TOPLEFT = "Top left";
        private const string BOTTOMRIGHT = "Bottom right";
        private const string BOTTOMCENTER = "Bottom middle";
        private const string BOTTOMLEFT = "Bottom left";
        public void Initialize(List<XmlNode> conversionTable, KmwsProperty property)
        {
        }

        /// <summary>
        /// A null value gives an empty list; otherwise the value must be a
        /// DETECT_CHARACTER_POSITON_TYPE array or the cast throws. Output order follows the array
        /// order, duplicates are repeated, and any enum value outside the six cases is dropped
        /// silently. Example: [BOTTOM_CENTER, TOP_LEFT] yields ["Bottom middle", "Top left"].
        /// </summary>
        public object Vo2Ui(object value)
        {
            ArrayList valueList = new ArrayList();

            if (value != null)
            {
                foreach (deviceSettings.DETECT_CHARACTER_POSITON_TYPE positon_type in (deviceSettings.DETECT_CHARACTER_POSITON_TYPE[])value)
                {
                    switch (positon_type)
                    {
                        case deviceSettings.DETECT_CHARACTER_POSITON_TYPE.TOP_RIGHT:
                            valueList.Add(TOPRIGHT);
                            break;
                        case deviceSettings.DETECT_CHARACTER_POSITON_TYPE.TOP_CENTER:
                            valueList.Add(TOPCENTER);
                            break;
                        case deviceSettings.DETECT_CHARACTER_POSITON_TYPE.TOP_LEFT:
                            valueList.Add(TOPLEFT);
                            break;
                        case deviceSettings.DETECT_CHARACTER_POSITON_TYPE.BOTTOM_RIGHT:
                            valueList.Add(BOTTOMRIGHT);
                            break;
                        case deviceSettings.DETECT_CHARACTER_POSITON_TYPE.BOTTOM_CENTER:
                            valueList.Add(BOTTOMCENTER);
                            break;
                        case deviceSettings.DETECT_CHARACTER_POSITON_TYPE.BOTOM_LEFT:
                            valueList.Add(BOTTOMLEFT);
                            break;
                    }
                }
            }
            return valueList;
        }
        /// <summary>
        /// Unlike Vo2Ui, a null or non-enumerable input yields null rather than an empty result. An
        /// enumerable yields an array, possibly empty, in the input's order.
        /// </summary>
        public object Ui2Vo(object value)
        {
            List<deviceSettings.DETECT_CHARACTER_POSITON_TYPE> vPositionType = new List<deviceSettings.DETECT_CHARACTER_POSITON_TYPE>();
            if (value == null)
            {
                return null;
            }

            IEnumerable localitemvalues = value as IEnumerable;
            if (localitemvalues == null)
            {
                return null;
            }

            // The foreach casts each element to string, so a non-string element throws. Matching
            // is exact and case-sensitive, unknown labels are skipped, and repeated labels are
            // added again. For example, ["Top left", "Top left", "Left"] yields two TOP_LEFT
            // entries.
            foreach (string localitemvalue in localitemvalues)
            {
                switch (localitemvalue)
                {
                    case TOPRIGHT:
                        vPositionType.Add(deviceSettings.DETECT_CHARACTER_POSITON_TYPE.TOP_RIGHT);
                        break;
                    case TOPCENTER:
                        vPositionType.Add(deviceSettings.DETECT_CHARACTER_POSITON_TYPE.TOP_CENTER);
                        break;
                    case TOPLEFT:
                        vPositionType.Add(deviceSettings.DETECT_CHARACTER_POSITON_TYPE.TOP_LEFT);
                        break;
                    case BOTTOMRIGHT:
                        vPositionType.Add(deviceSettings.DETECT_CHARACTER_POSITON_TYPE.BOTTOM_RIGHT);
                        break;
                    case BOTTOMCENTER:
                        vPositionType.Add(deviceSettings.DETECT_CHARACTER_POSITON_TYPE.BOTTOM_CENTER);
                        break;
                    case BOTTOMLEFT:
                        vPositionType.Add(deviceSettings.DETECT_CHARACTER_POSITON_TYPE.BOTOM_LEFT);
                        break;
                }
            }
            // ToArray produces the same array type that Vo2Ui casts to, so the output of one
            // direction can be fed to the other.
            return vPositionType.ToArray();
        }
    }
}
