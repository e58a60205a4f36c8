/*
 * Converts a SERVER_CERTIFICATION_TYPE level to and from a list of S/MIME certificate check
 * labels, where the level equals the number of labels shown. Vo2Ui takes the digit ending the
 * level's name and returns that many leading entries of UiStrings. Ui2Vo looks only at how many
 * strings the list holds. No state is kept, and failures are logged, not rethrown.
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
    ///     Convertor for the exclusive certificate validation for SMIME.
    /// </summary>
    internal class CertificateAutoVerificationConvertorForSMIME : IPropertyConvertor
    {
        /// <summary>
        /// Sole entry shown when there is no value at all.
        /// </summary>
        private const string
            NONE = "None";

        private static readonly ILogger<CertificateAutoVerificationConvertorForSMIME> _logger =
            Logger.Create<CertificateAutoVerificationConvertorForSMIME>();

        /// <summary>
        /// Positional: level N shows exactly the first N labels. The second slot here is
        /// "KeyUsage".
        /// </summary>
        public string[] UiStrings =
        {
            "Validity period",
            "KeyUsage",
            "Chain",
            "Revocation"
        };

        /// <summary>
        /// Intentionally empty. Neither direction reads the property.
        /// </summary>
        public void Initialize(List<XmlNode> node, KmwsDeviceController.KmwsProperty p)
        {
        }

        public object Vo2Ui(object value)
        {
            var uiResult = new ArrayList();
            // Null maps to ["None"], not to an empty list.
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
                    // The final character is parsed as the count. For example, LEVEL_3 gives 3,
                    // which shows "Validity period", "KeyUsage" and "Chain", and LEVEL_0 shows
                    // none.
                    var result = int.Parse(tlsType.Substring(tlsType.Length - 1));
                    // A count above 4 runs past UiStrings. The exception is logged, and the
                    // partial list built so far is returned.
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
            // Returned for null input, for an unmatched count, and after any caught exception.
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
                    // Requires a List<string>. Another type throws, is logged, and leaves LEVEL_0.
                    var voStrings = (List<string>)value;
                    _logger.LogDebug(
                        "CertificateAutoVerificationConvertor UI2Vo.Initialize()");
                    // The labels' text is ignored. One to four entries select LEVEL_1 to LEVEL_4,
                    // and any other count stays LEVEL_0.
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
