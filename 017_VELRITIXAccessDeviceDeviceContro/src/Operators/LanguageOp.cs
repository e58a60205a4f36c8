using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.OperatorFieldEnums;
using OBROVIK.Utility.Resources;
using System.Collections;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// This is Operator to acquire the terminal language support. 
    /// </summary>
    public class LanguageOp : OperatorImpl
    {

        #region Constants
        private const string PARAM_INDEX = "index";

        private const int INDEX_LOCALIZATIONLANGUAGE = 0;
        private const int INDEX_LOCALIZATIONCOUNTRYCODE = 1;

        #endregion
        #region definition

        // Hr Device Index definitions.
        private int hrDeviceIndex = 1;

        /// <summary>
        /// Access key array to EM.
        /// </summary>
        private string[] keyArray;

        /// <summary>
        /// Device control access result array to EM.
        /// </summary>
        private ContextData[] cxDataArray;

        /// <summary>
        /// Whether to possess index 
        /// </summary>
        private bool containsIndex = false;

        #endregion
        #region Constructor

        /// <summary>
        /// constructor
        /// </summary>
        public LanguageOp()
        {
            propID = (int)PropertyID.PROP_SUPPORTEDLANGUAGE;

            keyArray = new string[2];
            keyArray[INDEX_LOCALIZATIONLANGUAGE] = "prtLocalizationLanguage";
            keyArray[INDEX_LOCALIZATIONCOUNTRYCODE] = "prtLocalizationCountryCode";
        }

        #endregion


        /// <summary>
        /// Property
        /// </summary>
        public int HrDeviceIndex { protected get { return hrDeviceIndex; } set { hrDeviceIndex = value; } }


        /// <summary>
        /// Get language
        /// </summary>
        private ArrayList Language
        {
            get
            {
                string lang = null;
                string lang_name = null;
                ModelHandler mh = ModelHandler.getModelHandler();
                int retsize = cxDataArray[INDEX_LOCALIZATIONLANGUAGE].Count;
                ArrayList alist = ArrayList.Synchronized(new ArrayList(retsize));
                for (int i = 0; i < retsize; i++)
                {
                    lang = cxDataArray[INDEX_LOCALIZATIONLANGUAGE].getStringAt(i);
                    // For logicType 2, only "zh" and "pt" get a country code appended (for example
                    // "zh-CN"), because the language table keys those two by language and country.
                    // The country code at the same position i is used, so both lists must be read
                    // in the same order.
                    if (logicType == 2)
                    {
                        //Reading and concatenating a country code from a table for combining Language code and country code together
                        if (lang.Equals("zh") || lang.Equals("pt"))
                        {
                            lang = lang + "-" + cxDataArray[INDEX_LOCALIZATIONCOUNTRYCODE].getStringAt(i);
                        }
                    }
                    lang_name = mh.getTableData(propID, lang);
                    // When a code is missing from the table, a placeholder is added instead of the
                    // entry being skipped, so the list stays aligned with the index list.
                    if (lang_name == null)
                    {
                        lang_name = INVALID_VALUE;
                    }
                    alist.Add(lang_name);
                }
                return alist;
            }
        }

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
                return null;
            }
            // The results array is rebuilt on every call, so no data from an earlier request
            // survives.
            cxDataArray = new ContextData[keyArray.Length];

            RequestResult ret = null;

            // An "index" key in the parameters turns on the hrDevice index for this request
            // only; the flag is set again on every call.
            containsIndex = (null != idparam && ((Hashtable)idparam).ContainsKey(PARAM_INDEX));

            //-- SendMessage
            ret = sendMessage(INDEX_LOCALIZATIONLANGUAGE, (Hashtable)idparam, target);
            if (ret != null)
            {
                return ret;
            }

            //SendMessageTRY
            if (logicType == 2)
            {
                // The country codes are needed only for logicType 2, which is the only branch that
                // reads them.
                ret = sendMessage(INDEX_LOCALIZATIONCOUNTRYCODE, (Hashtable)idparam, target);
                if (ret != null)
                {
                    return ret;
                }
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
            ArrayList lang = this.Language;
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

            //-- Attach index to Device HR Index.
            if (true == containsIndex)
            {
                adMsg.addIndex(hrDeviceIndex);
            }
            //---- idparam ----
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
