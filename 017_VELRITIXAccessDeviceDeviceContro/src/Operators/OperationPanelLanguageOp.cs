using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using OBROVIK.Utility.Common.Log;
using VELRITIX.AccessDevice.DeviceController.OperatorFieldEnums;
using System;
using System.Collections;
using Microsoft.Extensions.Logging;
using Op = VELRITIX.AccessDevice.DeviceController.Operators.OperatorImpl;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// Operator of operation panel language
    /// </summary>
    public class OperationPanelLanguageOp : OperatorImpl
    {
        #region Constants
        private static readonly ILogger<OperationPanelLanguageOp> logger = OBROVIK.Utility.Common.Log.Logger.Create<OperationPanelLanguageOp>();
        private const int INDEX_CONSOLELOCALIZATION = 0;
        private const int INDEX_LOCALIZATIONLANGUAGE = 1;
        private const int INDEX_LOCALIZATIONCOUNTRYCODE = 2;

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
        public OperationPanelLanguageOp() 
        {
            propID = (int)PropertyID.PROP_PANELLANGUAGE;

            keyArray = new string[3];
            keyArray[INDEX_CONSOLELOCALIZATION] = "prtConsoleLocalization";
            keyArray[INDEX_LOCALIZATIONLANGUAGE] = "prtLocalizationLanguage";
            keyArray[INDEX_LOCALIZATIONCOUNTRYCODE] = "prtLocalizationCountryCode";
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
                logger.LogError("GetProperty: Not Valid");
                return null;
            }
            cxDataArray = new ContextData[keyArray.Length];

            RequestResult ret = null;
            // Read Design Priority 
            ret = sendMessage(INDEX_CONSOLELOCALIZATION, (Hashtable)idparam, target, null);
            if (ret != null)
            {
                logger.LogError("GetProperty: Invalid RequestResult(INDEX_CONSOLELOCALIZATION). ErrorString: {0}", ret.ErrorString);
                return ret;
            }
            if (cxDataArray[INDEX_CONSOLELOCALIZATION] == null)
            {
                logger.LogError("GetProperty: cxDataArray[INDEX_CONSOLELOCALIZATION] is null");
            }

            // getIntAt is still called after the null was only logged. The index read here selects
            // which entry of the localization table is the current one.
            prtLocalizationIndex = cxDataArray[INDEX_CONSOLELOCALIZATION].getIntAt(0);

            //SendMessage
            ret = sendMessage(INDEX_LOCALIZATIONLANGUAGE, (Hashtable)idparam, target, new int[]{hrDeviceIndex,prtLocalizationIndex});
            if (ret != null)
            {
                logger.LogError("GetProperty: Invalid RequestResult(INDEX_LOCALIZATIONLANGUAGE). ErrorString: {0}", ret.ErrorString);
                return ret;
            }
            if (cxDataArray[INDEX_LOCALIZATIONLANGUAGE] == null)
            {
                logger.LogError("GetProperty: cxDataArray[INDEX_LOCALIZATIONLANGUAGE] is null");
            }

            string langKey = cxDataArray[INDEX_LOCALIZATIONLANGUAGE].getStringAt(0);

            // SendMessageTRY
            if (logicType == 2)
            {
                ret = sendMessage(INDEX_LOCALIZATIONCOUNTRYCODE, (Hashtable)idparam, target, new int[]{hrDeviceIndex,prtLocalizationIndex});
                if (ret != null)
                {
                    logger.LogError("GetProperty: Invalid RequestResult(INDEX_LOCALIZATIONCOUNTRYCODE). ErrorString: {0}", ret.ErrorString);
                    return ret;
                }

                if (cxDataArray[INDEX_LOCALIZATIONCOUNTRYCODE] == null)
                {
                    logger.LogError("GetProperty: cxDataArray[INDEX_LOCALIZATIONCOUNTRYCODE] is null");
                }

                //Reading and concatenating a country code from a table for combining Language code and country code together
                if (langKey.Equals("zh") || langKey.Equals("pt"))
                {
                    langKey = langKey + "-" + cxDataArray[INDEX_LOCALIZATIONCOUNTRYCODE].getStringAt(0);
                }
            }

            return toRequestResult(langKey);
        }

        #endregion

        #region Method setProperty

        /// <summary>
        /// Change setting
        /// </summary>
        /// <param name="idparam">parameter in set</param>
        /// <param name="value">Value of change</param>
        /// <returns>Processing results</returns>
        public override RequestResult SetProperty(object idparam, object value)
        {
            if (!IsValid())
            {
                return null;
            }
            cxDataArray = new ContextData[keyArray.Length];

            RequestResult ret;

            if (!isWritable)
            {
                ret = new ErrorResult(Operator_Fields.OP_READ_ONLY);
                return ret;
            }

            //    Parameter of the type check
            if (!(value is string))
            {
                ret = new ErrorResult(Operator_Fields.OP_INVALID_PARAMETER);
                return ret;
            }

            string langName = (string)value;
            // An empty name is rejected before the table lookup.
            if (string.Empty.Equals(langName))
            {
                ret = new ErrorResult(Operator_Fields.OP_INVALID_PARAMETER);
                return ret;
            }

            string langKey = GetLangKey(langName);
            // GetLangKey returns null rather than empty when nothing matches. A null passes this
            // check and is then caught by the index lookup, which returns -1.
            if (string.Empty.Equals(langKey))
            {
                ret = new ErrorResult(Operator_Fields.OP_INVALID_PARAMETER);
                return ret;
            }

            // The full language list is read with no index, so its position can be matched to its
            // sub-index.
            ret = sendMessage(INDEX_LOCALIZATIONLANGUAGE, (Hashtable)idparam, target, null); // read language value to find the index for set
            if (ret != null)
            {
                return ret;
            }

            if (logicType == 2)
            {
                ret = sendMessage(INDEX_LOCALIZATIONCOUNTRYCODE, (Hashtable)idparam, target, null);
                if (ret != null)
                {
                    return ret;
                }
            }

            int setValue = GetLanguageIndex(langKey);
            if (setValue == -1)
            {
                ret = new ErrorResult(Operator_Fields.OP_INVALID_PARAMETER);
                return ret;
            }

            ret = sendMessage(INDEX_CONSOLELOCALIZATION, (Hashtable)idparam, target, null, setValue);
            if (ret != null)
            {
                return ret;
            }

            return toRequestResult(langKey);
        }

        #endregion

        #region private method

        /// <summary>
        /// Language key to display character convert
        /// </summary>
        /// <param name="langKey">Language key</param>
        /// <returns>Language display strings</returns>
        private RequestResult toRequestResult(string langKey)
        {
            RequestResult result;

            string retValue = GetLanguageName(langKey);
            if(retValue != null)
            {
                result = new RequestResult(retValue);
            }
            else
            {
                result = new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
            }
            return result;
        }

        /// <summary>
        /// Acquisition of Languate name strings linked to the language key
        /// </summary>
        /// <param name="langKey">Language key</param>
        /// <returns>Languate name strings</returns>
        private string GetLanguageName(string langKey)
        {
            return ModelHandler.getModelHandler().getTableData((int)PropertyID.PROP_SUPPORTEDLANGUAGE, langKey);
        }

        /// <summary>
        ///Acquisition of Languate name strings linked to the languate name index
        /// </summary>
        /// <param name="langKey">Language key</param>
        /// <returns>Index</returns>
        private int GetLanguageIndex(string langKey)
        {
            int intRet = 0;

            // The loop counts positions until it finds a match. When nothing matches, intRet ends
            // at the list length and getSubAt throws, which gives -1.
            foreach (object language in cxDataArray[INDEX_LOCALIZATIONLANGUAGE].StringList)
            {
                string tmp = language.ToString();
                if (logicType == 2)
                {
                    //Reading and concatenating a country code from a table for combining Language code and country code together
                    if (tmp.Equals("zh") || tmp.Equals("pt"))
                    {
                        // The country code must come from the same position as the language, so
                        // both tables must be read in the same order.
                        tmp = tmp + "-" + cxDataArray[INDEX_LOCALIZATIONCOUNTRYCODE].getStringAt(intRet);
                    }
                }
                if (tmp.Equals(langKey))
                {
                    break;
                }
                intRet++;
            }

            try
            {
                // The set value is the row's table sub-index, not the loop position.
                return Convert.ToInt32(this.cxDataArray[INDEX_LOCALIZATIONLANGUAGE].getSubAt(intRet));
            }
            catch (ArgumentOutOfRangeException)
            {
                // Invalid parameter
                return -1;
            }
        }

        /// <summary>
        /// Acquisition of Language name strings linked to the Languate name
        /// </summary>
        /// <param name="langName">Language name strings</param>
        /// <returns>Language key</returns>
        private string GetLangKey(string langName)
        {
            string hashValue = null;
            Hashtable hashTable = ModelHandler.getModelHandler().getTable((int)PropertyID.PROP_SUPPORTEDLANGUAGE);
            IDictionaryEnumerator IDEL = hashTable.GetEnumerator();
            while (IDEL.MoveNext())
            {
                // This is a reverse lookup by display name. If two keys share a name, whichever
                // the enumerator reaches first wins, and the order of a Hashtable is unspecified.
                if (IDEL.Value.Equals(langName))
                {
                    hashValue = IDEL.Key.ToString();
                    break;
                }
            }
            return hashValue;
        }

        /// <summary>
        /// Full access to transmit message
        /// </summary>
        /// <param name="index">independence number.</param>
        /// <param name="idparam">ID parameter</param>
        /// <param name="dt">Transmission destination</param>        
        /// <returns>Error information</returns>
        private ErrorResult sendMessage(int index, Hashtable idparam, Target dt, int[] indexes)
        {
            return sendMessage(index, idparam, dt, indexes, null);
        }

        /// <summary>
        /// Process all for the precondition of the send message
        /// </summary>
        /// <param name="index">Array index</param>
        /// <param name="idparam">ID parameter</param>
        /// <param name="dt">Transmission destination</param>
        /// <param name="indexes">Add index</param>
        /// <param name="valueToSet">Value to set</param>
        /// <returns>Error information</returns>
        private ErrorResult sendMessage(int index, Hashtable idparam, Target dt, int[] indexes, object valueToSet)
        {
            // Prepare AdaptorMessage
            AdaptorMessage adMsg = AdaptorMessage.create(adaptor);
            adMsg.Key = keyArray[index];
            adMsg.setParameter(idparam);

            if (valueToSet == null)
            {
                adMsg.setType(AdaptorMessage.SNMP_GET);
                if (indexes != null && indexes.Length != 0)
                {
                    foreach (int i in indexes)
                    {
                        adMsg.addIndex(i);
                    }
                }
            }
            else
            {
                adMsg.setType(AdaptorMessage.SNMP_SET);
                // A set only adds the hrDevice index, and the indexes argument is ignored.
                adMsg.addIndex(hrDeviceIndex);
                adMsg.Value = valueToSet;
            }

            // Send Message to EM
            cxDataArray[index] = context.sendMessage(adaptor, dt, adMsg);
            // Check Device Access Result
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
