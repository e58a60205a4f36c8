/*
 * Translates the device's list of allowed TLS protocol versions to and from the UI. Vo2Ui turns
 * the enum array into an ArrayList of labels such as "TLS1.0". Ui2Vo accepts either a TSLVesrion
 * object with per-version "On" switches or a List<string> of the same labels, and builds the enum
 * array. Both public methods wrap private conversion helpers and turn any exception into a logged
 * null.
 */
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Log;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using static VELRITIX.AccessDevice.DeviceController.KmwsDeviceController;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;
using VELRITIX.AccessDevice.DeviceController.Types;

namespace VELRITIX.AccessDevice.DeviceController.Convertors
{
    internal class TLSVersionConvertor : IPropertyConvertor
    {
        private static readonly ILogger<TLSVersionConvertor> SLogger = Logger.Create<TLSVersionConvertor>();

        public void Initialize(List<System.Xml.XmlNode> nodeList, KmwsDeviceController.KmwsProperty property)
        { }

        /// <summary>
        /// Enum values outside the four handled cases add nothing, and the labels keep the input
        /// order.
        /// </summary>
        private ArrayList Vo2UiConversion(SECURE_PROTOCOLS_TLS_VERSION_TYPE[] vo)
        {
            ArrayList arrayList = new ArrayList();
            foreach (SECURE_PROTOCOLS_TLS_VERSION_TYPE local in vo)
            {
                switch (local)
                {
                    // SSL3_0_TLS1_0 is shown as "TLS1.0", and Ui2VoConversion maps "TLS1.0" back
                    // to it, so the label round-trips.
                    case SECURE_PROTOCOLS_TLS_VERSION_TYPE.SSL3_0_TLS1_0:
                        arrayList.Add("TLS1.0");
                        continue;

                    case SECURE_PROTOCOLS_TLS_VERSION_TYPE.TLS1_1:
                        arrayList.Add("TLS1.1");
                        continue;

                    case SECURE_PROTOCOLS_TLS_VERSION_TYPE.TLS1_2:
                        arrayList.Add("TLS1.2");
                        continue;

                    case SECURE_PROTOCOLS_TLS_VERSION_TYPE.TLS1_3:
                        arrayList.Add("TLS1.3");
                        continue;
                }
            }
            return arrayList;
        }

        private SECURE_PROTOCOLS_TLS_VERSION_TYPE[] Ui2VoConversion(object value)
        {
            List<SECURE_PROTOCOLS_TLS_VERSION_TYPE> versionList = new List<SECURE_PROTOCOLS_TLS_VERSION_TYPE>();

            // For the switch object, output follows the fixed order checked below, whatever the
            // order the fields were set in. Only the exact, case-sensitive text "On" enables a
            // version. Example: Tls2 = "On" and Tls3 = "On", others "Off", give [TLS1_2, TLS1_3].
            if (value is TSLVesrion)
            {
                TSLVesrion tslVersion = (TSLVesrion)value;
                // Ssl3 enables SSL3_0_TLS1_0, Tls1 enables TLS1_1, Tls2 enables TLS1_2 and Tls3
                // enables TLS1_3.
                if (tslVersion.Ssl3 != null && tslVersion.Ssl3.Equals("On"))
                {
                    versionList.Add(SECURE_PROTOCOLS_TLS_VERSION_TYPE.SSL3_0_TLS1_0);
                }
                if (tslVersion.Tls1 != null && tslVersion.Tls1.Equals("On"))
                {
                    versionList.Add(SECURE_PROTOCOLS_TLS_VERSION_TYPE.TLS1_1);
                }
                if (tslVersion.Tls2 != null && tslVersion.Tls2.Equals("On"))
                {
                    versionList.Add(SECURE_PROTOCOLS_TLS_VERSION_TYPE.TLS1_2);
                }
                if (tslVersion.Tls3 != null && tslVersion.Tls3.Equals("On"))
                {
                    versionList.Add(SECURE_PROTOCOLS_TLS_VERSION_TYPE.TLS1_3);
                }
            }
            else
            {
                // Any other non-null type fails this cast, and Ui2Vo logs it and returns null.
                // Unknown labels are skipped and repeated ones are added again, e.g. ["TLS1.2",
                // "TLS1.2"] gives two TLS1_2 entries.
                foreach (string item in (List<string>)value)
                {
                    switch (item)
                    {
                        case "TLS1.0":
                            versionList.Add(SECURE_PROTOCOLS_TLS_VERSION_TYPE.SSL3_0_TLS1_0);
                            break;

                        case "TLS1.1":
                            versionList.Add(SECURE_PROTOCOLS_TLS_VERSION_TYPE.TLS1_1);
                            break;

                        case "TLS1.2":
                            versionList.Add(SECURE_PROTOCOLS_TLS_VERSION_TYPE.TLS1_2);
                            break;

                        case "TLS1.3":
                            versionList.Add(SECURE_PROTOCOLS_TLS_VERSION_TYPE.TLS1_3);
                            break;
                    }

                }
            }

            return versionList.ToArray();
        }

        public object Vo2Ui(object vo)
        {
            if (vo == null)
            {
                return null;
            }
            // A vo that is not a SECURE_PROTOCOLS_TLS_VERSION_TYPE array becomes null through as,
            // so the helper's foreach throws and null is returned rather than an empty list.
            ArrayList arrayList = new ArrayList();
            try
            {
                arrayList = this.Vo2UiConversion((vo as SECURE_PROTOCOLS_TLS_VERSION_TYPE[]));
            }
            catch (Exception ex)
            {
                SLogger.LogError("Vo2Ui(): Exception caught:", ex);
                return null;
            }
            return arrayList;
        }

        public object Ui2Vo(object ui)
        {
            if (ui == null)
            {
                return null;
            }
            try
            {
                return this.Ui2VoConversion(ui);
            }
            catch (Exception ex)
            {
                SLogger.LogError("Ui2Vo(): Exception caught:", ex);
                return null;
            }
        }
    }
}
