/*
 * Base class for the SNMP user operations. It turns symbolic MIB names into OIDs through the
 * dictionary passed to the constructor, then sends GET and SET requests to Target through the
 * adaptor from AdaptorFactory. Table cells are addressed by appending a dot and the row index to
 * the column OID. Target must be set to an SnmpTarget before any request, because every call casts
 * it. Most helpers throw UserControllerException when the adaptor reports MODEL_TIMEOUT, and
 * otherwise turn a nonzero error status into false, an empty string or a default number.
 */
using System;
using System.Collections.Generic;
using System.Text;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.UserController.ValueObjects;
using VELRITIX.AccessDevice.UserController.Exceptions;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Interfaces;
using OperationStatus = VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp.OperationStatus;

namespace VELRITIX.AccessDevice.UserController.SNMP.Operators
{
    internal class UserOperator
    {
        /// <summary>
        /// These values are keys into the name-to-OID map, not OIDs. Each one is matched exactly
        /// against a key of that map, so changing a value here means changing the map's keys as
        /// well.
        /// </summary>
        protected const string USER_LIST_VERSION = "kmUserListVersion";
        protected const string USER_LIST_TOTAL_COUNT = "kmUserListTotalCount";
        protected const string USER_LIST_COUNTER_MAX = "kmUserListCounterMax";
        protected const string USER_LIST_NEXT_USER_ID = "kmUserListIDcheckMin";
        protected const string USER_LIST_REMOVE_USER = "kmUserListPurge";
        protected const string USER_LIST_SECURITY_LOCK = "kmUserListSecurtyLock";
        protected const string USER_LIST_SECURITY_MODE = "kmUserListSecurityMode";
        protected const string USER_LIST_SECURITY_CHECK = "kmUserListMemberCheck";
        protected const string USER_LIST_INDEX_MAX = "kmUserListIDindexMax";
        protected const string USER_LIST_START_INDEX = "kmUserListStartIndexNum";
        protected const string USER_LIST_LOGIN_TO_INDEX_SET = "kmUserListLoginIDtoIndexSetLoginID";
        protected const string USER_LIST_LOGIN_TO_GET_INDEX = "kmUserListLoginIDtoIndexGetIndex";
        protected const string USER_LIST_CREATE_USER = "kmUserListCreateUser";
        protected const string USER_LIST_REMOVE_BY_LOGIN = "kmUserListPurgeByLoginID";
        protected const string USER_LIST_UPDATE_COUNT = "kmUserListUpdateCount";
        protected const string USER_ID_INDEX = "kmUserListIDindex";
        protected const string USER_ID_CHECK = "kmUserListIDcheck";
        protected const string USER_NAME = "kmUserListName";
        protected const string USER_LOGIN = "kmUserListLoginID";
        protected const string USER_PASSWORD = "kmUserListLoginPassword";
        protected const string USER_ACCOUNT_CODE = "kmUserListDepartmentCode";
        protected const string USER_AUTHORITY = "kmUsetListAuthority";
        protected const string USER_EMAIL = "kmUsetListEmail";

        //WC3
        protected const string USER_NAME_KANA = "kmUserListNameKana";
        protected const string USER_DOMAIN_NAME = "kmUsertListDomainName";
        protected const string USER_AUTHENTICATION_TYPE = "kmUsertListAuthenticationInformation";
        protected const string USER_GROUP_ID = "kmUsertListGroupId";
        protected const string USER_IS_LDAP_ENABLED = "kmUsertListLdapFullName";
        protected const string CLOUD_USER_NAME = "kmCloudUserName";

        protected const string USER_AUTH_ENABLE = "kmUserAuthenEnable";
        protected const string USER_AUTH_JOB_PERM = "kmUserAuthenJobPermission";
        protected const string USER_AUTH_DOMAIN_NAME = "kmUserAuthenSvrDomainName";
        protected const string USER_AUTH_HOST_NAME = "kmUserAuthenSvrHostName";

        //Account Track
        protected const string KEY_ACNT_CODE = "kmGroupAccountNumber";
        protected const string KEY_ACNT_NAME = "kmGroupAccountName";
        protected const string KEY_ACNT_NUMBER = "kmGroupEntryNumber";
        protected const string KEY_ACNT_SECURITY_LOCK = "kmGroupSecurityLock";


        protected Adaptor adaptor;
        protected Target target;
        /// <summary>
        /// The name-to-OID map, held by reference as given. Every key used below must be present,
        /// or the dictionary indexer throws KeyNotFoundException.
        /// </summary>
        protected Dictionary<string, string> mibDictionary;

        protected UserOperator(Dictionary<string, string> mibDictionary)
        {
            this.mibDictionary = mibDictionary;
        }

        /// <summary>
        /// The device every request goes to. Callers set it after construction, and it must be an
        /// SnmpTarget or the casts throw InvalidCastException. The timeout overload of
        /// SendSetMessage changes its Timeout for the length of one request.
        /// </summary>
        public Target Target
        {
            get { return target; }
            set { this.target = value; }
        }
        
        /// <summary>
        /// Reads the kmUserListIDcheckMin scalar as an integer. A nonzero error status or a missing
        /// value returns 0. Unlike most helpers here, it does not check for a timeout.
        /// </summary>
        protected int GetNextUserIndex()
        {
            int nextUserIndex = 0;
            string nextUserIndexKey = mibDictionary[USER_LIST_NEXT_USER_ID];

            SnmpData snmpData = UserOperator.GetSnmpAdaptor().SendGet((SnmpTarget)this.target, nextUserIndexKey);
            if (snmpData.ErrorStatus == 0)
            {
                SnmpValue theItem = snmpData.ToValue(0);
                if (theItem != null)
                {
                    nextUserIndex = (int)theItem.Num;
                }
            }
            return nextUserIndex;
        }

        /// <summary>
        /// Follows the same pattern for the total user count: it returns 0 on a nonzero error
        /// status or a missing value, and does not check for a timeout.
        /// </summary>
        protected int GetUserCount()
        {
            int userCount = 0;
            string userCountKey = mibDictionary[USER_LIST_TOTAL_COUNT];

            SnmpData snmpDataGet = UserOperator.GetSnmpAdaptor().SendGet((SnmpTarget)this.target, userCountKey);
            if (snmpDataGet.ErrorStatus == 0)
            {
                SnmpValue theItem = snmpDataGet.ToValue(0);
                if (theItem != null)
                {
                    userCount = (int)theItem.Num;
                }
            }
            return userCount;
        }

        /// <summary>
        /// A null or empty key throws ArgumentException. A key that is absent from the map throws
        /// KeyNotFoundException from the dictionary.
        /// </summary>
        private string GetOid(string key)
        {
            if ((key == null) || key.Equals(string.Empty))
            {
                throw new System.ArgumentException("key");
            }
            return this.mibDictionary[key];
        }

        /// <summary>
        /// Sets a scalar object to raw bytes with value type 4. Returns true only when the error
        /// status is zero. A timeout throws instead of returning false.
        /// </summary>
        protected bool SendSetMessage(string key, byte[] message)
        {
            SnmpValue snmpvalue = new SnmpValue();
            snmpvalue.Type = 4;
            snmpvalue.SetValue(message);
            string userCountKey = GetOid(key);

            SnmpData snmpData = UserOperator.GetSnmpAdaptor().SendSet((SnmpTarget)this.target, userCountKey, snmpvalue);

            if (snmpData.OpStatus == OperationStatus.MODEL_TIMEOUT)
            {
                throw new UserControllerException(OperationStatusInfo.DEVICE_SCP_XML_NON_RESPONSE);
            }

            return snmpData.ErrorStatus == 0;
        }

        /// <summary>
        /// Works like the byte-array overload, but raises the shared target's timeout to at least
        /// minTimeout for this one request. Example: a timeout of 5000 with minTimeout 30000 sends
        /// with 30000, while a timeout of 60000 stays at 60000.
        /// </summary>
        protected bool SendSetMessage(int minTimeout, string key, byte[] message)
        {
            SnmpValue snmpvalue = new SnmpValue();
            snmpvalue.Type = 4;
            snmpvalue.SetValue(message);
            string userCountKey = GetOid(key);

            //Increasing timeout for this snmp set for lock security operation only. 
            int origTimeout = ((SnmpTarget)this.target).Timeout;
            ((SnmpTarget)this.target).Timeout = (((SnmpTarget)this.target).Timeout < minTimeout) ? minTimeout : ((SnmpTarget)this.target).Timeout;

            // The finally block puts the original timeout back even when the timeout exception is
            // thrown. This matters because later requests use the same target object.
            try
            {
                SnmpData snmpData = UserOperator.GetSnmpAdaptor().SendSet((SnmpTarget)this.target, userCountKey, snmpvalue);

                if (snmpData.OpStatus == OperationStatus.MODEL_TIMEOUT)
                {
                    throw new UserControllerException(OperationStatusInfo.DEVICE_SCP_XML_NON_RESPONSE);
                }

                return snmpData.ErrorStatus == 0;
            }
            finally
            {
                ((SnmpTarget)this.target).Timeout = origTimeout;
            }
        }

        /// <summary>
        /// Indexed form: the OID becomes the column OID, a dot and the row index. For example, row
        /// 7 sends to the key's OID followed by .7.
        /// </summary>
        protected bool SendSetMessage(string key, byte[] message, int index)
        {
            SnmpValue snmpvalue = new SnmpValue();
            snmpvalue.Type = SnmpValue.OCTET_STRING;
            snmpvalue.SetValue(message);
            string userKey = GetOid(key);

            SnmpData snmpData = UserOperator.GetSnmpAdaptor().SendSet((SnmpTarget)this.target, userKey + "." + index.ToString(), snmpvalue);

            if (snmpData.OpStatus == OperationStatus.MODEL_TIMEOUT)
            {
                throw new UserControllerException(OperationStatusInfo.DEVICE_SCP_XML_NON_RESPONSE);
            }

            return snmpData.ErrorStatus == 0;
        }

        /// <summary>
        /// Sends a string to a scalar object with value type 4. Unlike the indexed string overload,
        /// an empty string is sent as it is, with no NUL substitution.
        /// </summary>
        protected bool SendSetMessage(string key, string message)
        {
            SnmpValue snmpvalue = new SnmpValue();
            snmpvalue.Type = 4;
            snmpvalue.SetValue(message);
            string keyValue = GetOid(key);

            SnmpData snmpData = UserOperator.GetSnmpAdaptor().SendSet((SnmpTarget)this.target, keyValue, snmpvalue);

            if (snmpData.OpStatus == OperationStatus.MODEL_TIMEOUT)
            {
                throw new UserControllerException(OperationStatusInfo.DEVICE_SCP_XML_NON_RESPONSE);
            }

            return snmpData.ErrorStatus == 0;
        }

        /// <summary>
        /// An empty message is replaced by a single NUL character before it is sent.
        /// SendGetMessage(key, index) turns a lone NUL back into an empty string, so an empty field
        /// survives a write followed by a read.
        /// </summary>
        protected bool SendSetMessage(string key, string message, int index)
        {
            SnmpValue snmpvalue = new SnmpValue();
            snmpvalue.Type = SnmpValue.OCTET_STRING;
            if (string.Empty.Equals(message))
            {
                message = "\0";
            }
            snmpvalue.SetValue(message);
            string userKey = GetOid(key);

            SnmpData snmpData = UserOperator.GetSnmpAdaptor().SendSet((SnmpTarget)this.target, userKey + "." + index.ToString(), snmpvalue);

            if (snmpData.OpStatus == OperationStatus.MODEL_TIMEOUT)
            {
                throw new UserControllerException(OperationStatusInfo.DEVICE_SCP_XML_NON_RESPONSE);
            }

            return snmpData.ErrorStatus == 0;
        }

        /// <summary>
        /// Sends an integer to a scalar object. RemoveUser(int) uses this overload, so the row
        /// number travels as the value, not as an OID suffix.
        /// </summary>
        protected bool SendSetMessage(string key, int message)
        {
            SnmpValue snmpvalue = new SnmpValue();
            snmpvalue.Type = SnmpValue.INTEGER;
            snmpvalue.SetValue(message);
            string keyValue = GetOid(key);

            SnmpData snmpData = UserOperator.GetSnmpAdaptor().SendSet((SnmpTarget)this.target, keyValue, snmpvalue);

            if (snmpData.OpStatus == OperationStatus.MODEL_TIMEOUT)
            {
                throw new UserControllerException(OperationStatusInfo.DEVICE_SCP_XML_NON_RESPONSE);
            }

            return snmpData.ErrorStatus == 0;
        }

        /// <summary>
        /// Writes an integer into a table cell with value type 2, with the row index appended to
        /// the column OID.
        /// </summary>
        protected bool SendSetMessage(string key, int message, int index)
        {
            SnmpValue snmpvalue = new SnmpValue();
            snmpvalue.Type = 2;
            snmpvalue.SetValue(message);
            string userKey = GetOid(key);

            SnmpData snmpData = UserOperator.GetSnmpAdaptor().SendSet((SnmpTarget)this.target, userKey + "." + index.ToString(), snmpvalue);

            if (snmpData.OpStatus == OperationStatus.MODEL_TIMEOUT)
            {
                throw new UserControllerException(OperationStatusInfo.DEVICE_SCP_XML_NON_RESPONSE);
            }

            return snmpData.ErrorStatus == 0;
        }

        /// <summary>
        /// Reads a scalar as UTF-8 text. It returns an empty string on a nonzero error status, a
        /// missing item or missing octets. It does not check for a timeout, and unlike the indexed
        /// overload it leaves a lone NUL as it is.
        /// </summary>
        protected string SendGetMessage(string key)
        {
            string value = string.Empty;
            UTF8Encoding encode = new UTF8Encoding();
            string keyValue = GetOid(key);

            SnmpData snmpData = UserOperator.GetSnmpAdaptor().SendGet((SnmpTarget)this.target, keyValue);
            if (snmpData.ErrorStatus == 0)
            {
                SnmpValue theItem = snmpData.ToValue(0);
                if (theItem != null)
                {
                    byte[] octet = theItem.Octet;
                    if (octet != null)
                    {
                        value = encode.GetString(octet);
                    }
                }
            }
            return value;
        }

        /// <summary>
        /// Reads one table cell as UTF-8 text. A lone NUL, which is what the indexed string SET
        /// writes for an empty string, comes back as an empty string.
        /// </summary>
        protected string SendGetMessage(string key, int index)
        {
            string value = string.Empty;
            UTF8Encoding encode = new UTF8Encoding();
            string keyValue = GetOid(key) + "." + index.ToString();

            SnmpData snmpData = UserOperator.GetSnmpAdaptor().SendGet((SnmpTarget)this.target, keyValue);

            if (snmpData.OpStatus == OperationStatus.MODEL_TIMEOUT)
            {
                throw new UserControllerException(OperationStatusInfo.DEVICE_SCP_XML_NON_RESPONSE);
            }

            if (snmpData.ErrorStatus == 0)
            {
                SnmpValue theItem = snmpData.ToValue(0);
                if (theItem != null)
                {
                    byte[] octet = theItem.Octet;
                    if (octet != null)
                    {
                        value = encode.GetString(octet);
                        if (value.Equals("\0"))
                        {
                            value = string.Empty;
                        }
                    }
                }
            }
            return value;
        }

        /// <summary>
        /// Reads several columns of one row in a single GET. Results follow the order of keys, with
        /// INTEGER values returned as decimal text. Null items and null octets give an empty
        /// string, so each value stays at its key's position. An error status gives an
        /// empty array.
        /// </summary>
        protected string[] SendGetMessage(List<string> keys, int index)
        {
            // Builds one OID per key, in key order, so the value at position i of the reply
            // belongs to keys[i].
            List<string> userKeys = new List<string>();

            foreach(string key in keys)
            {
                userKeys.Add(GetOid(key)+"." + index.ToString());
            }

            // All the cells go in a single GET request, so only one round trip is made however
            // many keys are given.
            SnmpData snmpData = UserOperator.GetSnmpAdaptor().SendGet((SnmpTarget)this.target, userKeys.ToArray());

            if (snmpData.OpStatus == OperationStatus.MODEL_TIMEOUT)
            {
                throw new UserControllerException(OperationStatusInfo.DEVICE_SCP_XML_NON_RESPONSE);
            }

            List<string> retVal = new List<string>();
            if (snmpData.ErrorStatus == 0)
            {
                UTF8Encoding encode = new UTF8Encoding();
                for (int i = 0; i < keys.Count; ++i)
                {
                    SnmpValue theItem = snmpData.ToValue(i);
                    if (theItem != null)
                    {
                        // Items of type 2 are read through Num, and all other items through Octet
                        // decoded as UTF-8.
                        if (theItem.Type == 2)
                        {
                            retVal.Add(theItem.Num.ToString());
                        }
                        else
                        {
                            byte[] octet = theItem.Octet;
                            if (octet != null)
                            {
                                string value = encode.GetString(octet);
                                if (value.Equals("\0"))
                                {
                                    value = string.Empty;
                                }
                                retVal.Add(value);
                            }
                        }
                    }
                    // The list holds exactly i entries before pass i. If it still holds i entries
                    // here, this key added nothing (a null item or null octets), so one blank is
                    // added. Example: keys a, b, c with b's octets null give a's text, an empty
                    // string, c's text.
                    if (retVal.Count == i)
                    {
                        retVal.Add(string.Empty);
                    }
                }
            }

            return retVal.ToArray();
        }

        /// <summary>
        /// Reads a scalar as an integer and returns -1 on a nonzero error status or a missing item.
        /// It indexes the map directly and skips GetOid's argument check, so a null key throws
        /// ArgumentNullException from the dictionary.
        /// </summary>
        protected int SendGetIntMessage(string key)
        {
            int value = -1;
            string keyValue = mibDictionary[key];

            SnmpData snmpData = UserOperator.GetSnmpAdaptor().SendGet((SnmpTarget)this.target, keyValue);

            if (snmpData.OpStatus == OperationStatus.MODEL_TIMEOUT)
            {
                throw new UserControllerException(OperationStatusInfo.DEVICE_SCP_XML_NON_RESPONSE);
            }

            if (snmpData.ErrorStatus == 0)
            {
                SnmpValue theItem = snmpData.ToValue(0);
                if (theItem != null)
                {
                    value = (int)theItem.Num;
                }
            }
            return value;
        }

        /// <summary>
        /// Indexed form of the integer read, with the same default of -1 and the same timeout
        /// exception.
        /// </summary>
        protected int SendGetIntMessage(string key, int index)
        {
            int value = -1;
            string keyValue = mibDictionary[key] + "." + index.ToString();
            SnmpData snmpData = UserOperator.GetSnmpAdaptor().SendGet((SnmpTarget)this.target, keyValue);

            if (snmpData.OpStatus == OperationStatus.MODEL_TIMEOUT)
            {
                throw new UserControllerException(OperationStatusInfo.DEVICE_SCP_XML_NON_RESPONSE);
            }

            if (snmpData.ErrorStatus == 0)
            {
                SnmpValue theItem = snmpData.ToValue(0);
                if (theItem != null)
                {
                    value = (int)theItem.Num;
                }
            }
            return value;
        }

        /// <summary>
        /// Every helper asks AdaptorFactory.Instance for the SNMP adaptor on each request and never
        /// keeps it in a field.
        /// </summary>
        protected static ISnmpAdaptor GetSnmpAdaptor()
        {
            return AdaptorFactory.Instance.GetSnmpAdaptor();
        }
    }
}
