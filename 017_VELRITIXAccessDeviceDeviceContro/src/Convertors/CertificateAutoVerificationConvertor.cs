/*
 * Converts a SERVER_CERTIFICATION_TYPE level to and from a list of UI check labels, where the
 * level number equals how many labels are shown. Vo2Ui reads the digit at the end of the level's
 * name and returns that many labels from the front of UiStrings. Ui2Vo ignores label text and maps
 * only the count of entries back to a level. The convertor keeps no state, and both directions log
 * exceptions instead of rethrowing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement;
using DeviceSettings = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Log;

namespace VELRITIX.AccessDevice.DeviceController.Convertors
{
    /// <summary>
    ///     Convertor for the exclusive certificate validation.
    /// </summary>
    internal class CertificateAutoVerificationConvertor : IPropertyConvertor
    {
        /// <summary>
        /// The single entry returned for a null value.
        /// </summary>
        private const string
            NONE = "None";

        private static readonly ILogger<CertificateAutoVerificationConvertor> _logger =
            Logger.Create<CertificateAutoVerificationConvertor>();

        /// <summary>
        /// Order matters: level N shows the first N entries, so reordering changes what every level
        /// displays.
        /// </summary>
        public string[] UiStrings =
        {
            "Validity period",
            "Server identity",
            "Chain",
            "Revocation"
        };

        /// <summary>
        /// Nothing is stored, since neither conversion depends on the property.
        /// </summary>
        public void Initialize(List<XmlNode> node, KmwsDeviceController.KmwsProperty p)
        {
        }

        public object Vo2Ui(object value)
        {
            var uiResult = new ArrayList();
            // A null value shows ["None"] rather than an empty list.
            if (value == null)
            {
                uiResult.Add(NONE);
                return uiResult;
            }

            try
            {
                _logger.LogDebug(
                    "CertificateAutoVerificationConvertor Vo2UI.Initialize()");
                if (value != null)
                {
                    var tlsType = value.ToString();
                    // Only the last character is parsed. For example, LEVEL_2 gives 2, which shows
                    // "Validity period" and "Server identity", and LEVEL_0 gives an empty list.
                    var result = int.Parse(tlsType.Substring(tlsType.Length - 1));
                    // A digit above 4 overruns UiStrings. The exception is logged, and the labels
                    // added so far are returned.
                    for (var i = 0; i < result; i++)
                    {
                        uiResult.Add(UiStrings[i]);
                    }

                    return uiResult;
                }
            }
            catch (Exception e)
            {
                _logger.LogError(
                    "CertificateAutoVerificationConvertor Vo2UI.Initialize(): Exception caught while converting CertificateAutoVerificationConvertor:",
                    e);
            }

            return uiResult;
        }

        public object Ui2Vo(object value)
        {
            // LEVEL_0 is the fallback for null, for a count with no case, and for any exception.
            var setting = DeviceSettings.SERVER_CERTIFICATION_TYPE.LEVEL_0;
            if (value == null)
            {
                setting = DeviceSettings.SERVER_CERTIFICATION_TYPE.LEVEL_0;
                return setting;
            }

            try
            {
                if (value != null)
                {
                    // The value must be a List<string>. Any other type throws here, is logged, and
                    // the result is LEVEL_0.
                    var voStrings = (List<string>)value;
                    _logger.LogDebug(
                        "CertificateAutoVerificationConvertor UI2Vo.Initialize()");
                    // Only the count decides the level. Zero, or more than four entries, keeps
                    // LEVEL_0.
                    switch (voStrings.Count)
                    {
                        case 1:
                            setting = DeviceSettings.SERVER_CERTIFICATION_TYPE.LEVEL_1;
                            break;
                        case 2:
                            setting = DeviceSettings.SERVER_CERTIFICATION_TYPE.LEVEL_2;
                            break;
                        case 3:
                            setting = DeviceSettings.SERVER_CERTIFICATION_TYPE.LEVEL_3;
                            break;
                        case 4:
                            setting = DeviceSettings.SERVER_CERTIFICATION_TYPE.LEVEL_4;
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                _logger.LogError(
                    "CertificateAutoVerificationConvertor UI2VO.Initialize(): Exception caught while converting CertificateAutoVerificationConvertor:",
                    e);
            }

            return setting;
        }
    }
}
