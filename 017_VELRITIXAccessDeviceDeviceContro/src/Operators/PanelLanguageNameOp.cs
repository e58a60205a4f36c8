using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.OperatorFieldEnums;
using System;
using System.Collections;
using Op = VELRITIX.AccessDevice.DeviceController.Operators.OperatorImpl;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// Operator of operation panel language
    /// </summary>
    public class PanelLanguageNameOp : OperatorImpl
    {
        #region Constants
        private const int INDEX_CONSOLELOCALIZATION = 0;
        private const int INDEX_LOCALIZATIONLANGUAGE = 1;
        #endregion

        #region member variables

        /// <summary>
        /// Access key array to EM.
        /// </summary>
        private string[] keyArray;

        /// <summary>
        /// Device control access result array to EM.
        /// </summary>
        private ContextData[] cxDataArray;

        // Index of prtLocalization definitions.
        private int prtLocalizationIndex;

        // Hr Device Index definitions.
        private int hrDeviceIndex = 1;

        #endregion
        #region Constructor

        /// <summary>
        /// constructor
        /// </summary>			
        public PanelLanguageNameOp()
        {
            propID = (int)PropertyID.PROP_PANELLANGUAGE_NAME;

            keyArray = new string[2];
            keyArray[INDEX_CONSOLELOCALIZATION] = "prtConsoleLocalization";
            keyArray[INDEX_LOCALIZATIONLANGUAGE] = "prtLocalizationLanguage";
        }

        #endregion

        #region Method getAdaptorType

        /// <summary>
        /// Useable adaptor's acquisition kind
        /// </summary>
        /// <returns>Useable adaptor type</returns>
        public override string[] GetAdaptorType()
        {
            return new string[] { "Snmp" };
        }

        #endregion

        /// <summary>
        /// Get language
        /// </summary>
        private string Language
        {
            get
            {
                string lang = null;
                ModelHandler mh = ModelHandler.getModelHandler();
                lang = cxDataArray[INDEX_LOCALIZATIONLANGUAGE].getStringAt(0);
                // The result is null if the code is not in the table, and toRequestResult turns
                // that into an unexpected-response error.
                return mh.getTableData((int)PropertyID.PROP_SUPPORTEDLANGUAGE, lang);
            }
        }

        #region Method getProperty

        /// <summary>
        /// Acquisition of property value
        /// </summary>
        /// <param name="idparam">Designates ID parameter</param>
        /// <returns>Acquired value</returns>
        public override RequestResult GetProperty(object idparam)
        {
            if (!IsValid())
            {
                return null;
            }
            cxDataArray = new ContextData[keyArray.Length];
            prtLocalizationIndex = 0;

            RequestResult ret = null;
            // Read Design Priority 
            ret = sendMessage(INDEX_CONSOLELOCALIZATION, (Hashtable)idparam, target);
            if (ret != null)
            {
                return ret;
            }

            prtLocalizationIndex = cxDataArray[INDEX_CONSOLELOCALIZATION].getIntAt(0);

            //-- SendMessage
            ret = sendMessage(INDEX_LOCALIZATIONLANGUAGE, (Hashtable)idparam, target);
            if (ret != null)
            {
                return ret;
            }

            return toRequestResult();
        }


        /// <summary>
        /// Acquisition of Render Results from acquired values
        /// </summary>
        /// <returns>Render Results</returns>
        private RequestResult toRequestResult()
        {
            RequestResult result;

            ArrayList alist = cxDataArray[INDEX_LOCALIZATIONLANGUAGE].SubList;
            string lang = this.Language;
            if (lang != null)
            {
                result = new RequestResult(lang);
                result.Index = alist;
            }
            else
            {
                result = new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
            }
            return result;
        }

        /// <summary>
        /// Transmits message to EM.
        /// </summary>
        /// <param name="index">independence number</param>
        /// <param name="idparam">ID parameter</param>
        /// <param name="dt">Transmission destination</param>
        /// <returns>Error Information</returns>
        private ErrorResult sendMessage(int index, Hashtable idparam, Target dt)
        {
            //-- AdaptorMessage --
            AdaptorMessage adMsg = AdaptorMessage.create(adaptor);

            adMsg.Key = keyArray[index];

            adMsg.setType(AdaptorMessage.SNMP_GET);
            // On the first request this is 0, so the
            // console entry is read without an index. After that, the language read is addressed
            // by hrDeviceIndex and the localization index.
            if (prtLocalizationIndex != 0)
            {
                adMsg.addIndex(hrDeviceIndex);
                adMsg.addIndex(prtLocalizationIndex);
            }


            //-- Setting of the acquirement Parameter   -
            adMsg.setParameter(idparam);

            //-- Send Message --
            cxDataArray[index] = context.sendMessage(adaptor, dt, adMsg);
            //-- Acquire Error information - 
            ErrorObject err = context.getError();
            if (err.Error)
            {
                return new ErrorResult(err);
            }
            return null;
        }

        #endregion
    }
}
