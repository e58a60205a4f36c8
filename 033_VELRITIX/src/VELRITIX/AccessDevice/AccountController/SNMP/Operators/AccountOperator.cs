/*
 * Wraps SNMP get/set requests and one TCP write against a single device for account operations.
 * Callers pass a key (one of the string constants) that is looked up in mibDictionary to get an
 * OID, and indexed overloads append "." plus the index. Set helpers return true when ErrorStatus
 * is 0 and throw AccountControllerException on an SNMP timeout. Get helpers return a default (-1,
 * empty string, 0 or null) when the request fails, and most of them also throw on timeout. Target,
 * and TcpParams for the TCP path, must be assigned before any request is sent. GetAccountCount and
 * wakeup combine these helpers: the first briefly lowers the group security mode around a read,
 * and the second polls the device until it reports it is awake.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using AccountControllerLegacy;

using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Interfaces;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Tcp;

using VELRITIX.AccessDevice.AccountController.ModelHandling;
using VELRITIX.AccessDevice.AccountController.Exceptions;
using OperationStatus = VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp.OperationStatus;

namespace VELRITIX.AccessDevice.AccountController.SNMP.Operators
{
	/// <summary>
	/// AccountOperator
	/// </summary>
	public class AccountOperator
	{
        #region -- Constants --
        /// <summary>
        /// These are keys into mibDictionary, not OIDs. GetMibAddress and the send helpers resolve
        /// them, and a key absent from the dictionary makes the Dictionary indexer throw
        /// KeyNotFoundException.
        /// </summary>
        protected const string CODE_NUMBER_I = "kmGroupCodewidth_index";
        protected const string ACCOUNT_BALANCE_MAX_I = "kmGroupAccountblanceMax_index";
        protected const string ACCOUNT_PRINT_PERMISSION_I = "kmGroupAccountPrintPermission_index";
        
        protected const string ACCOUNT_BALANCE_PATTERN_I = "kmGroupAccountbalancePattern_index";
        protected const string ACCOUNT_MODE_MAIN_I = "kmGroupAccountModeMain_index";
        protected const string SECURITY_LOCK_I = "kmGroupSecurityLock_index";
        protected const string ACCOUNT_CREATE_I = "kmGroupEntryCreate_index";
        protected const string ACCOUNT_DELETE_I = "kmGroupEntryPurge_index";
        protected const string RESET_ALL_I = "kmGroupResetAll_index";
        protected const string ENTRY_ACCOUNT_NUM_I = "kmGroupEntryNumer_index";
        protected const string ACCOUNT_RESET = "kmGroupAccountReset";
        protected const string SUB_CAPTION = "kmGroupSubCaption";
        protected const string CAPTION = "kmGroupCaption";
        protected const string FAX_SEND_TIME = "kmGroupFAXSendTime";
        protected const string ACCOUNT_NUMBER = "kmGroupAccountNumber";
        protected const string MEDIA_NAME = "kcprtMediaName";
        protected const string COUNTER_ITEM = "kmCounterItem";
        protected const string COUNTER_MEDIA_REF = "kmCounterMediaRef";
        protected const string COLOR_MODE_REF = "kmCounterColorModeRef";
        protected const string ACCOUNT_BALANCE_ITEM = "kmAccountbalanceItem";
        protected const string ACCOUNT_RESTRICTION = "kmAccountRestriction";
        protected const string ACCOUNT_BALANCE_LIMIT = "kmGroupAccountBalanceLimit";
        protected const string CHANGE_ADMIN_CODE_I = "kmGroupChangeAdminCode_index";
        protected const string ACCOUNT_ERROR_REPORT_I = "kmGroupAccountErrorReport_index";
        protected const string ACCOUNT_ERROR_CANCEL_I = "kmGroupAccountErrorCancel_index";
        protected const string ACCOUNT_STORAGE_STATUS_I = "kmGroupAccountStorageStatus_index";
        protected const string MEDIA_KIND_REF = "kmGroupMediaKindCSetRef";
        protected const string COPY_SCANNER_REF = "kmGroupCopyScannerCSetRef";
        protected const string OTHER_SCANNER_REF = "kmGroupOtherScannerCSetRef";
        protected const string DUPLEX_PRINT_REF = "kmGroupDuplexPrintCSetRef";
        protected const string SIMPLEX_PRINT_REF = "kmGroupSimplexPrintCSetRef";
        protected const string PRINTRT_REF = "kmGroupPrinterCSetRef";
        protected const string COPIER_REF = "kmGroupCopierCSetRef";
        protected const string FAX_REF = "kmGroupFAXCSetRef";
        protected const string SCANNER_REF = "kmGroupScannerCSetRef";
        protected const string FAX_RECEIVE_REF = "kmGroupFAXReceiveCSetRef";
        protected const string ACCOUNT_BALANCE = "kmGroupAccountbalance";
        protected const string MEDIA_SIZE_INDEX = "kmGroupMediaSizeIndex";
        protected const string MEDIA_TYPE_INDEX = "kmGroupMediaTypeIndex";
        protected const string MEDIA_TYPE = "kmMediaName";
        protected const string COUNTER_ITEM_ARRAY = "kmCounterItemArray";
        protected const string ACCOUNT_BALANCE_STATUS_ARRAY = "kmAccountbalanceStatusArray";
        protected const string ACCOUNT_BALANCE_ITEM_ARRAY = "kmAccountbalanceItemArray";
        protected const string ACCOUNT_RESTRICTION_ARRAY = "kmAccountRestrictionArray";
        protected const string ACCOUNT_BALANCE_LIMIT_ARRAY = "kmGroupAccountbalanceLimitArray";
        protected const string ACCOUNT_MODE_I = "kmGroupAccountMode_index";
        protected const string COUNTER_ITEM_REF_ARRAY = "kmCounterItemRefArray";
        protected const string FAX_PORT_RESTRICTION = "kmGroupFaxPortRestriction";
        protected const string GROUP_SECURITY_MODE_I = "kmGroupSecurityMode";

        protected const string SCAN_LIFE_COUNT = "kcscnLifeCount";

        protected const string ACCOUNT_BALANCE_BASE_I = "kmGroupAccountBalanceBase_index";
        protected const string FAX_LOCALIZATION_I = "kmMFPFAXLocalization_index";
        protected const string FAX_DEVICE_EXIST_I = "kmFaxDeviceExist_index";
        protected const string FAX_DEVICE_PORT_NUM = "kmFaxDevicePortNum_index";
        protected const string JAPAN_METRIC_WC3 = "kcprtInputMediaTypeMatrix_index";

        /// <summary>
        /// This is also a mibDictionary key. SendSetTCPMessage looks it up to get the text it
        /// writes over TCP, so the dictionary holds a TCP payload under this key as well as OID
        /// strings.
        /// </summary>
        protected const string TCP_COMMAND = "TCP_Command";
        /// <summary>
        /// wakeup reads both of these. A console-on value of 0 is treated as sleeping, and a
        /// printer status of 4 is treated as printing.
        /// </summary>
        protected const string CONSOLE_ON_TIME_I = "prtConsoleOnTime";
        protected const string PRINTER_STATUS_I = "hrPrinterStatus";

        protected const string MFP_SCAN_LOCALIZATION = "kmMFPScannerLocalization";

        /// <summary>
        /// Values in one family share the upper 16 bits and count up from 1 in the lower 16 bits.
        /// For example, COPYCOUNT_TOTAL through COPYCOUNT_BLACKWHITE are 0x00020001 to 0x00020004,
        /// and MEDIACOUNT_1 through MEDIACOUNT_OTHER are 0x000C0001 to 0x000C0006.
        /// </summary>
        public const uint TOTALCOUNT_PRINT = 0x00000001;
        public const uint TOTALCOUNT_FULLCOLOR = 0x00000002;
        public const uint TOTALCOUNT_MONOCOLOR = 0x00000003;
        public const uint COPYCOUNT_TOTAL = 0x00020001;
        public const uint COPYCOUNT_FULLCOLOR = 0x00020002;
        public const uint COPYCOUNT_MONOCOLOR = 0x00020003;
        public const uint COPYCOUNT_BLACKWHITE = 0x00020004;
        public const uint PRINTCOUNT_TOTAL = 0x00010001;
        public const uint PRINTCOUNT_FULLCOLOR = 0x00010002;
        public const uint PRINTCOUNT_BLACKWHITE = 0x00010003;
        public const uint SCANCOUNT_COPY = 0x00030001;
        public const uint SCANCOUNT_FAX = 0x00030002;
        public const uint SCANCOUNT_OTHER = 0x00030003;
        public const uint FAXCOUNT_SEND = 0x00040001;
        public const uint FAXCOUNT_RECEIVEPRINT = 0x00040002;

        public const uint DUPKEX_COUNT = 0x000A0001;
        public const uint SIMPLEXCOUNT = 0x000A0002;
        public const uint NUPCOUNT_NONE = 0x000B0001;
        public const uint NUPCOUNT_TWO_IN_ONE = 0x000B0002;
        public const uint NUPCOUNT_FOUR_IN_ONE = 0x000B0003;
        public const uint MEDIACOUNT_1 = 0x000C0001;
        public const uint MEDIACOUNT_2 = 0x000C0002;
        public const uint MEDIACOUNT_3 = 0x000C0003;
        public const uint MEDIACOUNT_4 = 0x000C0004;
        public const uint MEDIACOUNT_5 = 0x000C0005;
        public const uint MEDIACOUNT_OTHER = 0x000C0006;


        /// <summary>
        /// These are milliseconds slept between polls in wakeup. Twelve passes at 5000 ms give the
        /// 60-second limit the loops describe.
        /// </summary>
        protected const int waitForWakeUp = 5000;
        protected const int waitForAccountStatus = 5000;

        const int wakeUpRetryCount = 12;

        /// <summary>
        /// wakeup compares accountModel.ModelGroup against these codes to choose which wake-up
        /// procedure to run.
        /// </summary>
        const string MF008 = "MF008";
        const string MF009 = "MF009";
        const string MF012 = "MF012";
        const string MF013 = "MF013";
        const string MF014 = "MF014";
        const string CP011 = "CP011";
        const string MF028 = "MF028";
        const string MF029 = "MF029";
        const string MF030 = "MF030";
        const string CP015 = "CP015";
        #endregion -- Constants --

		#region --Data--
		protected Adaptor adaptor;

        /// <summary>
        /// Every SNMP helper casts this to SnmpTarget, so it must hold an SnmpTarget before any
        /// request, or the cast throws InvalidCastException. setTimeoutSettings and
        /// restoreTimeoutSettings test it with "as" instead and do nothing when it is another type.
        /// </summary>
        protected Target target;
        /// <summary>
        /// Only SendSetTCPMessage uses this, passing it to the TCP adaptor's Connect.
        /// </summary>
        TcpParams tcpParams;
        /// <summary>
        /// Maps the constant keys to OID strings, and TCP_COMMAND to a TCP payload. It is shared by
        /// reference with the caller, not copied.
        /// </summary>
        protected Dictionary<string, string> mibDictionary;

        /// <summary>
        /// GetAccountCount reads the account administration code from this parent's adaptorParams.
        /// </summary>
        AccountController mParent;
        #endregion --Data--

		#region --Constructor/Destructor--
        public AccountOperator(Dictionary<string, string> mibDictionary, AccountController Parent)
		{
            this.mibDictionary = mibDictionary;
            mParent = Parent;
		}

        public Target Target
        {
            get { return target; }
            set { target = value; }
        }

        public TcpParams TcpParams
        {
            get { return tcpParams; }
            set { tcpParams = value; }
        }

        protected AccountController Parent
        {
            get { return mParent; }
        }

        /// <summary>
        /// This constructor leaves mibDictionary null, so any key lookup throws
        /// NullReferenceException until mibDictionary is assigned.
        /// </summary>
        protected AccountOperator( AccountController Parent )
        {
            mParent = Parent;
        }

        #endregion --Constructor/Destructor--

        #region --Method--

        /// <summary>
        /// GetAccountIndex
        /// </summary>
        protected int GetAccountIndex()
        {
            // Returns 0 when the read has a nonzero ErrorStatus or yields no value, so 0 cannot be
            // told apart from a failed read.
            int index = 0;
            string oid = mibDictionary[ACCOUNT_NUMBER];

            SnmpData data = GetSnmpAdaptor().SendGet( (SnmpTarget)target, oid );

            if ( data.ErrorStatus == 0 )
            {
                SnmpValue val = data.ToValue( 0 );

                if ( val != null )
                {
                    index = (int)val.Num;
                }
            }

            return index;

        }

        public int GetAccountCount()
        {
            // The result stays 0 unless the entry-count read succeeds with a value.
            int em_count_acc = 0;
            string oid = mibDictionary[ENTRY_ACCOUNT_NUM_I];

            LogWriter.LogDebug("GetAccountCount() called...");
            // The entry count is fetched after security mode is changed, so the read is not
            // restricted by mode 1.
            SnmpData data;

            // Records whether this call lowered the security mode, so finally writes mode 1 back
            // only in that case.
            bool pedestalAcc = false;
            try
            {
                // SendGetIntMessage returns -1 on failure, so only an actual reading of 1 triggers
                // the unlock. The admin code is written to the lock before mode 0 is set, and
                // again afterwards, and the count is read only once that sequence has finished.
                if (SendGetIntMessage(GROUP_SECURITY_MODE_I) == 1)
                {
                    
                    SendSetMessage(SECURITY_LOCK_I, System.Text.Encoding.ASCII.GetBytes(
                        mParent.adaptorParams.AdaptorLoginParams.AccountAdministrationCode));
                    SendSetMessage(GROUP_SECURITY_MODE_I, 0);
                    // This flag is set only after the mode-0 write. If the first lock write throws
                    // a timeout, the method exits without any restore attempt.
                    pedestalAcc = true;
                    SendSetMessage(SECURITY_LOCK_I, System.Text.Encoding.ASCII.GetBytes(
                        mParent.adaptorParams.AdaptorLoginParams.AccountAdministrationCode));
                }

                // Only ErrorStatus is checked on this read; OpStatus is not inspected here, unlike
                // SendGetIntMessage.
                data = GetSnmpAdaptor().SendGet( (SnmpTarget)target, oid );

                if (data.ErrorStatus == 0)
                {
                    SnmpValue val = data.ToValue(0);

                    if (val != null)
                    {
                        em_count_acc = (int)val.Num;
                    }
                }

                LogWriter.LogDebugWithArgs("GetAccountCount() AccountNum = {0}", new object[] { em_count_acc });
            }
            finally
            {
                if (pedestalAcc)
                {
                    // Runs even when the count read throws, so a device that started in mode 1 is
                    // set back to 1. No lock write is sent before this restore.
                    SendSetMessage(GROUP_SECURITY_MODE_I, 1);
                }
            }

            return em_count_acc;
        }

        /// <summary>
        /// mapMibList mapping
        /// </summary>
        /// <param name="key"></param>
        private string GetMibAddress(string key)
        {
            // A null or empty key gives ArgumentException. A non-empty key missing from the
            // dictionary gives KeyNotFoundException from the indexer.
            if (key == null || key.Equals(string.Empty))
            {
                throw new ArgumentException("key");
            }
            return mibDictionary[key];
        }

        protected bool SendSetMessage( string key, byte[] message )
        {
            // The bytes are sent as an OctetString to the OID resolved from the key, with no index
            // suffix.
            SnmpValue val = new SnmpValue();
            val.Type = (int)BerType.OctetString;
            val.SetValue( message );

            string mib = GetMibAddress( key );

            SnmpData data = GetSnmpAdaptor().SendSet( (SnmpTarget)target, mib, val );

            // A timeout becomes an exception, while any other failure only makes the method return
            // false, so callers must check the result to detect a rejected set.
            if ( data.OpStatus == OperationStatus.Timeout )
                throw new AccountControllerException( "Timeout expired.", OperationStatusInfo.TimeOut);

            return (data.ErrorStatus == 0);
        }


        protected bool SendSetMessage( string key, byte[] message, int index )
        {
            SnmpValue val = new SnmpValue();
            val.Type = (int)BerType.OctetString;
            val.SetValue( message );

            string mib = GetMibAddress( key );

            // The index is appended as one more OID component. For example, a key that resolves to
            // "a.b.c" with index 3 is sent to "a.b.c.3".
            SnmpData data = GetSnmpAdaptor().SendSet( (SnmpTarget)target, mib + "." + index.ToString(), val );

            if ( data.OpStatus == OperationStatus.Timeout )
                throw new AccountControllerException( "Timeout expired.", OperationStatusInfo.TimeOut );

            return (data.ErrorStatus == 0);

        }

        protected bool SendSetBitsMessage(string key, byte[] message, int index)
        {
            SnmpValue val = new SnmpValue();
            // Same as the indexed octet overload, except the value is typed as a BitString.
            val.Type = (int)BerType.BitString;
            val.SetValue(message);

            string mib = GetMibAddress(key);

            SnmpData data = GetSnmpAdaptor().SendSet((SnmpTarget)target, mib + "." + index.ToString(), val);

            if (data.OpStatus == OperationStatus.Timeout)
                throw new AccountControllerException("Timeout expired.", OperationStatusInfo.TimeOut);

            return (data.ErrorStatus == 0);

        }

        /// <summary>
        /// SendSetMessage
        /// </summary>
        /// <param name="key"></param>
        /// <param name="message"></param>
        protected bool SendSetMessage(string key, string message)
        {
            // This is the non-indexed string form. Unlike the indexed overload, an empty string is
            // sent as is.
            SnmpValue val = new SnmpValue();
            val.Type = (int)BerType.OctetString;
            val.SetValue(message);

            string mib = GetMibAddress(key);

            SnmpData data = GetSnmpAdaptor().SendSet((SnmpTarget)target, mib, val);

            if (data.OpStatus == OperationStatus.Timeout)
                throw new AccountControllerException("Timeout expired.", OperationStatusInfo.TimeOut);

            return (data.ErrorStatus == 0);
        }


        protected bool SendSetMessage(string key, string message, int index)
        {
            SnmpValue val = new SnmpValue();
            val.Type = (int)BerType.OctetString;

            // An empty string is sent as a single NUL character. The indexed SendGetMessage
            // overloads map "\0" back to string.Empty, so an empty value survives a write and a
            // later read.
            if (string.Empty.Equals(message))
            {
                message = "\0";
            }

            val.SetValue(message);

            string mib = GetMibAddress(key);

            SnmpData data = GetSnmpAdaptor().SendSet((SnmpTarget)target, mib + "." + index.ToString(), val);

            if (data.OpStatus == OperationStatus.Timeout)
                throw new AccountControllerException("Timeout expired.", OperationStatusInfo.TimeOut);

            return (data.ErrorStatus == 0);

        }


        /// <summary>
        /// SendSetMessage
        /// </summary>
        /// <param name="key"></param>
        /// <param name="message"></param>
        protected bool SendSetMessage(string key, int message)
        {
            SnmpValue val = new SnmpValue();
            // The value is sent as an SNMP Integer to the OID resolved from the key.
            val.Type = (int)BerType.Integer;
            val.SetValue(message);

            string mib = GetMibAddress(key);

            SnmpData data = GetSnmpAdaptor().SendSet((SnmpTarget)target, mib, val);

            if (data.OpStatus == OperationStatus.Timeout)
                throw new AccountControllerException("Timeout expired.", OperationStatusInfo.TimeOut);

            return (data.ErrorStatus == 0);

        }

        /// <summary>
        /// Takes a literal OID rather than a key, so no mibDictionary lookup or index suffix is
        /// applied.
        /// </summary>
        protected bool SendSetIntMessage(string oid, int message)
        {
            SnmpValue val = new SnmpValue();
            val.Type = (int)BerType.Integer;
            val.SetValue(message);

            SnmpData data = GetSnmpAdaptor().SendSet((SnmpTarget)target, oid, val);

            if (data.OpStatus == OperationStatus.Timeout)
                throw new AccountControllerException("Timeout expired.", OperationStatusInfo.TimeOut);

            return (data.ErrorStatus == 0);

        }

        /// <summary>
        /// This is the indexed Integer set. Like the other indexed sets, it sends to the resolved
        /// OID plus "." and the index.
        /// </summary>
        protected bool SendSetMessage(string key, int message, int index)
        {
            SnmpValue val = new SnmpValue();
            val.Type = (int)BerType.Integer;
            val.SetValue(message);

            string mib = GetMibAddress(key);

            SnmpData data = GetSnmpAdaptor().SendSet((SnmpTarget)target, mib + "." + index.ToString(), val);

            if (data.OpStatus == OperationStatus.Timeout)
                throw new AccountControllerException("Timeout expired.", OperationStatusInfo.TimeOut);

            return (data.ErrorStatus == 0);

        }

        /// <summary>
        /// SendGetMessage
        /// </summary>
        /// <param name="key"></param>
        protected string SendGetMessage(string key)
        {
            // The octets are decoded as UTF-8. The result is string.Empty when the read fails, the
            // value is null, or there are no octets. A timeout is not turned into an exception
            // here, and "\0" is not mapped to empty.
            string strResult = string.Empty;
            UTF8Encoding encoding = new UTF8Encoding();
            string mib = GetMibAddress(key);

            SnmpData data = GetSnmpAdaptor().SendGet((SnmpTarget)target, mib);

            if (data.ErrorStatus == 0)
            {
                SnmpValue val = data.ToValue(0);

                if (val != null)
                {
                    byte[] b = val.Octet;
                    if (b != null)
                    {
                        strResult = encoding.GetString(b);
                    }
                }
            }

            return strResult;
        }


        /// <summary>
        /// SendGetMessage
        /// </summary>
        /// <param name="key"></param>
        /// <param name="index"></param>
        protected string SendGetMessage(string key, int index)
        {
            string strResult = string.Empty;
            UTF8Encoding encoding = new UTF8Encoding();
            string mib = GetMibAddress(key) + "." + index.ToString();

            SnmpData data = GetSnmpAdaptor().SendGet((SnmpTarget)target, mib);

            // Unlike the non-indexed overload, this one throws on timeout before looking at
            // ErrorStatus.
            if (data.OpStatus == OperationStatus.Timeout)
                throw new AccountControllerException("Timeout expired.", OperationStatusInfo.TimeOut);

            if (data.ErrorStatus == 0)
            {
                SnmpValue val = data.ToValue(0);
                if (val != null)
                {
                    byte[] b = val.Octet;
                    if (b != null)
                    {
                        strResult = encoding.GetString(b);
                        // Maps the single-NUL value written by the indexed SendSetMessage back to
                        // string.Empty.
                        if (strResult.Equals("\0"))
                        {
                            strResult = string.Empty;
                        }
                    }
                }
            }
            return strResult;
        }

        /// <summary>
        /// SendGetMessage
        /// </summary>
        /// <param name="keys"></param>
        /// <param name="index"></param>
        protected string[] SendGetMessage(List<string> keys, int index)
        {
            // Every key gets the same index, and all OIDs go in one get request, so results come
            // back in key order.
            List<string> oids = new List<string>();

            foreach (string key in keys)
            {
                oids.Add(GetMibAddress(key) + "." + index.ToString());
            }

            SnmpData data = GetSnmpAdaptor().SendGet((SnmpTarget)target, oids.ToArray());

            if (data.OpStatus == OperationStatus.Timeout)
                throw new AccountControllerException("Timeout expired.", OperationStatusInfo.TimeOut);

            // When ErrorStatus is nonzero, this list stays empty and the method returns a
            // zero-length array rather than keys.Count blanks. Callers that read results by
            // position must check the length first.
            List<string> resultList = new List<string>();
            if (data.ErrorStatus == 0)
            {
                UTF8Encoding encoding = new UTF8Encoding();
                // A value that is null or has no octets is added as an empty placeholder, so
                // positions in the result match keys.
                for (int i = 0; i < keys.Count; i++)
                {
                    SnmpValue val = data.ToValue(i);
                    if (val != null)
                    {
                        // Integer values are returned as decimal text, and other types are decoded
                        // as UTF-8 octets.
                        if(val.Type == (int)BerType.Integer)
                        {
                            resultList.Add(val.Num.ToString());
                        }
                        else
                        {
                            byte[] b = val.Octet;
                            if (b != null)
                            {
                                string str = encoding.GetString(b);
                                if (str.Equals("\0"))
                                {
                                    str = string.Empty;
                                }
                                resultList.Add(str);
                            }
                        }
                    }
                    // If nothing was added for position i, the list count still equals i, which
                    // marks the slot as missing.
                    if (resultList.Count == i)
                    {
                        resultList.Add(string.Empty);
                    }
                }
            }

            return resultList.ToArray();
        }


        /// <summary>
        /// SendGetNextOidMessage
        /// </summary>
        /// <param name="oid"></param>
        protected string SendGetNextOidMessage(string oid)
        {
            // Returns the OID name that follows the given OID, not its value. The result is ""
            // when ErrorStatus is nonzero.
            string strResult = "";
            SnmpData data = GetSnmpAdaptor().SendGetNext((SnmpTarget)target, oid);

            if (data.OpStatus == OperationStatus.Timeout)
                throw new AccountControllerException("Timeout expired.", OperationStatusInfo.TimeOut);

            if (data.ErrorStatus == 0)
            {
                strResult = data.GetOid(0);
            }
            return strResult;
        }

        /// <summary>
        /// copy target.Timeout
        /// </summary>
        /// <param name="oid"></param>
        /// <param name="minTimeout"></param>
        protected string SendGetNextOidMessage(string oid, int minTimeout)
        {
            string strResult = "";
            // The target's current timeout is saved so that finally can put it back after the
            // request, even if the call throws.
            int original = ((SnmpTarget)target).Timeout;

            ((SnmpTarget)target).Timeout = ((SnmpTarget)target).Timeout < minTimeout ? minTimeout : ((SnmpTarget)target).Timeout;

            // The timeout is raised only when it is below minTimeout. For example, a timeout of
            // 3000 with minTimeout 10000 runs this request at 10000 and then restores 3000, while
            // a timeout of 15000 is left unchanged.
            try
            {
                SnmpData data = GetSnmpAdaptor().SendGetNext((SnmpTarget)target, oid);

                if (data.OpStatus == OperationStatus.Timeout)
                    throw new AccountControllerException("Timeout expired.", OperationStatusInfo.TimeOut);

                if (data.ErrorStatus == 0)
                {
                    strResult = data.GetOid(0);
                }
                return strResult;
            }
            finally
            {
                ((SnmpTarget)target).Timeout = original;
            }
        }


        /// <summary>
        /// Takes a literal OID rather than a key. It returns -1 when the read fails or yields no
        /// value, and throws on timeout.
        /// </summary>
        protected int SendGetIntMessage(string oid, bool key)
        {
            int intResult = -1;

            SnmpData data = GetSnmpAdaptor().SendGet((SnmpTarget)target, oid);

            if (data.OpStatus == OperationStatus.Timeout)
                throw new AccountControllerException("Timeout expired.", OperationStatusInfo.TimeOut);

            if (data.ErrorStatus == 0)
            {
                SnmpValue val = data.ToValue(0);

                if (val != null)
                {
                    intResult = (int)val.Num;
                }
            }
            return intResult;
        }

        protected int SendGetIntMessage(string key)
        {
            int intResult = -1;
            // Reads the dictionary indexer directly instead of calling GetMibAddress, so a null
            // key throws ArgumentNullException and an empty key is looked up like any other.
            string mib = mibDictionary[key];

            SnmpData data = GetSnmpAdaptor().SendGet((SnmpTarget)target, mib);

            if (data.OpStatus == OperationStatus.Timeout)
                throw new AccountControllerException("Timeout expired.", OperationStatusInfo.TimeOut);

            if (data.ErrorStatus == 0)
            {
                SnmpValue val = data.ToValue(0);

                if (val != null)
                {
                    intResult = (int)val.Num;
                }
            }

            return intResult;
        }

        /// <summary>
        /// SendGetBytesMessage
        /// </summary>
        /// <param name="key"></param>
        protected byte[] SendGetBytesMessage(string key)
        {
            // Returns the raw octets, or null on a failed read or missing value. OpStatus is not
            // checked, so a timeout surfaces only as a null result.
            byte[] result = null;
            UTF8Encoding encoding = new UTF8Encoding();
            string mib = mibDictionary[key];

            SnmpData data = GetSnmpAdaptor().SendGet((SnmpTarget)target, mib);

            if (data.ErrorStatus == 0)
            {
                SnmpValue val = data.ToValue(0);

                if (val != null)
                {
                    result = val.Octet;
                }
            }

            return result;
        }

        /// <summary>
        /// SendGetBytesMessage
        /// </summary>
        /// <param name="key"></param>
        /// <param name="index"></param>
        protected byte[] SendGetBytesMessage(string key, int index)
        {
            byte[] result = null;
            UTF8Encoding encoding = new UTF8Encoding();
            // This is the indexed form of the byte read. A failed read likewise returns null.
            string mib = mibDictionary[key] + "." + index.ToString();

            SnmpData data = GetSnmpAdaptor().SendGet((SnmpTarget)target, mib);

            if (data.ErrorStatus == 0)
            {
                SnmpValue val = data.ToValue(0);

                if (val != null)
                {
                    result = val.Octet;
                }
            }
            return result;
        }

        /// <summary>
        /// SendGetIntMessage
        /// </summary>
        /// <param name="key"></param>
        /// <param name="index"></param>
        protected int SendGetIntMessage(string key, int index)
        {
            int intResult = -1;
            // The key is resolved through the indexer and the index is appended. The method
            // returns -1 on error or a missing value and throws on timeout.
            string mib = mibDictionary[key] + "." + index.ToString();

            SnmpData data = GetSnmpAdaptor().SendGet((SnmpTarget)target, mib);

            if (data.OpStatus == OperationStatus.Timeout)
                throw new AccountControllerException("Timeout expired.", OperationStatusInfo.TimeOut);

            if (data.ErrorStatus == 0)
            {
                SnmpValue val = data.ToValue(0);
                if (val != null)
                {
                    intResult = (int)val.Num;
                }
            }

            return intResult;
        }


        /// <summary>
        /// SNMP Adaptor
        /// </summary>
        protected static ISnmpAdaptor GetSnmpAdaptor()
        {
            // The adaptor is fetched from the factory singleton on every request rather than being
            // stored in a field.
            return AdaptorFactory.Instance.GetSnmpAdaptor();
        }

        /// <summary>
        /// A value of -1 marks that the target's original timeout and retry count have not been
        /// captured yet.
        /// </summary>
        int orgTimeoutTime = -1;

        int orgRetry = -1;

        /// <summary>
        /// SNMP
        /// </summary>
        ///
        /// <param name="pTimeOut">Timeout</param>
        /// <param name="pRetries">Retry</param>
        protected void setTimeoutSettings(int pTimeOut, int pRetries)
        {
            // The first call saves the target's timeout and retry count, capping a timeout of
            // 30000 or more at 29000 and raising a retry count of 0 or less to 1. Each call then
            // applies the larger of the requested and saved values. For example, timeout 5000 and
            // retry 0 with a call of (20000, 1) saves 5000 and 1 and applies 20000 and 1.
            if (target as SnmpTarget != null)
            {
                // Originals are captured only once per instance, so a second call does not save
                // the already raised values as the originals.
                if (orgTimeoutTime == -1)
                {
                    if (((SnmpTarget)target).Timeout >= 30000)
                    {
                        orgTimeoutTime = 29000;
                    }
                    else
                    {
                        orgTimeoutTime = ((SnmpTarget)target).Timeout;
                    }

                    if (((SnmpTarget)target).Retry <= 0)
                    {
                        orgRetry = 1;
                    }
                    else
                    {
                        orgRetry = ((SnmpTarget)target).Retry;
                    }
                }

                ((SnmpTarget)target).Timeout = Math.Max(pTimeOut, orgTimeoutTime);
                ((SnmpTarget)target).Retry = Math.Max(pRetries, orgRetry);
            }
        }

        protected void restoreTimeoutSettings()
        {
            // Does nothing if setTimeoutSettings never captured values. It writes back the saved
            // values, not the target's exact earlier ones: a timeout of 35000 comes back as 29000,
            // and a retry count of 0 comes back as 1. orgTimeoutTime is not reset, so later calls
            // keep reusing the same saved values.
            if (target as SnmpTarget != null && orgTimeoutTime != -1)
            {
                ((SnmpTarget)target).Timeout = orgTimeoutTime;
                ((SnmpTarget)target).Retry = orgRetry;
            }
        }

        /// <summary>
        /// To send TCP Message
        /// </summary>
        protected static ITcpAdaptor GetTcpAdaptor()
        {
            return AdaptorFactory.Instance.GetTcpAdaptor();

        }

        /// <summary>
        /// The parameter is a key and is replaced by its mibDictionary payload. Both the connect
        /// result and the write's ErrorStatus are mapped the same way: 2 means timeout and 1 means
        /// a communication error, each thrown as AccountControllerException. The method returns
        /// true only when neither occurs.
        /// </summary>
        protected bool SendSetTCPMessage(string message)
        {
            ITcpAdaptor adaptor = GetTcpAdaptor();

            try
            {
                message = mibDictionary[message];

                int connectionResult = adaptor.Connect(tcpParams);

                if (connectionResult == 2)
                    throw new AccountControllerException("Timeout expired.", OperationStatusInfo.TimeOut);
                else if (connectionResult == 1)
                    throw new AccountControllerException("Unexpected response from the device.",
                        OperationStatusInfo.MachineCommunicationError);

                int result = adaptor.Write(message).ErrorStatus;

                if (result == 2)
                    throw new AccountControllerException("Timeout expired.", OperationStatusInfo.TimeOut);

                else if (result == 1)
                    throw new AccountControllerException("Unexpected response from the device.",
                        OperationStatusInfo.MachineCommunicationError);

            }
            finally
            {
                // Disconnect always runs, even when the lookup or Connect threw. Any exception
                // from Disconnect is logged and swallowed so it cannot replace the original error.
                try
                {
                    adaptor.Disconnect();
                }
                catch (Exception ex)
                {
                    LogWriter.LogDebug("BaseTcpOperator -> SendSetMessage  exception : " + ex.Message + "  " + ex.StackTrace);
                }
            }

            return true;
        }

        /// <summary>
        /// wakeup device.
        /// </summary>
        protected void wakeup(AccountModel accountModel)
        {
            // A sleeping device goes through a wake-up path chosen by model group. A device that
            // is awake but printing causes an exception, and otherwise the method returns without
            // changes.
            LogWriter.LogDebug("Check Sleep or not?");
            // Both values are read before branching. A failed read returns -1, which is not 0, so
            // a device that cannot be read is treated as awake.
            int consoleOnTimeResult = SendGetIntMessage(CONSOLE_ON_TIME_I);
            int printerStatus = SendGetIntMessage(PRINTER_STATUS_I);

            //If the device is sleeping => Wake Up
            if (consoleOnTimeResult == 0)
            {
                LogWriter.LogDebug("The device is Sleeping and Send wake up command");
                // For these groups, a TCP command is sent, then each of up to 12 passes sleeps 5 s
                // and re-reads a readiness value. A break ends the wait. On the twelfth pass (i ==
                // 11) the group's failure exception is thrown, so the wait lasts at most about 60
                // s plus request time.
                if (accountModel.ModelGroup == MF008 || accountModel.ModelGroup == MF014 || accountModel.ModelGroup == CP011 ||
                    accountModel.ModelGroup == MF028 || accountModel.ModelGroup == MF030 || accountModel.ModelGroup == CP015)
                {
                    //Send TCP command to wakeup the device
                    SendSetTCPMessage(TCP_COMMAND);

                    for (int i = 0; i < 12;++i) //Wait for 60 sec(5sec/one loop);
                    {
                        LogWriter.LogDebug("Wake up Waite num = " + i.ToString());
                        System.Threading.Thread.Sleep(waitForWakeUp); //Wait for 5sec

                        if (accountModel.ModelGroup == MF009)
                        {
                            if (SendGetIntMessage(ACCOUNT_STORAGE_STATUS_I) == 1)
                            {
                                LogWriter.LogDebug("Wake up is OK");
                                break;
                            }
                            else if (i == 11) //Timeout (60sec has passed)
                            {
                                LogWriter.LogError("Can't Wake Up");
                                throw new AccountOperatorException("exc_sleeping", OperationStatusInfo.MachineSleeping);
                            }
                        }
                        else
                        {
                            if (SendGetIntMessage(CONSOLE_ON_TIME_I) != 0)
                            {
                                LogWriter.LogDebug("Wake up is OK");
                                break;
                            }
                            else if (i == 11) //Timeout (60sec has passed)
                            {
                                LogWriter.LogError("Can't Wake Up");
                                throw new AccountOperatorException("exc_notready", OperationStatusInfo.MachineNotReady);
                            }
                        }
                    }
                }
                else if (accountModel.ModelGroup == MF012 || accountModel.ModelGroup == MF013 || accountModel.ModelGroup == MF009 || accountModel.ModelGroup == MF029)
                {
                    // Writes 2 to the storage status. A false return, meaning the device rejected
                    // the set, throws MachineSleeping at once. Otherwise the status is polled
                    // every 5 s until it reads 1, with the same 12-pass limit.
                    bool timeOutCheck = SendSetMessage(ACCOUNT_STORAGE_STATUS_I, 2);

                    if (timeOutCheck)
                    {
                        //Try to check AC Hold 12 times (1min)
                        for (int i = 0; i < 12; ++i)
                        {
                            System.Threading.Thread.Sleep(waitForAccountStatus); //W8 for 5sec

                            if (SendGetIntMessage(ACCOUNT_STORAGE_STATUS_I) == 1)
                            {
                                LogWriter.LogDebug("Wake up is OK");
                                break;
                            }
                            else if (i == 11) //Timeout (60sec has passed)
                            {
                                LogWriter.LogError("Can't Wake Up");
                                throw new AccountOperatorException("exc_sleeping", OperationStatusInfo.MachineSleeping);
                            }
                        }
                    }
                    else //AC HOLD error
                    {
                        LogWriter.LogError("Can't Wake Up");
                        throw new AccountOperatorException("exc_sleeping", OperationStatusInfo.MachineSleeping);
                    }
                }
                else //other models: extend timeout
                {
                    // Other groups get no wake-up command; their SNMP timeout is raised to at
                    // least 20000 ms and retry to at least 1. The raised settings stay on the
                    // shared target until restoreTimeoutSettings is called.
                    setTimeoutSettings(20000, 1);
                }
            }
            else if (printerStatus == 4) //printInfo == 4 (Print)
            {
                LogWriter.LogError("Printing...");
                throw new AccountOperatorException("exc_printing", OperationStatusInfo.MachinePrinting);
            }

            else
            {
                LogWriter.LogDebug("Not Sleeping and Printing");
            }
        }
        #endregion --Method--
	}
}
