using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using OBROVIK.Utility.Ioc;
using VELRITIX.AccessDevice.AddressBookController.Exceptions;
using VELRITIX.AccessDevice.AddressBookController.ModelHandling;
using VELRITIX.Utility.DomainModel.AddressBook;
using VELRITIX.AccessDevice.DeviceController.Core.Common;

namespace VELRITIX.AccessDevice.AddressBookController.Operators
{
    public class AddrBookOp : BaseOp
    {
        #region Consts
        #region EconomyAddrBook
        private static readonly Lazy<ILogger<AddrBookOp>> lazyLogger = IoC.Instance().GetLazy<ILogger<AddrBookOp>>();

        public static ILogger<AddrBookOp> Log => lazyLogger.Value;
        //miscellaneous
        const string OID_kmAddrGrpMbrDataSize /*         */ = ".1.3.6.1.4.1.1347.42.23.1.2.0";
        const string OID_kmAddrPersonalTotalCount /*     */ = ".1.3.6.1.4.1.1347.42.23.1.4.0";
        const string OID_kmAddrGrpTotalCount /*          */ = ".1.3.6.1.4.1.1347.42.23.1.5.0";
        const string OID_kmAddrPersonalIDcheckMin /*     */ = ".1.3.6.1.4.1.1347.42.23.1.10.0";
        const string OID_kmAddrGrpIDcheckMin /*          */ = ".1.3.6.1.4.1.1347.42.23.1.11.0";
        const string OID_kmAddrPersonalIDdel /*          */ = ".1.3.6.1.4.1.1347.42.23.1.12.0";
        const string OID_kmAddrGrpIDdel /*               */ = ".1.3.6.1.4.1.1347.42.23.1.13.0";
        const string OID_kmAddrUserlDcheckMin /*         */ = ".1.3.6.1.4.1.1347.42.23.1.15.0";
        const string OID_kmAddrUserIDtoIndexSetUserID /* */ = ".1.3.6.1.4.1.1347.42.23.1.22.0";
        const string OID_kmAddrGetUserIDtoIndexGetIndex /*   */ = ".1.3.6.1.4.1.1347.42.23.1.23.0";
        const string OID_kmAddrPersonalCreateByUserID /*     */ = ".1.3.6.1.4.1.1347.42.23.1.24.0";
        const string OID_kmAddrGrpCreateByUserID /*          */ = ".1.3.6.1.4.1.1347.42.23.1.25.0";
        const string OID_kmAddrPersonalStartIndexNum /*      */ = ".1.3.6.1.4.1.1347.42.23.1.20";
        const string OID_kmAddrPersonalIDindexMax /*         */ = ".1.3.6.1.4.1.1347.42.23.1.18.0";
        const string OID_kmAddrGrpStartIndexNum /*           */ = ".1.3.6.1.4.1.1347.42.23.1.21";
        const string OID_kmAddrGrpIDindexMax /*              */ = ".1.3.6.1.4.1.1347.42.23.1.19.0";

        protected static string OID_kmAddrPersonalIDcheck(int x) => ".1.3.6.1.4.1.1347.42.23.2.1.1.1.2." + x;
        protected static string OID_kmAddrPersonalUserID(int x) => ".1.3.6.1.4.1.1347.42.23.2.1.1.1.5." + x;
        protected static string OID_kmAddrPersonalName(int x) => ".1.3.6.1.4.1.1347.42.23.2.1.1.1.3." + x;
        protected static string OID_kmAddrPersonalKana(int x) => ".1.3.6.1.4.1.1347.42.23.2.1.1.1.4." + x;
        protected static string OID_kmAddrSendCorpName(int x) => ".1.3.6.1.4.1.1347.42.23.2.2.1.1.2." + x + ".1";
        protected static string OID_kmAddrSendPostName(int x) => ".1.3.6.1.4.1.1347.42.23.2.2.1.1.3." + x + ".1";
        protected static string OID_kmAddrSendAddrName(int x) => ".1.3.6.1.4.1.1347.42.23.2.2.1.1.4." + x + ".1";
        protected static string OID_kmAddrSendKeisyouSupport() => "1.3.6.1.4.1.1347.42.23.2.2.1.1.5";
        protected static string OID_kmAddrSendKeisyou(int x) => ".1.3.6.1.4.1.1347.42.23.2.2.1.1.5." + x + ".1";
        protected static string OID_kmAddrEmailAddr(int x) => ".1.3.6.1.4.1.1347.42.23.2.6.1.1.2." + x + ".1";
        protected static string OID_kmAddrFTPpathName(int x) => ".1.3.6.1.4.1.1347.42.23.2.3.1.1.2." + x + ".1";
        protected static string OID_kmAddrFTPaddr(int x) => ".1.3.6.1.4.1.1347.42.23.2.3.1.1.3." + x + ".1";
        protected static string OID_kmAddrFTPportNum(int x) => ".1.3.6.1.4.1.1347.42.23.2.3.1.1.4." + x + ".1";
        protected static string OID_kmAddrFTPLoginName(int x) => ".1.3.6.1.4.1.1347.42.23.2.3.1.1.5." + x + ".1";
        protected static string OID_kmAddrFTPLoginPasswd(int x) => ".1.3.6.1.4.1.1347.42.23.2.3.1.1.6." + x + ".1";
        protected static string OID_kmAddrSMBpathName(int x) => ".1.3.6.1.4.1.1347.42.23.2.4.1.1.2." + x + ".1";
        protected static string OID_kmAddrSMBaddr(int x) => ".1.3.6.1.4.1.1347.42.23.2.4.1.1.3." + x + ".1";
        protected static string OID_kmAddrSMBLoginName(int x) => ".1.3.6.1.4.1.1347.42.23.2.4.1.1.5." + x + ".1";
        protected static string OID_kmAddrSMBLoginPasswd(int x) => ".1.3.6.1.4.1.1347.42.23.2.4.1.1.6." + x + ".1";
        protected static string OID_kmAddrSMBportNum(int x) => ".1.3.6.1.4.1.1347.42.23.2.4.1.1.4." + x + ".1";
        protected static string OID_kmAddrFaxTable() => "1.3.6.1.4.1.1347.42.23.2.5";
        protected static string OID_kmAddrFaxNumber(int x) => ".1.3.6.1.4.1.1347.42.23.2.5.1.1.2." + x + ".1";
        protected static string OID_kmAddrFaxCommSpeed(int x) => ".1.3.6.1.4.1.1347.42.23.2.5.1.1.3." + x + ".1";
        protected static string OID_kmAddrFaxEcm(int x) => ".1.3.6.1.4.1.1347.42.23.2.5.1.1.4." + x + ".1";
        protected static string OID_kmAddrFaxFcdSubAddr(int x) => ".1.3.6.1.4.1.1347.42.23.2.5.1.1.5." + x + ".1";
        protected static string OID_kmAddrFaxFcdPasswd(int x) => ".1.3.6.1.4.1.1347.42.23.2.5.1.1.6." + x + ".1";
        protected static string OID_kmAddrFaxCodedKeyId(int x) => ".1.3.6.1.4.1.1347.42.23.2.5.1.1.7." + x + ".1";
        protected static string OID_kmAddrFaxCodedKeyIdEnable(int x) => ".1.3.6.1.4.1.1347.42.23.2.5.1.1.8." + x + ".1";
        protected static string OID_kmAddrFaxCodedBoxId(int x) => ".1.3.6.1.4.1.1347.42.23.2.5.1.1.9." + x + ".1";
        protected static string OID_kmAddrFaxCodedBoxIdEnable(int x) => ".1.3.6.1.4.1.1347.42.23.2.5.1.1.10." + x + ".1";
        protected static string OID_kmAddrInetFaxTable() => "1.3.6.1.4.1.1347.42.23.2.7";
        protected static string OID_kmAddrInetFaxAddress(int x) => ".1.3.6.1.4.1.1347.42.23.2.7.1.1.2." + x + ".1";
        protected static string OID_kmAddrInetFaxMode(int x) => ".1.3.6.1.4.1.1347.42.23.2.7.1.1.3." + x + ".1";
        protected static string OID_kmAddrInetFaxResolution(int x) => ".1.3.6.1.4.1.1347.42.23.2.7.1.1.4." + x + ".1";
        protected static string OID_kmAddrInetFaxFileType(int x) => ".1.3.6.1.4.1.1347.42.23.2.7.1.1.5." + x + ".1";
        protected static string OID_kmAddrInetFaxDataSize(int x) => ".1.3.6.1.4.1.1347.42.23.2.7.1.1.6." + x + ".1";

        const string OID_kmFaxEncryptionKey = "1.3.6.1.4.1.1347.45.5.4.1.2.4";
        const string OID_kmFaxDeviceSettingInfo = "1.3.6.1.4.1.1347.45.8.1.1.16";

        protected static string OID_kmAddrGrpIDcheck(int x) => ".1.3.6.1.4.1.1347.42.23.3.1.1.1.2." + x;
        protected static string OID_kmAddrGrpUserID(int x) => ".1.3.6.1.4.1.1347.42.23.3.1.1.1.6." + x;
        protected static string OID_kmAddrGrpMbrDelete(int x) => ".1.3.6.1.4.1.1347.42.23.3.1.1.1.8." + x;
        protected static string OID_kmAddrGrpName(int x) => ".1.3.6.1.4.1.1347.42.23.3.1.1.1.4." + x;
        protected static string OID_kmAddrGrpKana(int x) => ".1.3.6.1.4.1.1347.42.23.3.1.1.1.5." + x;

        protected static string OID_kmAddrGrpMbrFTPid(int x) => ".1.3.6.1.4.1.1347.42.23.3.2.1.1.2." + x + ".1.1";
        protected static string OID_kmAddrGrpMbrSMBid(int x) => ".1.3.6.1.4.1.1347.42.23.3.2.2.1.2." + x + ".1.1";
        protected static string OID_kmAddrGrpMbrFaxId(int x) => OID_kmAddrGrpMbrFaxId(x, 1);
        protected static string OID_kmAddrGrpMbrFaxId(int x, int block) => ".1.3.6.1.4.1.1347.42.23.3.2.3.1.2." + x + ".1." + block;
        protected static string OID_kmAddrGrpMbrEmailId(int x) => ".1.3.6.1.4.1.1347.42.23.3.2.4.1.2." + x + ".1.1";
        protected static string OID_kmAddrGrpMbrIFaxId(int x) => ".1.3.6.1.4.1.1347.42.23.3.2.5.1.2." + x + ".1.1";
        #endregion EconomyAddrBook
        #endregion Consts
        #region Member Variables
        private SecurityOp _secOp;

        private AddressBookModel _model;

        private Dictionary<int, int> dictPersonalIndexes;
        private Dictionary<int, int> dictGroupIndexes;
        private int m_ByteArrayLength;
        private List<int> availableEncryptionKeys;

        protected bool isKeisyouSupported;
        protected bool isIFaxSupported;
        protected bool isFaxSupported;
        protected bool isFaxInstalled;
        protected bool isFaxEncriptionVisible;
        #endregion Member Variables
        #region Properties
        private int _mbrDataSize = 2;
        private int contactInnerMax = -1;
        private int grpInnerMax = -1;
        #endregion
        #region public methods
        public AddrBookOp(SecurityOp secOp, DeviceAddressBookController Parent)
            : base(Parent)
        {
            _secOp = secOp;
        }

        public bool IsIFaxSupported
        {
            get
            {
                return isIFaxSupported;
            }
            set
            {
                isIFaxSupported = value;
            }
        }


        public bool IsFaxSupported
        {
            get
            {
                return isFaxSupported;
            }
            set
            {
                isFaxSupported = value;
            }
        }

        public bool IsFaxInstalled
        {
            get
            {
                return isFaxInstalled;
            }
            set
            {
                isFaxInstalled = value;
            }
        }


        public bool IsKeisyouSupported
        {
            get
            {
                return isKeisyouSupported;
            }
            set
            {
                isKeisyouSupported = value;
            }
        }

        public bool IsFaxEncriptionVisible
        {
            get
            {
                return isFaxEncriptionVisible;
            }
            set
            {
                isFaxEncriptionVisible = value;
            }
        }

        /// <summary>
        /// Builds the maps from contact and group numbers to their 1-based sequence positions. For
        /// every generation except WC1, the method only refreshes the capability flags and returns
        /// early, leaving both maps empty. The maps are then filled on demand by
        /// GetPersonTOCByIndex and GetGroupTOCByIndex.
        /// </summary>
        public bool InitialLoad()
        {
            Log.LogTrace("InitialLoad(): Device generation = {0}", Parent.GetDeviceGeneration());

            dictPersonalIndexes = new Dictionary<int, int>();
            dictGroupIndexes = new Dictionary<int, int>();
            availableEncryptionKeys = null;
            // Encryption keys are re-read on every load because the cache was cleared just above.
            GetAvailableEnkryptionKeys(); //get keys in any case

            if (Parent.GetDeviceGeneration() != AddressBookModel.DeviceGenerations.WC1)
            {
                isIFaxSupported = CheckIsIFaxSupported();
                isKeisyouSupported = CheckIsKeisyouSupported();
                isFaxSupported = CheckIsFaxSupported();
                isFaxEncriptionVisible = CheckIsFaxEncriptionVisible();
                return true;
            }
            else
            {
                // This check can never be true inside the WC1 branch, so the reset is never
                // reached here.
                if (Parent.GetDeviceGeneration() != AddressBookModel.DeviceGenerations.WC1)
                    reinitContactIndex();
            }

            int rec_count = GetPersonRecordsTotal();

            // Record slots can be sparse, so the loop walks sequence numbers upward until it has
            // found as many used slots as the device reports. If the device reports more records
            // than it actually has in use, this loop never ends.
            int seq_num = 1;

            while (rec_count > 0)
            {
                int persIndex;
                if (Parent.GetDeviceGeneration() != AddressBookModel.DeviceGenerations.WC1)
                {
                    int recalcIndex = recalculateContactIndex(seq_num);
                    persIndex = GetPersonNumberByIndex(recalcIndex); // WC2/WC3
                }
                else
                    persIndex = GetPersonNumberByIndex(seq_num);    // для WC1 свои индексы

                if (persIndex != -1)
                {
                    // The map is keyed by contact number and holds the sequence position. Add
                    // throws if the device reports the same number in two slots.
                    dictPersonalIndexes.Add(persIndex, seq_num);
                    rec_count--;
                }
                seq_num++;
            }
            if (Parent.GetDeviceGeneration() != AddressBookModel.DeviceGenerations.WC1)
                reinitContactIndex();

            // с группами
            if (Parent.GetDeviceGeneration() != AddressBookModel.DeviceGenerations.WC1)
                reinitGroupIndex();

            rec_count = GetGroupRecordsTotal();
            seq_num = 1;

            while (rec_count > 0)
            {
                int grpIndex;
                if (Parent.GetDeviceGeneration() != AddressBookModel.DeviceGenerations.WC1)
                {
                    int recalcIndex = recalculateGroupIndex(seq_num);
                    grpIndex = GetGroupNumberByIndex(recalcIndex);// WC2/WC3
                }
                else
                    grpIndex = GetGroupNumberByIndex(seq_num);  // для WC1 свои индексы

                if (grpIndex != -1)
                {
                    dictGroupIndexes.Add(grpIndex, seq_num);
                    rec_count--;
                }
                seq_num++;
            }
            if (Parent.GetDeviceGeneration() != AddressBookModel.DeviceGenerations.WC1)
                reinitGroupIndex();

            Log.LogInformation("AddrBookOp.InitialLoad(): Inited {0} contacts and {1} groups", dictPersonalIndexes.Count, dictGroupIndexes.Count);

            // Capability flags are checked only after the scan, so the scan itself does not depend
            // on them.
            isIFaxSupported = CheckIsIFaxSupported();
            isFaxSupported = CheckIsFaxSupported();
            isKeisyouSupported = CheckIsKeisyouSupported();
            isFaxEncriptionVisible = CheckIsFaxEncriptionVisible();
            Log.LogDebug("AddrBookOp.InitialLoad(): Finished");
            return true;
        }

        /// <summary>
        /// Overwrites the FTP and SMB password fields of each contact slot with "1". The loop stops
        /// at the first contact whose write fails, and any exception is swallowed, so the caller
        /// never learns about a partial result.
        /// </summary>
        public void tryToDeleteAllGryobParols()
        {
            try
            {
                int count = GetPersonRecordsCount();

                int error = 0;

                for (int i = 1; i <= count; i++)
                {
                    // The OIDs below are built from the in-page index returned for the sequence
                    // number i.
                    int num = recalculateContactIndex(i);

                    // FTP password
                    if (!SendSetMessage(OID_kmAddrFTPLoginPasswd(num), "1"))
                    {
                        error++;
                    }

                    // SMB password
                    if (!SendSetMessage(OID_kmAddrSMBLoginPasswd(num), "1"))
                    {
                        error++;
                    }

                    if (error > 0)
                        break;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Every WC2/WC3/GDI read or write of a contact goes through this method. Callers pass a
        /// logical sequence number, not an OID index. A ContactInnerMax of 0 would divide by zero
        /// here.
        /// </summary>
        protected int recalculateContactIndex(int index)
        {
            int innerMax = ContactInnerMax;

            Log.LogDebug("AddrBookOp.recalculateContactIndex(): Recalculate contact index... Needed index = {0}", index);
            // Maps a 1-based logical index onto the device's paged table. Pages hold innerMax
            // records each and start at 1, innerMax+1, 2*innerMax+1 and so on. With innerMax =
            // 100, index 250 gives curStart = 201 and a returned in-page index of 50.
            int curStart = (((index - 1) / innerMax) * innerMax) + 1;
            // The device exposes one page at a time. Its current page start is read first so the
            // start-index write is only sent when the page actually changes.
            int curStartIndex = SendGetIntMessage(OID_kmAddrPersonalStartIndexNum, 0);

            if (curStart != curStartIndex)
            {
                // The page start is only written after unlocking. This method never relocks, so
                // security stays unlocked until a later LockSecurity call.
                _secOp.UnlockSecurity();
                SendSetMessage(OID_kmAddrPersonalStartIndexNum, curStart, 0);
            }
            // The result is the position inside the current page, from 1 to innerMax, and it is
            // what the per-record OIDs are built from. It is only valid until the page start is
            // moved again.
            index = index - curStart + 1;

            Log.LogInformation("AddrBookOp.recalculateContactIndex(): Recalculated. Table index = {0}, current table index = {1}, returned index = {2}", curStart, curStartIndex, index);

            return index;
        }

        /// <summary>
        /// Puts the contact table page back to the first page and relocks security. InitialLoad
        /// calls it before and after scanning, so later lookups start from a known page.
        /// </summary>
        private void reinitContactIndex()
        {
            Log.LogInformation("AddrBookOp.reinitContactIndex(): Reinit contact index to 1");
            _secOp.UnlockSecurity();
            SendSetMessage(OID_kmAddrPersonalStartIndexNum, 1, 0);
            _secOp.LockSecurity();
        }

        private int recalculateGroupIndex(int index)
        {
            int innerMax = GrpInnerMax;

            Log.LogInformation("AddrBookOp.recalculateGroupIndex(): Recalculate group index... Needed index = {0}", index);
            // This uses the same paging arithmetic as contacts but with the group page size. With
            // GrpInnerMax = 50, index 120 gives curStart = 101 and an in-page index of 20.
            int curStart = (((index - 1) / innerMax) * innerMax) + 1;
            int curStartIndex = SendGetIntMessage(OID_kmAddrGrpStartIndexNum, 0);

            if (curStart != curStartIndex)
            {
                _secOp.UnlockSecurity();
                SendSetMessage(OID_kmAddrGrpStartIndexNum, curStart, 0);
            }

            index = index - curStart + 1;

            Log.LogInformation("AddrBookOp.recalculateGroupIndex(): Recalculated. Table index = {0}, current table index = {1}, returned index = {2}", curStart, curStartIndex, index);
            return index;
        }

        /// <summary>
        /// This is the group counterpart of reinitContactIndex. It resets the group page start to 1
        /// and relocks security.
        /// </summary>
        private void reinitGroupIndex()
        {
            Log.LogInformation("AddrBookOp.recalculateGroupIndex(): Reinit group index to 1");
            _secOp.UnlockSecurity();
            SendSetMessage(OID_kmAddrGrpStartIndexNum, 1, 0);
            _secOp.LockSecurity();
        }

        //pre LoadForm init mailbox databse
        public void InitMBR()
        {
            _mbrDataSize = SendGetIntMessage(OID_kmAddrGrpMbrDataSize);
        }

        /// <summary>
        /// Closes the gap left by a deleted record. On paged generations, every record after the
        /// removed position moves down by one. With positions 3, 5 and 7, removing 5 turns 7 into
        /// 6.
        /// </summary>
        private void ReinitPersonsIndexesAfterRemove(int startIndex)
        {
            // The keys are copied into a list first because the values are changed while
            // iterating, and a Dictionary enumerator cannot tolerate that.
            foreach (int key in (new List<int>(dictPersonalIndexes.Keys)))
            {
                var index = dictPersonalIndexes[key];
                if (index > startIndex)
                {
                    dictPersonalIndexes[key] = index -1;
                }
            }
        }

        private void ReinitGroupsIndexesAfterRemove(int startIndex)
        {
            foreach (int key in (new List<int>(dictGroupIndexes.Keys)))
            {
                var index = dictGroupIndexes[key];
                if (index > startIndex)
                {
                    dictGroupIndexes[key] = index - 1;
                }
            }
        }

        public int GetPersonRecordsCount()
        {
            int result = GetPersonRecordsTotal();
            Log.LogTrace("AddrBookOp.GetPersonRecordsCount(): Finished. {0} persons returned.", result);
            return result;
        }

        /// <summary>
        /// Temporarily overrides the SNMP timeout for this query. The finally block restores it
        /// even when the read throws.
        /// </summary>
        public int GetPersonRecordsCount(int snmpTimeout)
        {
            try
            {
                setTimeoutSettings(snmpTimeout, 1);
                int result = GetPersonRecordsTotal();
                Log.LogTrace("AddrBookOp.GetPersonRecordsCount(): Finished. {0} persons returned.", result);
                return result;
            }
            finally
            {
                restoreTimeoutSettings();
            }
        }

        /// <summary>
        /// On paged generations the index is the logical sequence number. The record is read by
        /// that number, and the map is updated from the returned contact number.
        /// </summary>
        public PersonalAddressValue GetPersonTOCByIndex(int index)
        {
            Log.LogTrace("AddrBookOp.GetPersonTOCByIndex(): Request person TOC by index '{0}'", index);
            if (Parent.GetDeviceGeneration() != AddressBookModel.DeviceGenerations.WC1)
            {
                PersonalAddressValue result = GetPersonByIndex(index, true);
                dictPersonalIndexes[result.Id] = index;
                return result;             //"sequentially" order for "incontinuous" array
            }
            else
            {
                // On WC1 the map values are copied out in the dictionary's enumeration order, and
                // the caller's 1-based index picks from that array. An index of 0 or one past
                // Count throws IndexOutOfRangeException.
                int[] arr = new int[dictPersonalIndexes.Count];
                dictPersonalIndexes.Values.CopyTo(arr, 0);
                int itemIndex = arr[index - 1];
                Log.LogTrace("AddrBookOp.GetPersonTOCByIndex(): Try to get person TOC by physical index '{0}'", itemIndex);
                return GetPersonByIndex(itemIndex, true); //"incontinuous" order of items
            }
        }

        public PersonalAddressValue GetPersonAddress(int id)
        {
            Log.LogTrace("AddrBookOp.GetPersonAddress(): Request person by number '{0}'", id);
            try
            {
                // Any device error is rethrown as a read failure for this contact. A number that
                // is not in the map falls through to the "reload" error below.
                if (dictPersonalIndexes.ContainsKey(id))
                {
                    Log.LogDebug("AddrBookOp.GetPersonAddress(): Try to return person by index '{0}'", dictPersonalIndexes[id]);
                    return GetPersonByIndex(dictPersonalIndexes[id]);
                }
            }
            catch (Exception e)
            {
                Log.LogError("AddrBookOp.GetPersonAddress(): Exception caught:", e);
                throw new AddressBookControllerException(
                    $"Error reading contact N: {id}.",
                    OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.Failed_AddrBookRead);
            }
            Log.LogWarning("AddrBookOp.GetPersonAddress(): Requested person was not found");
            throw new AddressBookControllerException(
                    "Error finding contact. Please reload contact's list.",
                    OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.Failed_AddrBookRead);
        }

        public bool SetPersonAddress(PersonalAddressValue addr)
        {
            if (dictPersonalIndexes.ContainsKey(addr.Id))
            {
                Log.LogTrace("AddrBookOp.SetPersonAddress(): Try to set person by index '{0}'", dictPersonalIndexes[addr.Id]);
                Log.LogTrace("AddrBookOp.SetPersonAddress(): Person contact to set:", addr);
                return SetPersonByIndex(addr, dictPersonalIndexes[addr.Id]);
            }

            Log.LogWarning("AddrBookOp.SetPersonAddress(): Cannot find person to set by ID '{0}'", addr.Id);
            throw new AddressBookControllerException(
                    "Error finding contact. Please reload contact's list.",
                    OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.Failed_AddrBookRead);
        }

        /// <summary>
        /// Unlike SetPersonAddress, this routes to SetForcePersonByIndex, which skips empty fields
        /// instead of writing them. It is used right after creation.
        /// </summary>
        public bool SetForcePersonAddress(PersonalAddressValue addr)
        {
            if (dictPersonalIndexes.ContainsKey(addr.Id))
            {
                Log.LogTrace("AddrBookOp.SetPersonAddress(): Try to set person by index '{0}'", dictPersonalIndexes[addr.Id]);
                Log.LogTrace("AddrBookOp.SetPersonAddress(): Person contact to set:", addr);
                return SetForcePersonByIndex(addr, dictPersonalIndexes[addr.Id]);
            }

            Log.LogWarning("AddrBookOp.SetPersonAddress(): Cannot find person to set by ID '{0}'", addr.Id);
            throw new AddressBookControllerException(
                    "Error finding contact. Please reload contact's list.",
                    OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.Failed_AddrBookRead);
        }

        public int AddPersonAddress(PersonalAddressValue addr)
        {
            DateTime start = DateTime.Now;
            int id = addr.Id;
            // A negative Id asks the device for the lowest free number. Otherwise the number is
            // checked only against the local maps, which can be out of date if they were not
            // loaded.
            if (id < 0)
            {
                id = GetNewID();
                Log.LogTrace("AddrBookOp.AddPersonAddress(): New id is generated: '{0}'", id);
            }
            else if (IsNumberUsed(id))
            {
                Log.LogWarning("AddrBookOp.AddPersonAddress(): ID '{0}' is alredy used.", id);
                throw new AddressBookOperatorException(
                        $"Error adding contact. Number {id} already in use.",
                        OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.Failed_AddrBookContactIdAlreadyInUse);
            }

            Log.LogTrace("AddrBookOp.AddPersonAddress(): Try to add new id to AB...");
            bool result;
            if (Parent.GetDeviceGeneration() == AddressBookModel.DeviceGenerations.WC1)  //WC 1
            {
                Log.LogTrace("AddrBookOp.AddPersonAddress(): Device is WC1");
                addr.Id = id;
                // On WC1 the device reports the lowest free slot. Writing the contact number into
                // that slot is what claims it.
                int index = SendGetIntMessage(OID_kmAddrPersonalIDcheckMin);
                result = SendSetMessage(OID_kmAddrPersonalUserID(index), id);
                if (!result)
                {
                    Log.LogTrace("AddrBookOp.AddPersonAddress(): Add new ID to AB is failed");
                    throw new AddressBookOperatorException(
                                $"Error adding contact. Number {id} already in use.",
                                OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.Failed_AddrBookContactIdAlreadyInUse);
                }

                Log.LogTrace("AddrBookOp.AddPersonAddress(): New index = {0}", index);

                dictPersonalIndexes.Add(id, index);
                Log.LogTrace("AddrBookOp.AddPersonAddress(): Try to set other settings to newly created record...");
                Log.LogTrace("AddrBookOp.AddPersonAddress(): Person record to set:", addr);

                result = SetForcePersonAddress(addr);
            }
            else //WC2/WC3/GDI2/GDI3
            {
                Log.LogTrace("AddrBookOp.AddPersonAddress(): Device is WC2/3");
                var span = new DateTime(DateTime.Now.Ticks - start.Ticks);
                Log.LogTrace("AddrBookOp.AddPersonAddress(): Point #1: {0}:{1}", span.Second, span.Millisecond);

                // The limit is compared with the page size, which this code treats as the contact
                // capacity. An exact match blocks the add, and a count above it does not.
                if (GetPersonRecordsCount() == ContactInnerMax)
                    throw new AddressBookControllerException(
                            string.Format("The maximum number of {0} contacts has been reached.", ContactInnerMax),
                            OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.Failed_AddrBookContactLimitReached);

                if (!SendSetMessage(OID_kmAddrPersonalCreateByUserID, id))
                {
                    Log.LogWarning("AddrBookOp.AddPersonAddress(): The contact '{0}' could not be added", id);
                    throw new AddressBookOperatorException(
                                $"Error adding contact. Number {id} already in use.",
                                OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.Failed_AddrBookContactIdAlreadyInUse);
                }

                // This is the lookup request used to ask the device where a number landed. Byte 0
                // is the record kind (1 for a contact, 2 for a group) and bytes 1-2 hold the
                // number big-endian. Number 300 gives {1, 1, 44}. Numbers above 65535 are
                // truncated to 16 bits.
                byte[] bytes = new byte[3];
                bytes[0] = 1;
                bytes[1] = (byte)(id / 256);
                bytes[2] = (byte)(id % 256);
                span = new DateTime(DateTime.Now.Ticks - start.Ticks);
                Log.LogTrace("AddrBookOp.AddPersonAddress(): Point #2: {0}:{1}", span.Second, span.Millisecond);
                SendSetMessage(OID_kmAddrUserIDtoIndexSetUserID, bytes);

                span = new DateTime(DateTime.Now.Ticks - start.Ticks);
                Log.LogTrace("AddrBookOp.AddPersonAddress(): Point #3: {0}:{1}", span.Second, span.Millisecond);
                byte[] value = SendGetBytesMessage(OID_kmAddrGetUserIDtoIndexGetIndex);

                // The reply carries the index big-endian in bytes 1-2, so {x, 0, 12} gives 12. A
                // reply shorter than 3 bytes throws.
                int recalcIndex = value[1] * 256 + value[2];
                span = new DateTime(DateTime.Now.Ticks - start.Ticks);
                Log.LogTrace("AddrBookOp.AddPersonAddress(): Point #4: {0}:{1}", span.Second, span.Millisecond);
                Log.LogTrace("AddrBookOp.AddPersonAddress(): New index = {0}", recalcIndex);

                // The device's index is stored as the sequence position and then used by
                // SetForcePersonByIndex. If the number is already in the map, Add throws after the
                // record was created on the device.
                dictPersonalIndexes.Add(id, recalcIndex);
                Log.LogTrace("AddrBookOp.AddPersonAddress(): Try to set other settings to newly created record...");
                Log.LogTrace("AddrBookOp.AddPersonAddress(): Person record to set:", addr);

                result = SetForcePersonByIndex(addr, recalcIndex);

                span = new DateTime(DateTime.Now.Ticks - start.Ticks);
                Log.LogTrace("AddrBookOp.AddPersonAddress(): Point #5: {0}:{1}", span.Second, span.Millisecond);
            }
            if (!result)
            {
                Log.LogError("AddrBookOp.AddPersonAddress(): Add operation was failed");
                throw new AddressBookOperatorException(
                        "Error adding address. Unexpected response from the device.",
                        OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.Failed);
            }
            return id;
        }

        public bool DeletePersonAddress(int id)
        {
            //use the increased value in order to wait more
            Log.LogTrace("AddrBookOp.DeletePersonAddress(): id = {0}", id);
            bool res = false;
            try
            {
                // Deletion can be slow on the device, so the timeout is raised to 60 s and always
                // restored in finally.
                setTimeoutSettings(60000, 1); // 1 minute
                res = SendSetMessage(OID_kmAddrPersonalIDdel, id);
            }
            catch (Exception exc)
            {
                // `throw exc` resets the stack trace to this line.
                throw exc;
            }
            finally
            {
                restoreTimeoutSettings();
            }
            if (!res)
            {
                Log.LogError("AddrBookOp.DeletePersonAddress(): Record was NOT removed");
                throw new AddressBookControllerException(
                        "Error removing contacts.",
                        OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.Failed_AddrBookContactRemove);
            }

            // The device has already deleted the record at this point. A missing map entry is only
            // logged, and the method still reports success.
            if (dictPersonalIndexes.ContainsKey(id))
            {
                // Only paged generations shift later positions down. WC1 positions are physical
                // slots and stay where they are.
                if (Parent.GetDeviceGeneration() != AddressBookModel.DeviceGenerations.WC1)
                    ReinitPersonsIndexesAfterRemove(dictPersonalIndexes[id]);
                dictPersonalIndexes.Remove(id);
            }
            else
            {
                Log.LogWarning("AddrBookOp.DeletePersonAddress(): Person Id to remove not found");
            }

            Log.LogTrace("AddrBookOp.DeletePersonAddress(): Record was removed successfully");
            return res;
        }

        public int GetGroupRecordsCount()
        {
            int cnt = GetGroupRecordsTotal();
            Log.LogTrace("AddrBookOp.GetGroupRecordsCount(): {0} persons returned", cnt);
            return cnt;
        }

        public GroupAddressValue GetGroupTOCByIndex(int index)
        {
            Log.LogTrace("AddrBookOp.GetGroupTOCByIndex(): Request group TOC by index {0}", index);
            if (Parent.GetDeviceGeneration() != AddressBookModel.DeviceGenerations.WC1)
            {
                GroupAddressValue result = GetGroupByIndex(index, true);
                dictGroupIndexes[result.Id] = index;
                return result;               //"incontinuous" array => "sequentially" order
            }
            else
            {
                // As for contacts, WC1 picks from the map values in enumeration order, and the
                // index is 1-based.
                int[] arr = new int[dictGroupIndexes.Count];
                dictGroupIndexes.Values.CopyTo(arr, 0);
                int itemIndex = arr[index - 1];
                Log.LogTrace("AddrBookOp.GetGroupTOCByIndex(): Try to get group TOC by physical index {0}", itemIndex);
                return GetGroupByIndex(itemIndex, true);     //"continuous" order
            }
        }

        public GroupAddressValue GetGroupAddress(int id)
        {
            Log.LogTrace("AddrBookOp.GetGroupTOCByIndex(): Request group by number {0}", id);
            try
            {
                if (dictGroupIndexes.ContainsKey(id))
                {
                    Log.LogTrace("AddrBookOp.GetGroupTOCByIndex(): Try to return group by index {0}", dictGroupIndexes[id]);
                    return GetGroupByIndex(dictGroupIndexes[id]);
                }
            }
            catch (Exception e)
            {
                Log.LogError("AddrBookOp.GetGroupTOCByIndex(): Exception caught:", e);
                throw new AddressBookControllerException(
                        $"Error reading group N: {id}.",
                        OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.Failed_AddrBookGroupRead);
            }
            Log.LogTrace("AddrBookOp.GetGroupTOCByIndex(): Requested group was not found");
            throw new AddressBookControllerException(
                    "Error finding group. Please reload group list.",
                    OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.Failed_AddrBookGroupRead);
        }

        /// <summary>
        /// Returns SetGroupByIndex's result when the group is known.
        /// </summary>
        public bool SetGroupAddress(GroupAddressValue ag)
        {
            if (dictGroupIndexes.ContainsKey(ag.Id))
            {
                Log.LogTrace("AddrBookOp.SetGroupAddress(): Try to set group by index {0}", dictGroupIndexes[ag.Id]);
                Log.LogTrace("AddrBookOp.SetGroupAddress(): Person contact to set:", ag);
                return SetGroupByIndex(dictGroupIndexes[ag.Id], ag);
            }
            Log.LogTrace("AddrBookOp.SetGroupAddress(): Cannot find group to set by ID {0}", ag.Id);
            throw new AddressBookControllerException(
                    "Error finding group. Please reload group list.",
                    OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.Failed_AddrBookGroupRead);
        }

        public int AddGroupAddress(GroupAddressValue ag)
        {
            int id = ag.Id;
            if (id < 0)
            {
                // This logs the caller's negative Id, because the new number is assigned on the
                // next line.
                Log.LogTrace("AddrBookOp.AddGroupAddress(): New id is generated: {0}", id);
                id = GetNewID();
            }
            else if (IsNumberUsed(id))
            {
                Log.LogWarning("AddrBookOp.AddGroupAddress(): ID {0} is alredy used", id);
                throw new AddressBookOperatorException(
                        $"Cannot add group. Number {id} already in use.",
                        OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.Failed_AddrBookGrpAddrIdAlreadyInUse);
            }

            Log.LogTrace("AddrBookOp.AddGroupAddress(): Try to add new id to AB...");
            bool result;
            if (Parent.GetDeviceGeneration() == AddressBookModel.DeviceGenerations.WC1)  //WC 1
            {
                Log.LogTrace("AddrBookOp.AddGroupAddress(): Device is WC1");
                ag.Id = id;

                // The lowest free group slot is claimed by writing the group number into it.
                int index = SendGetIntMessage(OID_kmAddrGrpIDcheckMin);
                result = SendSetMessage(OID_kmAddrGrpUserID(index), id);
                if (!result)
                {
                    Log.LogError("AddrBookOp.AddGroupAddress(): Add new ID to AB is failed");
                    throw new AddressBookOperatorException(
                        $"Cannot add group. Number {id} already in use.",
                        OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.Failed_AddrBookGrpAddrIdAlreadyInUse);
                }

                Log.LogTrace("AddrBookOp.AddGroupAddress(): New index = {0}", index);
                dictGroupIndexes.Add(id, index);
                Log.LogTrace("AddrBookOp.AddGroupAddress(): Try to set other settings to newly created record...");
                Log.LogTrace("AddrBookOp.AddGroupAddress(): Group record to set:", ag);
                // On WC1 the final result comes from SetGroupAddress, which reports name and
                // member write failures.
                result = SetGroupAddress(ag);
            }
            else  //WC2/WC3/GDI2/GDI3
            {
                Log.LogTrace("AddrBookOp.AddGroupAddress(): Device is WC2/3");
                if (!SendSetMessage(OID_kmAddrGrpCreateByUserID, id))
                {
                    Log.LogError("AddrBookOp.AddGroupAddress(): The group could not be added");
                    throw new AddressBookOperatorException(
                            $"Cannot add group. Number {id} already in use.",
                            OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.Failed_AddrBookGrpAddrIdAlreadyInUse);
                }

                byte[] bytes = new byte[3];
                // The record kind is 2 for groups. Otherwise the encoding matches the contact
                // lookup: number 300 gives {2, 1, 44}.
                bytes[0] = 2;
                bytes[1] = (byte)(id / 256);
                bytes[2] = (byte)(id % 256);
                SendSetMessage(OID_kmAddrUserIDtoIndexSetUserID, bytes);

                byte[] value = SendGetBytesMessage(OID_kmAddrGetUserIDtoIndexGetIndex);

                int indx = value[1] * 256 + value[2];
                int recalculateIndex = indx;
                Log.LogTrace("AddrBookOp.AddGroupAddress(): New index = {0}", indx);
                dictGroupIndexes.Add(id, indx);
                Log.LogTrace("AddrBookOp.AddGroupAddress(): Try to set other settings to newly created record...");
                Log.LogTrace("AddrBookOp.AddGroupAddress(): Group record to set:", ag);
                result = SetGroupByIndex(recalculateIndex, ag);
            }
            if (!result)
            {
                Log.LogError("AddrBookOp.AddGroupAddress(): Add operation was failed");
                throw new AddressBookOperatorException(
                    "Error adding group. Unexpected response from the device.",
                    OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.Failed);
            }
            return id;
        }

        public bool DeleteGroupAddress(int id)
        {
            //use the increased value in order to wait more
            Log.LogTrace("AddrBookOp.DeleteGroupAddress(): Try to delete record id: {0}", id);
            bool res;
            try
            {
                setTimeoutSettings(60000, 1); // 1 minute
                res = SendSetMessage(OID_kmAddrGrpIDdel, id);
            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                restoreTimeoutSettings();
            }
            if (!res)
            {
                Log.LogTrace("AddrBookOp.DeleteGroupAddress(): Record was NOT removed");
                throw new AddressBookControllerException(
                        "Error removing groups.",
                        OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.Failed_AddrBookGroupRemove);
            }

            if (dictGroupIndexes.ContainsKey(id))
            {
                if (Parent.GetDeviceGeneration() != AddressBookModel.DeviceGenerations.WC1)
                    ReinitGroupsIndexesAfterRemove(dictGroupIndexes[id]);
                dictGroupIndexes.Remove(id);
            }
            else
            {
                Log.LogTrace("AddrBookOp.DeleteGroupAddress(): Group Id to remove not found");
            }
            Log.LogTrace("AddrBookOp.DeleteGroupAddress(): Record was removed successfully");
            return res;
        }

        public List<PersonalAddressValue> GetPersonsTOC()
        {
            return null;
        }

        public List<GroupAddressValue> GetGroupsTOC()
        {
            Log.LogTrace("AddrBookOp.GetGroupsTOC(): Method is obsolete");
            return null;
        }

        internal List<int> GetUnusedIndexes(bool isGroup, bool toAdd)
        {
            if (toAdd)
            {
                // Candidate numbers run from 1 to MaxGroups + MaxPersons. Contact and group
                // numbers share one space, so both maps are removed from it. With toAdd false, the
                // result is always empty.
                int totalCount = Parent.GetModel().MaxGroups + Parent.GetModel().MaxPersons;
                List<int> result = new List<int>(totalCount);
                for (int i = 1; i <= totalCount; i++)
                    result.Add(i);
                foreach (int key in dictPersonalIndexes.Keys)
                    result.Remove(key);
                foreach (int key in dictGroupIndexes.Keys)
                    result.Remove(key);

                return result;
            }

            return new List<int>();
        }

        /// <summary>
        /// Contacts and groups share one numbering, so a number used by either counts as taken.
        /// </summary>
        public bool IsNumberUsed(int number)
        {
            Log.LogTrace("AddrBookOp.IsNumberUsed(): Method is obsolete");
            return (dictPersonalIndexes.ContainsKey(number)
                    || dictGroupIndexes.ContainsKey(number));
        }

        public int GetMinUnusedRecord()
        {
            int id = GetNewID();
            Log.LogTrace("AddrBookOp.GetMinUnusedRecord(): Minumum unused number = {0}", id);
            return id;
        }

        public bool ClearAll()
        {
            bool persDelError = false;
            bool groupDelError = false;
            bool result = false;
            Log.LogTrace("AddrBookOp.ClearAll(): Try to remove persons...");
            try
            {
                setTimeoutSettings(60000, 1); // 1 minute

                // WC1 deletes by contact number straight from the map. The map is not changed
                // while it is iterated.
                if (Parent.GetDeviceGeneration() == AddressBookModel.DeviceGenerations.WC1)
                {
                    foreach (KeyValuePair<int, int> person in dictPersonalIndexes)
                    {
                        result = SendSetMessage(OID_kmAddrPersonalIDdel, person.Key);
                        if (!result)
                        {
                            Log.LogTrace("AddrBookOp.ClearAll(): Cannot remove person record {0}", person.Key);
                            persDelError = true;
                        }
                    }
                }
                else
                {
                    // Paged generations count down from the last position so earlier positions
                    // stay valid while the device compacts the table after each delete. Each
                    // contact number is read back from its slot before deleting it.
                    for (int i = GetPersonRecordsCount(); i > 0; i--)
                    {
                        int index = recalculateContactIndex(i);
                        index = SendGetIntMessage(OID_kmAddrPersonalUserID(index));

                        result = SendSetMessage(OID_kmAddrPersonalIDdel, index);
                        if (!result)
                        {
                            Log.LogTrace("AddrBookOp.ClearAll(): Cannot remove person record {0}", i);
                            persDelError = true;
                        }
                    }
                }
                Log.LogTrace("AddrBookOp.ClearAll(): Try to remove groups...");
                //GROUPS
                if (Parent.GetDeviceGeneration() == AddressBookModel.DeviceGenerations.WC1)
                {
                    foreach (KeyValuePair<int, int> group in dictGroupIndexes)
                    {
                        result = SendSetMessage(OID_kmAddrGrpIDdel, group.Key);
                        if (!result)
                        {
                            Log.LogTrace("AddrBookOp.ClearAll(): Cannot remove group record {0}", group.Key);
                            groupDelError = true;
                        }
                    }
                }
                else
                {
                    for (int i = GetGroupRecordsCount(); i > 0; i--)
                    {
                        int index = recalculateGroupIndex(i);
                        index = SendGetIntMessage(OID_kmAddrGrpUserID(index));

                        result = SendSetMessage(OID_kmAddrGrpIDdel, index);
                        if (!result)
                        {
                            Log.LogTrace("Cannot remove person record " + i.ToString());
                            groupDelError = true;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                restoreTimeoutSettings();
            }
            // Contact errors are reported before group errors. In both cases the method throws
            // before InitialLoad runs, so the maps may still hold deleted entries.
            if (persDelError)
                throw new AddressBookOperatorException(
                        "Error removing contacts.",
                        OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.Failed_AddrBookContactRemove);
            if (groupDelError)
                throw new AddressBookOperatorException(
                        "Error removing groups.",
                        OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.Failed_AddrBookGroupRemove);
            // The maps are rebuilt from the device after a successful clear. The returned value
            // reflects only the last delete call.
            InitialLoad();
            return result;
        }
        #endregion public methods
        #region Private Functions

        #region Device Generation and Caps

        private int GetPersonRecordsTotal()
        {
            return SendGetIntMessage(OID_kmAddrPersonalTotalCount);
        }

        /// <summary>
        /// The page size is read from the device once and cached. The cache is never reset, so a
        /// device swap on the same instance would keep the old page size.
        /// </summary>
        private int ContactInnerMax
        {
            get
            {
                if (contactInnerMax < 0)
                    contactInnerMax = SendGetIntMessage(OID_kmAddrPersonalIDindexMax);
                return contactInnerMax;
            }
        }

        private int GrpInnerMax
        {
            get
            {
                if (grpInnerMax < 0)
                    grpInnerMax = SendGetIntMessage(OID_kmAddrGrpIDindexMax);
                return grpInnerMax;
            }
        }

        public AddressBookModel Model
        {
            get { return _model; }
            set { _model = value; }
        }

        //Contact functions
        private int GetPersonNumberByIndex(int index)
        {
            int number = -1;
            if (SendGetIntMessage(OID_kmAddrPersonalIDcheck(index)) == 1)
            {
                number = SendGetIntMessage(OID_kmAddrPersonalUserID(index));
            }
            else number = -1;

            return number;
        }

        private PersonalAddressValue GetPersonByIndex(int index)
        {
            return GetPersonByIndex(index, false);
        }

        /// <summary>
        /// A slot whose check flag is not 1 is treated as empty and throws. TOC mode reads only the
        /// summary fields. Values are matched to OIDs by their position in the list sent, so both
        /// lists must stay in step.
        /// </summary>
        private PersonalAddressValue GetPersonByIndex(int index, bool isTOC)
        {
            Log.LogTrace("AddrBookOp.GetPersonByIndex(): index = {0}, is TOC record = {1}", index, isTOC);
            if (Parent.GetDeviceGeneration() != AddressBookModel.DeviceGenerations.WC1)
            {
                index = recalculateContactIndex(index);
                Log.LogTrace("AddrBookOp.GetPersonByIndex(): Device is WC2/3, recalculate index. Recalculated index is {0}", index);
            }

            if (SendGetIntMessage(OID_kmAddrPersonalIDcheck(index)) == 1)
            {
                PersonalAddressValue Contact = new PersonalAddressValue(SendGetIntMessage(OID_kmAddrPersonalUserID(index)));
                var oids = new List<string>();
                oids.Add(OID_kmAddrPersonalName(index));
                // GDI3 reads only Name and Kana, and GDI2 reads only Name. Other generations also
                // read e-mail, FTP and SMB hosts.
                if (Parent.GetDeviceGeneration() == AddressBookModel.DeviceGenerations.GDI3)
                {
                    oids.Add(OID_kmAddrPersonalKana(index));
                }
                if (Parent.GetDeviceGeneration() != AddressBookModel.DeviceGenerations.GDI2 && Parent.GetDeviceGeneration() != AddressBookModel.DeviceGenerations.GDI3)
                {
                    oids.Add(OID_kmAddrPersonalKana(index));
                    oids.Add(OID_kmAddrEmailAddr(index));
                    oids.Add(OID_kmAddrFTPaddr(index));
                    oids.Add(OID_kmAddrSMBaddr(index));
                }
                // The fax number is always requested, even where fax support is off.
                oids.Add(OID_kmAddrFaxNumber(index));
                if (isIFaxSupported)
                {
                    oids.Add(OID_kmAddrInetFaxAddress(index));
                }

                if (!isTOC)
                {
                    oids.Add(OID_kmAddrSendCorpName(index));
                    oids.Add(OID_kmAddrSendPostName(index));
                    oids.Add(OID_kmAddrSendAddrName(index));
                    if (isKeisyouSupported)
                        oids.Add(OID_kmAddrSendKeisyou(index));

                    oids.Add(OID_kmAddrFTPpathName(index));
                    oids.Add(OID_kmAddrFTPLoginName(index));
                    oids.Add(OID_kmAddrFTPLoginPasswd(index));
                    oids.Add(OID_kmAddrFTPportNum(index));
                    oids.Add(OID_kmAddrSMBpathName(index));
                    oids.Add(OID_kmAddrSMBLoginName(index));
                    oids.Add(OID_kmAddrSMBLoginPasswd(index));
                    oids.Add(OID_kmAddrSMBportNum(index));
                    oids.Add(OID_kmAddrFaxFcdSubAddr(index));
                    oids.Add(OID_kmAddrFaxFcdPasswd(index));
                    oids.Add(OID_kmAddrFaxCommSpeed(index));
                    oids.Add(OID_kmAddrFaxEcm(index));
                    oids.Add(OID_kmAddrFaxCodedKeyId(index));
                    oids.Add(OID_kmAddrFaxCodedBoxIdEnable(index));
                    oids.Add(OID_kmAddrFaxCodedBoxId(index));
                    if (isIFaxSupported)
                    {
                        // In full mode the IFax address OID is added a second time. IndexOf
                        // returns the first occurrence, and both occurrences have the same value.
                        oids.Add(OID_kmAddrInetFaxAddress(index));
                        oids.Add(OID_kmAddrInetFaxMode(index));
                        oids.Add(OID_kmAddrInetFaxResolution(index));
                        oids.Add(OID_kmAddrInetFaxFileType(index));
                        oids.Add(OID_kmAddrInetFaxDataSize(index));
                    }
                }
                string[] vals = SendGetMessage(oids);
                // A null reply from SendGetMessage would throw here rather than give this message.
                if (vals.Length <= 0)
                {
                    throw new AddressBookOperatorException(
                            "Unknown error",
                            OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.Undefined);
                }

                // GDI models store fewer fields. Anything not read here keeps the default from
                // PersonalAddressValue.
                if (GetDeviceGeneration() == AddressBookModel.DeviceGenerations.GDI2 || GetDeviceGeneration() == AddressBookModel.DeviceGenerations.GDI3)
                {
                    Contact.DisplayName = vals[oids.IndexOf(OID_kmAddrPersonalName(index))];
                    Contact.FaxNumber = vals[oids.IndexOf(OID_kmAddrFaxNumber(index))];
                    if (GetDeviceGeneration() == AddressBookModel.DeviceGenerations.GDI3)
                    {
                        Contact.DisplayNameKana = vals[oids.IndexOf(OID_kmAddrPersonalKana(index))];
                    }
                    if (!isTOC)
                    {
                        if (GetDeviceGeneration() == AddressBookModel.DeviceGenerations.GDI3)
                        {
                            Contact.SendCorpName = vals[oids.IndexOf(OID_kmAddrSendCorpName(index))];
                            Contact.SendPostName = vals[oids.IndexOf(OID_kmAddrSendPostName(index))];
                            Contact.SendAddrName = vals[oids.IndexOf(OID_kmAddrSendAddrName(index))];
                        }
                        if (isFaxSupported)
                        {
                            // Enum.Parse accepts any integer string even if no member is named for
                            // it, so unknown device codes pass through as raw values.
                            int comMode = Int32.Parse(vals[oids.IndexOf(OID_kmAddrFaxCommSpeed(index))]);
                            Contact.FaxCommSpeed = (PersonalAddressValue.FaxStartSpeed)Enum.Parse(typeof(PersonalAddressValue.FaxStartSpeed), comMode.ToString());

                            int ecm = Int32.Parse(vals[oids.IndexOf(OID_kmAddrFaxEcm(index))]);
                            Contact.FaxECM = (PersonalAddressValue.FaxOnOff)Enum.Parse(typeof(PersonalAddressValue.FaxOnOff), ecm.ToString());
                        }

                    }
                }
                else
                {
                    Contact.DisplayName = vals[oids.IndexOf(OID_kmAddrPersonalName(index))];
                    Contact.DisplayNameKana = vals[oids.IndexOf(OID_kmAddrPersonalKana(index))];
                    Contact.MailAddress = vals[oids.IndexOf(OID_kmAddrEmailAddr(index))];
                    Contact.FtpHostName = vals[oids.IndexOf(OID_kmAddrFTPaddr(index))];
                    Contact.SmbHostName = vals[oids.IndexOf(OID_kmAddrSMBaddr(index))];
                    Contact.FaxNumber = vals[oids.IndexOf(OID_kmAddrFaxNumber(index))];
                    if (isIFaxSupported)
                    {
                        Contact.InetFAXAddr = vals[oids.IndexOf(OID_kmAddrInetFaxAddress(index))];
                    }

                    if (!isTOC)
                    {
                        Contact.SendCorpName = vals[oids.IndexOf(OID_kmAddrSendCorpName(index))];
                        Contact.SendPostName = vals[oids.IndexOf(OID_kmAddrSendPostName(index))];
                        Contact.SendAddrName = vals[oids.IndexOf(OID_kmAddrSendAddrName(index))];
                        if (isKeisyouSupported)
                        {
                            string ML = vals[oids.IndexOf(OID_kmAddrSendKeisyou(index))];
                            // Keisyou is optional on the device. An empty value leaves the default
                            // instead of failing Int32.Parse.
                            if (!String.IsNullOrEmpty(ML))
                                Contact.SendKeisyou = Int32.Parse(ML);
                        }

                        Contact.FtpPath = vals[oids.IndexOf(OID_kmAddrFTPpathName(index))];
                        Contact.FtpLoginName = vals[oids.IndexOf(OID_kmAddrFTPLoginName(index))];
                        Contact.FtpLoginPasswd = vals[oids.IndexOf(OID_kmAddrFTPLoginPasswd(index))];
                        // A non-numeric port reply throws FormatException, and that becomes a read
                        // error in GetPersonAddress.
                        Contact.FtpPort = Int32.Parse(vals[oids.IndexOf(OID_kmAddrFTPportNum(index))]);
                        Contact.SmbPath = vals[oids.IndexOf(OID_kmAddrSMBpathName(index))];
                        Contact.SmbLoginName = vals[oids.IndexOf(OID_kmAddrSMBLoginName(index))];
                        Contact.SmbLoginPasswd = vals[oids.IndexOf(OID_kmAddrSMBLoginPasswd(index))];
                        Contact.SmbPort = Int32.Parse(vals[oids.IndexOf(OID_kmAddrSMBportNum(index))]);

                        if (isFaxSupported)
                        {

                            Contact.FaxSubaddress = vals[oids.IndexOf(OID_kmAddrFaxFcdSubAddr(index))];
                            Contact.FaxPassword = vals[oids.IndexOf(OID_kmAddrFaxFcdPasswd(index))];

                            int comMode = Int32.Parse(vals[oids.IndexOf(OID_kmAddrFaxCommSpeed(index))]);
                            Contact.FaxCommSpeed = (PersonalAddressValue.FaxStartSpeed)Enum.Parse(typeof(PersonalAddressValue.FaxStartSpeed), comMode.ToString());

                            int ecm = Int32.Parse(vals[oids.IndexOf(OID_kmAddrFaxEcm(index))]);
                            Contact.FaxECM = (PersonalAddressValue.FaxOnOff)Enum.Parse(typeof(PersonalAddressValue.FaxOnOff), ecm.ToString());

                            Contact.FaxEncryptKeyNumber = Int32.Parse(vals[oids.IndexOf(OID_kmAddrFaxCodedKeyId(index))]);
                            // Key numbers outside 0..20 are treated as no key. Encryption is on
                            // exactly when a key 1..20 is set.
                            if (Contact.FaxEncryptKeyNumber < 0 || Contact.FaxEncryptKeyNumber > 20)
                            {
                                Log.LogWarning("AddrBookOp.GetPersonByIndex(): FaxEncryptKeyNumber = {0}, it was converted to 0", Contact.FaxEncryptKeyNumber);
                                Contact.FaxEncryptKeyNumber = 0;
                            }
                            if (Contact.FaxEncryptKeyNumber > 0)
                                Contact.FaxEncryption = PersonalAddressValue.FaxOnOff.ON;
                            else
                                Contact.FaxEncryption = PersonalAddressValue.FaxOnOff.OFF;

                            Contact.FaxEncryptBoxID = vals[oids.IndexOf(OID_kmAddrFaxCodedBoxId(index))];
                            int boxEnabled = Int32.Parse(vals[oids.IndexOf(OID_kmAddrFaxCodedBoxIdEnable(index))]);
                            Contact.FaxEncryptBoxEnabled = (PersonalAddressValue.FaxOnOff)Enum.Parse(typeof(PersonalAddressValue.FaxOnOff), boxEnabled.ToString());
                        }

                        if (isIFaxSupported)
                        {
                            Contact.InetFAXAddr = vals[oids.IndexOf(OID_kmAddrInetFaxAddress(index))];
                            int intFAXMode = Int32.Parse(vals[oids.IndexOf(OID_kmAddrInetFaxMode(index))]);
                            Contact.InetFAXMode = (PersonalAddressValue.IFaxMode)Enum.Parse(typeof(PersonalAddressValue.IFaxMode), intFAXMode.ToString());
                            Contact.InetFAXResolution = Int32.Parse(vals[oids.IndexOf(OID_kmAddrInetFaxResolution(index))]);
                            int intFAXFileType = Int32.Parse(vals[oids.IndexOf(OID_kmAddrInetFaxFileType(index))]);
                            Contact.InetFAXFileType = (PersonalAddressValue.IFaxFileFormat)Enum.Parse(typeof(PersonalAddressValue.IFaxFileFormat), intFAXFileType.ToString());
                            Contact.InetFAXDataSize = Int32.Parse(vals[oids.IndexOf(OID_kmAddrInetFaxDataSize(index))]);
                        }
                    }
                }

                Log.LogTrace("AddrBookOp.GetPersonByIndex(): Returned record:", Contact);
                return Contact;
            }

            Log.LogWarning("AddrBookOp.GetPersonByIndex(): Record is empty or not used");
            throw new AddressBookControllerException(
                    $"Error reading contact N: {index}.",
                    OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.Failed_AddrBookRead);
        }

        /// <summary>
        /// Full update that writes every supported field, empty ones included. Each failed write is
        /// counted and named in one log line, and the method returns true only if all writes
        /// succeed. An unknown generation returns false without writing anything.
        /// </summary>
        protected virtual bool SetPersonByIndex(PersonalAddressValue addr, int index)
        {
            Log.LogTrace("AddrBookOp.SetPersonByIndex(): index = {0}", index);
            Log.LogTrace("AddrBookOp.SetPersonByIndex(): Person to set:", addr);

            if (Parent.GetDeviceGeneration() != AddressBookModel.DeviceGenerations.WC1)
            {
                index = recalculateContactIndex(index);
                Log.LogTrace("AddrBookOp.SetPersonByIndex(): Device is WC2/3, recalculate index. Recalculated index = {0}", index);
            }

            int Serr = 0;

            // Any exception from reading the generation sends the code to the default case, so
            // nothing is written.
            AddressBookModel.DeviceGenerations gen;
            try
            {
                gen = Parent.GetDeviceGeneration();
            }
            catch
            {
                gen = AddressBookModel.DeviceGenerations.Unknown;
            }

            string strProperties = "Address Book Controler: SetPersonByIndex : This properties doesn't set: ";
            switch (gen)
            {
                case AddressBookModel.DeviceGenerations.WC2:
                case AddressBookModel.DeviceGenerations.WC3:

                    if (!SendSetMessage(OID_kmAddrPersonalName(index), addr.DisplayName))
                    {
                        Serr++;
                        strProperties += "addr.DisplayName, ";
                    }

                    if (!SendSetMessage(OID_kmAddrPersonalKana(index), addr.DisplayNameKana))
                    {
                        Serr++;
                        strProperties += "addr.DisplayNameKana, ";
                    }

                    if (!SendSetMessage(OID_kmAddrSendCorpName(index), addr.SendCorpName))
                    {
                        Serr++;
                        strProperties += "addr.SendCorpName, ";
                    }

                    if (!SendSetMessage(OID_kmAddrSendPostName(index), addr.SendPostName))
                    {
                        Serr++;
                        strProperties += "addr.SendPostName, ";
                    }

                    if (!SendSetMessage(OID_kmAddrSendAddrName(index), addr.SendAddrName))
                    {
                        Serr++;
                        strProperties += "addr.SendAddrName, ";
                    }

                    // Optional columns are probed with a GET first so that models lacking them do
                    // not count as errors.
                    if (isKeisyouSupported && SendCheckGetMessage(OID_kmAddrSendKeisyou(index)))
                    {
                        if (!SendSetMessage(OID_kmAddrSendKeisyou(index), addr.SendKeisyou))
                        {
                            Serr++;
                            strProperties += "addr.SendKeisyou, ";
                        }
                    }

                    if (!SendSetMessage(OID_kmAddrEmailAddr(index), addr.MailAddress))
                    {
                        Serr++;
                        strProperties += "addr.MailAddress, ";
                    }

                    if (!SendSetMessage(OID_kmAddrFTPaddr(index), addr.FtpHostName))
                    {
                        Serr++;
                        strProperties += "addr.FtpHostName, ";
                    }

                    if (!SendSetMessage(OID_kmAddrFTPpathName(index), addr.FtpPath))
                    {
                        Serr++;
                        strProperties += "addr.FtpPath, ";
                    }

                    if (!SendSetMessage(OID_kmAddrFTPLoginName(index), addr.FtpLoginName))
                    {
                        Serr++;
                        strProperties += "addr.FtpLoginName, ";
                    }

                    if (!SendSetMessage(OID_kmAddrFTPLoginPasswd(index), addr.FtpLoginPasswd))
                    {
                        Serr++;
                        strProperties += "addr.FtpLoginPasswd, ";
                    }

                    // Ports are written only when the model exposes a port field and the value is
                    // non-zero. Zero keeps the device's current port.
                    if ((Parent.GetModel().PersonalModel.FtpPort != null) && (addr.FtpPort != 0))
                    {
                        if (!SendSetMessage(OID_kmAddrFTPportNum(index), addr.FtpPort))
                        {
                            Serr++;
                            strProperties += "addr.FtpPort, ";
                        }
                    }

                    if (!SendSetMessage(OID_kmAddrSMBaddr(index), addr.SmbHostName))
                    {
                        Serr++;
                        strProperties += "addr.SmbHostName, ";
                    }

                    if (!SendSetMessage(OID_kmAddrSMBpathName(index), addr.SmbPath))
                    {
                        Serr++;
                        strProperties += "addr.SmbPath, ";
                    }

                    if (!SendSetMessage(OID_kmAddrSMBLoginName(index), addr.SmbLoginName))
                    {
                        Serr++;
                        strProperties += "addr.SmbLoginName, ";
                    }

                    if (!SendSetMessage(OID_kmAddrSMBLoginPasswd(index), addr.SmbLoginPasswd))
                    {
                        Serr++;
                        strProperties += "addr.SmbLoginPasswd, ";
                    }

                    if ((Parent.GetModel().PersonalModel.SmbPort != null) && (addr.SmbPort != 0))
                    {
                        if (!SendSetMessage(OID_kmAddrSMBportNum(index), addr.SmbPort))
                        {
                            Serr++;
                            strProperties += "addr.SmbPort, ";
                        }
                    }

                    if (isFaxSupported && SendCheckGetMessage(OID_kmAddrFaxNumber(index)))
                    {

                        if (!SendSetMessage(OID_kmAddrFaxNumber(index), addr.FaxNumber))
                        {
                            Serr++;
                            strProperties += "addr.FaxNumber, ";
                        }
                        if (!SendSetMessage(OID_kmAddrFaxFcdSubAddr(index), addr.FaxSubaddress))
                        {
                            Serr++;
                            strProperties += "addr.FaxSubaddress, ";
                        }

                        if (!SendSetMessage(OID_kmAddrFaxFcdPasswd(index), addr.FaxPassword))
                        {
                            Serr++;
                            strProperties += "addr.FaxPassword, ";
                        }

                        if (!SendSetMessage(OID_kmAddrFaxCommSpeed(index), (int)addr.FaxCommSpeed))
                        {
                            Serr++;
                            strProperties += "addr.FaxCommSpeed, ";
                        }

                        if (!SendSetMessage(OID_kmAddrFaxEcm(index), (int)addr.FaxECM))
                        {
                            Serr++;
                            strProperties += "addr.FaxECM, ";
                        }

                        int faxEncryptKeyNumber = 0;
                        // Key numbers outside 0..20 are sent as 0, which is the same rule the read
                        // path uses.
                        if (addr.FaxEncryptKeyNumber >= 0 && addr.FaxEncryptKeyNumber <= 20)
                            faxEncryptKeyNumber = addr.FaxEncryptKeyNumber;

                        if (!SendSetMessage(OID_kmAddrFaxCodedKeyId(index), faxEncryptKeyNumber))
                        {
                            Serr++;
                            strProperties += "addr.FaxEncryptKeyNumber, ";
                        }

                        if (!SendSetMessage(OID_kmAddrFaxCodedKeyIdEnable(index), (int)addr.FaxEncryption))
                        {
                            Serr++;
                            strProperties += "addr.FaxEncryption, ";
                        }

                        if (!SendSetMessage(OID_kmAddrFaxCodedBoxIdEnable(index), (int)addr.FaxEncryptBoxEnabled))
                        {
                            Serr++;
                            strProperties += "addr.FaxEncryptBoxEnabled, ";
                        }

                        if (!SendSetMessage(OID_kmAddrFaxCodedBoxId(index), addr.FaxEncryptBoxID))
                        {
                            Serr++;
                            strProperties += "addr.FaxEncryptBoxID, ";
                        }
                    }

                    if (isIFaxSupported && SendCheckGetMessage(OID_kmAddrInetFaxAddress(index)))
                    {
                        if (!SendSetMessage(OID_kmAddrInetFaxAddress(index), addr.InetFAXAddr))
                        {
                            Serr++;
                            strProperties += "addr.InetFAXAddr, ";
                        }

                        if (!SendSetMessage(OID_kmAddrInetFaxMode(index), (int)addr.InetFAXMode))
                        {
                            Serr++;
                            strProperties += "addr.InetFAXMode, ";
                        }

                        if (addr.InetFAXResolution != -1 && addr.InetFAXResolution != 0)
                        {
                            if (!SendSetMessage(OID_kmAddrInetFaxResolution(index), addr.InetFAXResolution))
                            {
                                Serr++;
                                strProperties += "addr.InetFAXResolution, ";
                            }
                        }

                        if (!SendSetMessage(OID_kmAddrInetFaxFileType(index), (int)addr.InetFAXFileType))
                        {
                            Serr++;
                            strProperties += "addr.InetFAXFileType, ";
                        }

                        if (addr.InetFAXDataSize != -1 && addr.InetFAXDataSize != 0)
                        {
                            if (!SendSetMessage(OID_kmAddrInetFaxDataSize(index), addr.InetFAXDataSize))
                            {
                                Serr++;
                                strProperties += "addr.InetFAXDataSize, ";
                            }
                        }
                    }
                    break;

                case AddressBookModel.DeviceGenerations.WC1:

                    // WC1 keeps the display name in the Kana column.
                    if (!SendSetMessage(OID_kmAddrPersonalKana(index), addr.DisplayName))
                    {
                        Serr++;
                        strProperties += "addr.DisplayName, ";
                    }

                    if (!SendSetMessage(OID_kmAddrEmailAddr(index), addr.MailAddress))
                    {
                        Serr++;
                        strProperties += "addr.MailAddress, ";
                    }

                    if (!SendSetMessage(OID_kmAddrFTPaddr(index), addr.FtpHostName))
                    {
                        Serr++;
                        strProperties += "addr.FtpHostName, ";
                    }

                    if (!SendSetMessage(OID_kmAddrFTPpathName(index), addr.FtpPath))
                    {
                        Serr++;
                        strProperties += "addr.FtpPath, ";
                    }

                    if ((Parent.GetModel().PersonalModel.FtpPort != null) && (addr.FtpPort != 0))
                    {
                        if (!SendSetMessage(OID_kmAddrFTPportNum(index), addr.FtpPort))
                        {
                            Serr++;
                            strProperties += "addr.FtpPort, ";
                        }
                    }

                    if (!SendSetMessage(OID_kmAddrSMBaddr(index), addr.SmbHostName))
                    {
                        Serr++;
                        strProperties += "addr.SmbHostName, ";
                    }

                    if (!SendSetMessage(OID_kmAddrSMBpathName(index), addr.SmbPath))
                    {
                        Serr++;
                        strProperties += "addr.SmbPath, ";
                    }

                    if ((Parent.GetModel().PersonalModel.SmbPort != null) && (addr.SmbPort != 0))
                    {
                        if (!SendSetMessage(OID_kmAddrSMBportNum(index), addr.SmbPort))
                        {
                            Serr++;
                            strProperties += "addr.SmbPort, ";
                        }
                    }

                    if (!SendSetMessage(OID_kmAddrFaxNumber(index), addr.FaxNumber))
                    {
                        Serr++;
                        strProperties += "addr.FaxNumber, ";
                    }

                    if (!SendSetMessage(OID_kmAddrFaxFcdSubAddr(index), addr.FaxSubaddress))
                    {
                        Serr++;
                        strProperties += "addr.FaxSubaddress, ";
                    }

                    if (!SendSetMessage(OID_kmAddrFaxFcdPasswd(index), addr.FaxPassword))
                    {
                        Serr++;
                        strProperties += "addr.FaxPassword, ";
                    }

                    if (!SendSetMessage(OID_kmAddrFaxCommSpeed(index), (int)addr.FaxCommSpeed))
                    {
                        Serr++;
                        strProperties += "addr.FaxCommSpeed, ";
                    }

                    if (!SendSetMessage(OID_kmAddrFaxEcm(index), (int)addr.FaxECM))
                    {
                        Serr++;
                        strProperties += "addr.FaxECM, ";
                    }

                    int faxEncryptKeyNumber1 = 0;
                    if (addr.FaxEncryptKeyNumber >= 0 && addr.FaxEncryptKeyNumber <= 20)
                        faxEncryptKeyNumber1 = addr.FaxEncryptKeyNumber;

                    if (!SendSetMessage(OID_kmAddrFaxCodedKeyId(index), faxEncryptKeyNumber1))
                    {
                        Serr++;
                        strProperties += "addr.FaxEncryptKeyNumber, ";
                    }

                    if (!SendSetMessage(OID_kmAddrFaxCodedKeyIdEnable(index), (int)addr.FaxEncryption))
                    {
                        Serr++;
                        strProperties += "addr.FaxEncryption, ";
                    }

                    if (!SendSetMessage(OID_kmAddrFaxCodedBoxIdEnable(index), (int)addr.FaxEncryptBoxEnabled))
                    {
                        Serr++;
                        strProperties += "addr.FaxEncryptBoxEnabled, ";
                    }

                    if (!SendSetMessage(OID_kmAddrFaxCodedBoxId(index), addr.FaxEncryptBoxID))
                    {
                        Serr++;
                        strProperties += "addr.FaxEncryptBoxID, ";
                    }

                    break;

                case AddressBookModel.DeviceGenerations.GDI2:
                    if (!SendSetMessage(OID_kmAddrPersonalName(index), addr.DisplayName))
                    {
                        Serr++;
                        strProperties += "addr.DisplayName, ";
                    }

                    if (isFaxSupported && SendCheckGetMessage(OID_kmAddrFaxNumber(index)))
                    {

                        if (!SendSetMessage(OID_kmAddrFaxNumber(index), addr.FaxNumber))
                        {
                            Serr++;
                            strProperties += "addr.FaxNumber, ";
                        }

                        if (!SendSetMessage(OID_kmAddrFaxCommSpeed(index), (int)addr.FaxCommSpeed))
                        {
                            Serr++;
                            strProperties += "addr.FaxCommSpeed, ";
                        }

                        if (!SendSetMessage(OID_kmAddrFaxEcm(index), (int)addr.FaxECM))
                        {
                            Serr++;
                            strProperties += "addr.FaxECM, ";
                        }
                    }
                    break;

                case AddressBookModel.DeviceGenerations.GDI3:

                    if (!SendSetMessage(OID_kmAddrPersonalName(index), addr.DisplayName))
                    {
                        Serr++;
                        strProperties += "addr.DisplayName, ";
                    }

                    // Without subname support, the display name is copied into Kana. This also
                    // changes the caller's object.
                    addr.DisplayNameKana =
                        LocaleChecker.IsSubnameAvailable ? addr.DisplayNameKana : addr.DisplayName;

                    if (!SendSetMessage(OID_kmAddrPersonalKana(index), addr.DisplayNameKana))
                    {
                        Serr++;
                        strProperties += "addr.DisplayNameKana, ";
                    }

                    if (!SendSetMessage(OID_kmAddrSendCorpName(index), addr.SendCorpName))
                    {
                        Serr++;
                        strProperties += "addr.SendCorpName, ";
                    }

                    if (!SendSetMessage(OID_kmAddrSendPostName(index), addr.SendPostName))
                    {
                        Serr++;
                        strProperties += "addr.SendPostName, ";
                    }

                    if (!SendSetMessage(OID_kmAddrSendAddrName(index), addr.SendAddrName))
                    {
                        Serr++;
                        strProperties += "addr.SendAddrName, ";
                    }

                    if (isFaxSupported && SendCheckGetMessage(OID_kmAddrFaxNumber(index)))
                    {

                        if (!SendSetMessage(OID_kmAddrFaxNumber(index), addr.FaxNumber))
                        {
                            Serr++;
                            strProperties += "addr.FaxNumber, ";
                        }

                        if (!SendSetMessage(OID_kmAddrFaxCommSpeed(index), (int)addr.FaxCommSpeed))
                        {
                            Serr++;
                            strProperties += "addr.FaxCommSpeed, ";
                        }

                        if (!SendSetMessage(OID_kmAddrFaxEcm(index), (int)addr.FaxECM))
                        {
                            Serr++;
                            strProperties += "addr.FaxECM, ";
                        }
                    }
                    break;

                default:
                    return false;
            }
            if (Serr != 0)
            {
                Log.LogError("AddrBookOp.SetPersonByIndex(): Cannot set person record. errProperties: {0}", strProperties);
            }
            return Serr == 0;
        }

        /// <summary>
        /// Used right after a record is created. Empty or null strings and default enum values are
        /// skipped, so the device keeps its defaults for them. Apart from that it follows
        /// SetPersonByIndex generation by generation.
        /// </summary>
        protected virtual bool SetForcePersonByIndex(PersonalAddressValue addr, int index)
        {
            var start = DateTime.Now;
            Log.LogTrace("AddrBookOp.SetForcePersonByIndex(): index = {0}", index);
            Log.LogTrace("AddrBookOp.SetForcePersonByIndex(): Person to set:", addr);

            if (Parent.GetDeviceGeneration() != AddressBookModel.DeviceGenerations.WC1)
            {
                index = recalculateContactIndex(index);
                Log.LogTrace("AddrBookOp.SetForcePersonByIndex(): Device is WC2/3, recalculate index. Recalculated index = {0}", index);
            }

            int Serr = 0;

            AddressBookModel.DeviceGenerations gen;
            try
            {
                gen = Parent.GetDeviceGeneration();
            }
            catch
            {
                gen = AddressBookModel.DeviceGenerations.Unknown;
            }

            string strProperties = "Address Book Controler: SetForcePersonByIndex : This properties doesn't set: ";
            switch (gen)
            {
                case AddressBookModel.DeviceGenerations.WC2:
                case AddressBookModel.DeviceGenerations.WC3:

                    if ((addr.DisplayName != null) && (addr.DisplayName != ""))
                    {
                        if (!SendSetMessage(OID_kmAddrPersonalName(index), addr.DisplayName))
                        {
                            Serr++;
                            strProperties += "addr.DisplayName, ";
                        }
                    }

                    var span = new DateTime(DateTime.Now.Ticks - start.Ticks);
                    Log.LogTrace("AddrBookOp.SetForcePersonByIndex(): Point #1: {0}:{1}", span.Second, span.Millisecond);
                    if ((addr.DisplayNameKana == null) || (addr.DisplayNameKana == ""))
                    {
                        // An empty Kana is sent as a single NUL character rather than skipped.
                        // This explicitly clears the field.
                        addr.DisplayNameKana = "\x0000";
                    }

                    if (!SendSetMessage(OID_kmAddrPersonalKana(index), addr.DisplayNameKana))
                    {
                        Serr++;
                        strProperties += "addr.DisplayNameKana, ";
                    }

                    if ((addr.SendCorpName != null) && (addr.SendCorpName != ""))
                    {
                        if (!SendSetMessage(OID_kmAddrSendCorpName(index), addr.SendCorpName))
                        {
                            Serr++;
                            strProperties += "addr.SendCorpName, ";
                        }
                    }

                    if ((addr.SendPostName != null) && (addr.SendPostName != ""))
                    {
                        if (!SendSetMessage(OID_kmAddrSendPostName(index), addr.SendPostName))
                        {
                            Serr++;
                            strProperties += "addr.SendPostName, ";
                        }
                    }

                    if ((addr.SendAddrName != null) && (addr.SendAddrName != ""))
                    {
                        if (!SendSetMessage(OID_kmAddrSendAddrName(index), addr.SendAddrName))
                        {
                            Serr++;
                            strProperties += "addr.SendAddrName, ";
                        }

                    }

                    if (isKeisyouSupported && SendCheckGetMessage(OID_kmAddrSendKeisyou(index)))
                    {
                        if (!SendSetMessage(OID_kmAddrSendKeisyou(index), addr.SendKeisyou))
                        {
                            Serr++;
                            strProperties += "addr.SendKeisyou, ";
                        }
                    }

                    if ((addr.MailAddress != null) && (addr.MailAddress != ""))
                    {
                        if (!SendSetMessage(OID_kmAddrEmailAddr(index), addr.MailAddress))
                        {
                            Serr++;
                            strProperties += "addr.MailAddress, ";
                        }

                    }

                    if ((addr.FtpHostName != null) && (addr.FtpHostName != ""))
                    {
                        if (!SendSetMessage(OID_kmAddrFTPaddr(index), addr.FtpHostName))
                        {
                            Serr++;
                            strProperties += "addr.FtpHostName, ";
                        }
                    }

                    if ((addr.FtpPath != null) && (addr.FtpPath != ""))
                    {
                        if (!SendSetMessage(OID_kmAddrFTPpathName(index), addr.FtpPath))
                        {
                            Serr++;
                            strProperties += "addr.FtpPath, ";
                        }
                    }

                    if ((addr.FtpLoginName != null) && (addr.FtpLoginName != ""))
                    {
                        if (!SendSetMessage(OID_kmAddrFTPLoginName(index), addr.FtpLoginName))
                        {
                            Serr++;
                            strProperties += "addr.FtpLoginName, ";
                        }
                    }

                    if ((addr.FtpLoginPasswd != null) && (addr.FtpLoginPasswd != ""))
                    {
                        if (!SendSetMessage(OID_kmAddrFTPLoginPasswd(index), addr.FtpLoginPasswd))
                        {
                            Serr++;
                            strProperties += "addr.FtpLoginPasswd, ";
                        }
                    }

                    if ((Parent.GetModel().PersonalModel.FtpPort != null) && (addr.FtpPort != 0))
                    {
                        if (!SendSetMessage(OID_kmAddrFTPportNum(index), addr.FtpPort))
                        {
                            Serr++;
                            strProperties += "addr.FtpPort, ";
                        }
                    }

                    if ((addr.SmbHostName != null) && (addr.SmbHostName != ""))
                    {
                        if (!SendSetMessage(OID_kmAddrSMBaddr(index), addr.SmbHostName))
                        {
                            Serr++;
                            strProperties += "addr.SmbHostName, ";
                        }
                    }

                    if ((addr.SmbPath != null) && (addr.SmbPath != ""))
                    {
                        if (!SendSetMessage(OID_kmAddrSMBpathName(index), addr.SmbPath))
                        {
                            Serr++;
                            strProperties += "addr.SmbPath, ";
                        }
                    }

                    if ((addr.SmbLoginName != null) && (addr.SmbLoginName != ""))
                    {
                        if (!SendSetMessage(OID_kmAddrSMBLoginName(index), addr.SmbLoginName))
                        {
                            Serr++;
                            strProperties += "addr.SmbLoginName, ";
                        }
                    }

                    if ((addr.SmbLoginPasswd != null) && (addr.SmbLoginPasswd != ""))
                    {
                        if (!SendSetMessage(OID_kmAddrSMBLoginPasswd(index), addr.SmbLoginPasswd))
                        {
                            Serr++;
                            strProperties += "addr.SmbLoginPasswd, ";
                        }
                    }

                    if ((Parent.GetModel().PersonalModel.SmbPort != null) && (addr.SmbPort != 0))
                    {
                        if (!SendSetMessage(OID_kmAddrSMBportNum(index), addr.SmbPort))
                        {
                            Serr++;
                            strProperties += "addr.SmbPort, ";
                        }
                    }

                    if (isFaxSupported && SendCheckGetMessage(OID_kmAddrFaxNumber(index)))
                    {
                        if ((addr.FaxNumber != null) && (addr.FaxNumber != ""))
                        {
                            if (!SendSetMessage(OID_kmAddrFaxNumber(index), addr.FaxNumber))
                            {
                                Serr++;
                                strProperties += "addr.FaxNumber, ";
                            }
                        }

                        if ((addr.FaxSubaddress != null) && (addr.FaxSubaddress != ""))
                        {
                            if (!SendSetMessage(OID_kmAddrFaxFcdSubAddr(index), addr.FaxSubaddress))
                            {
                                Serr++;
                                strProperties += "addr.FaxSubaddress, ";
                            }
                        }

                        if ((addr.FaxPassword != null) && (addr.FaxPassword != ""))
                        {
                            if (!SendSetMessage(OID_kmAddrFaxFcdPasswd(index), addr.FaxPassword))
                            {
                                Serr++;
                                strProperties += "addr.FaxPassword, ";
                            }
                        }

                        // A value of 0 means unset and is not written.
                        if (addr.FaxCommSpeed != 0)
                        {
                            if (!SendSetMessage(OID_kmAddrFaxCommSpeed(index), (int)addr.FaxCommSpeed))
                            {
                                Serr++;
                                strProperties += "addr.FaxCommSpeed, ";
                            }
                        }

                        if (!SendSetMessage(OID_kmAddrFaxEcm(index), (int)addr.FaxECM))
                        {
                            Serr++;
                            strProperties += "addr.FaxECM, ";
                        }

                        // The key and its enable flag are written only for keys 1..20. Key 0
                        // leaves the device's default alone.
                        if ((addr.FaxEncryptKeyNumber > 0) && (addr.FaxEncryptKeyNumber <= 20))
                        {
                            if (!SendSetMessage(OID_kmAddrFaxCodedKeyId(index), addr.FaxEncryptKeyNumber))
                            {
                                Serr++;
                                strProperties += "addr.FaxEncryptKeyNumber, ";
                            }

                            if (!SendSetMessage(OID_kmAddrFaxCodedKeyIdEnable(index), (int)addr.FaxEncryption))
                            {
                                Serr++;
                                strProperties += "addr.FaxEncryption, ";
                            }
                        }

                        if (addr.FaxEncryptBoxEnabled != PersonalAddressValue.FaxOnOff.OFF)
                        {
                            if (!SendSetMessage(OID_kmAddrFaxCodedBoxIdEnable(index), (int)addr.FaxEncryptBoxEnabled))
                            {
                                Serr++;
                                strProperties += "addr.FaxEncryptBoxEnabled, ";
                            }
                        }

                        if ((addr.FaxEncryptBoxID != null) && (addr.FaxEncryptBoxID != ""))
                        {
                            if (!SendSetMessage(OID_kmAddrFaxCodedBoxId(index), addr.FaxEncryptBoxID))
                            {
                                Serr++;
                                strProperties += "addr.FaxEncryptBoxID, ";
                            }
                        }
                    }
                    if (isIFaxSupported && SendCheckGetMessage(OID_kmAddrInetFaxAddress(index)))
                    {
                        if ((addr.InetFAXAddr != null) && (addr.InetFAXAddr != ""))
                        {
                            if (!SendSetMessage(OID_kmAddrInetFaxAddress(index), addr.InetFAXAddr))
                            {
                                Serr++;
                                strProperties += "addr.InetFAXAddr, ";
                            }
                        }

                        if (addr.InetFAXMode != PersonalAddressValue.IFaxMode.UNKNOWN)
                        {
                            if (!SendSetMessage(OID_kmAddrInetFaxMode(index), (int)addr.InetFAXMode))
                            {
                                Serr++;
                                strProperties += "addr.InetFAXMode, ";
                            }
                        }

                        // Resolution 3, data size 1 and TIFF_S are skipped along with 0 and -1.
                        // These look like the device defaults for a new record, so they are left
                        // as they are.
                        if (addr.InetFAXResolution != -1 && addr.InetFAXResolution != 0 && addr.InetFAXResolution != 3)
                        {
                            if (!SendSetMessage(OID_kmAddrInetFaxResolution(index), addr.InetFAXResolution))
                            {
                                Serr++;
                                strProperties += "addr.InetFAXResolution, ";
                            }
                        }

                        if (addr.InetFAXFileType != PersonalAddressValue.IFaxFileFormat.TIFF_S)
                        {
                            if (!SendSetMessage(OID_kmAddrInetFaxFileType(index), (int)addr.InetFAXFileType))
                            {
                                Serr++;
                                strProperties += "addr.InetFAXFileType, ";
                            }
                        }

                        if (addr.InetFAXDataSize != -1 && addr.InetFAXDataSize != 0 && addr.InetFAXDataSize != 1)
                        {
                            if (!SendSetMessage(OID_kmAddrInetFaxDataSize(index), addr.InetFAXDataSize))
                            {
                                Serr++;
                                strProperties += "addr.InetFAXDataSize, ";
                            }
                        }
                    }
                    span = new DateTime(DateTime.Now.Ticks - start.Ticks);
                    Log.LogTrace("AddrBookOp.SetForcePersonByIndex(): Point #2: {0}:{1}", span.Second, span.Millisecond);
                    break;

                case AddressBookModel.DeviceGenerations.WC1:

                    if ((addr.DisplayName != null) && (addr.DisplayName != ""))
                    {
                        if (!SendSetMessage(OID_kmAddrPersonalKana(index), addr.DisplayName))
                        {
                            Serr++;
                            strProperties += "addr.DisplayName, ";
                        }
                    }

                    if ((addr.MailAddress != null) && (addr.MailAddress != ""))
                    {
                        if (!SendSetMessage(OID_kmAddrEmailAddr(index), addr.MailAddress))
                        {
                            Serr++;
                            strProperties += "addr.MailAddress, ";
                        }

                    }

                    if ((addr.FtpHostName != null) && (addr.FtpHostName != ""))
                    {
                        if (!SendSetMessage(OID_kmAddrFTPaddr(index), addr.FtpHostName))
                        {
                            Serr++;
                            strProperties += "addr.FtpHostName, ";
                        }
                    }

                    if ((addr.FtpPath != null) && (addr.FtpPath != ""))
                    {
                        if (!SendSetMessage(OID_kmAddrFTPpathName(index), addr.FtpPath))
                        {
                            Serr++;
                            strProperties += "addr.FtpPath, ";
                        }
                    }

                    if ((Parent.GetModel().PersonalModel.FtpPort != null) && (addr.FtpPort != 0))
                    {
                        if (!SendSetMessage(OID_kmAddrFTPportNum(index), addr.FtpPort))
                        {
                            Serr++;
                            strProperties += "addr.FtpPort, ";
                        }
                    }

                    if ((addr.SmbHostName != null) && (addr.SmbHostName != ""))
                    {
                        if (!SendSetMessage(OID_kmAddrSMBaddr(index), addr.SmbHostName))
                        {
                            Serr++;
                            strProperties += "addr.SmbHostName, ";
                        }
                    }

                    if ((addr.SmbPath != null) && (addr.SmbPath != ""))
                    {
                        if (!SendSetMessage(OID_kmAddrSMBpathName(index), addr.SmbPath))
                        {
                            Serr++;
                            strProperties += "addr.SmbPath, ";
                        }
                    }

                    if ((Parent.GetModel().PersonalModel.SmbPort != null) && (addr.SmbPort != 0))
                    {
                        if (!SendSetMessage(OID_kmAddrSMBportNum(index), addr.SmbPort))
                        {
                            Serr++;
                            strProperties += "addr.SmbPort, ";
                        }
                    }

                    if ((addr.FaxNumber != null) && (addr.FaxNumber != ""))
                    {
                        if (!SendSetMessage(OID_kmAddrFaxNumber(index), addr.FaxNumber))
                        {
                            Serr++;
                            strProperties += "addr.FaxNumber, ";
                        }
                    }

                    if ((addr.FaxSubaddress != null) && (addr.FaxSubaddress != ""))
                    {
                        if (!SendSetMessage(OID_kmAddrFaxFcdSubAddr(index), addr.FaxSubaddress))
                        {
                            Serr++;
                            strProperties += "addr.FaxSubaddress, ";
                        }
                    }

                    if ((addr.FaxPassword != null) && (addr.FaxPassword != ""))
                    {
                        if (!SendSetMessage(OID_kmAddrFaxFcdPasswd(index), addr.FaxPassword))
                        {
                            Serr++;
                            strProperties += "addr.FaxPassword, ";
                        }
                    }

                    if (!SendSetMessage(OID_kmAddrFaxCommSpeed(index), (int)addr.FaxCommSpeed))
                    {
                        Serr++;
                        strProperties += "addr.FaxCommSpeed, ";
                    }

                    if (!SendSetMessage(OID_kmAddrFaxEcm(index), (int)addr.FaxECM))
                    {
                        Serr++;
                        strProperties += "addr.FaxECM, ";
                    }

                    int faxEncryptKeyNumber = 0;
                    if (addr.FaxEncryptKeyNumber >= 0 && addr.FaxEncryptKeyNumber <= 20)
                        faxEncryptKeyNumber = addr.FaxEncryptKeyNumber;

                    if (!SendSetMessage(OID_kmAddrFaxCodedKeyId(index), faxEncryptKeyNumber))
                    {
                        Serr++;
                        strProperties += "addr.FaxEncryptKeyNumber, ";
                    }

                    if (!SendSetMessage(OID_kmAddrFaxCodedKeyIdEnable(index), (int)addr.FaxEncryption))
                    {
                        Serr++;
                        strProperties += "addr.FaxEncryption, ";
                    }

                    if (!SendSetMessage(OID_kmAddrFaxCodedBoxIdEnable(index), (int)addr.FaxEncryptBoxEnabled))
                    {
                        Serr++;
                        strProperties += "addr.FaxEncryptBoxEnabled, ";
                    }

                    if ((addr.FaxEncryptBoxID != null) && (addr.FaxEncryptBoxID != ""))
                    {
                        if (!SendSetMessage(OID_kmAddrFaxCodedBoxId(index), addr.FaxEncryptBoxID))
                        {
                            Serr++;
                            strProperties += "addr.FaxEncryptBoxID, ";
                        }
                    }

                    break;

                case AddressBookModel.DeviceGenerations.GDI2:

                    if ((addr.DisplayName != null) && (addr.DisplayName != ""))
                    {
                        if (!SendSetMessage(OID_kmAddrPersonalName(index), addr.DisplayName))
                        {
                            Serr++;
                            strProperties += "addr.DisplayName, ";
                        }
                    }

                    if (isFaxSupported && SendCheckGetMessage(OID_kmAddrFaxNumber(index)))
                    {

                        if ((addr.FaxNumber != null) && (addr.FaxNumber != ""))
                        {
                            if (!SendSetMessage(OID_kmAddrFaxNumber(index), addr.FaxNumber))
                            {
                                Serr++;
                                strProperties += "addr.FaxNumber, ";
                            }
                        }

                        if (addr.FaxCommSpeed != 0)
                        {
                            if (!SendSetMessage(OID_kmAddrFaxCommSpeed(index), (int)addr.FaxCommSpeed))
                            {
                                Serr++;
                                strProperties += "addr.FaxCommSpeed, ";
                            }
                        }

                        if (!SendSetMessage(OID_kmAddrFaxEcm(index), (int)addr.FaxECM))
                        {
                            Serr++;
                            strProperties += "addr.FaxECM, ";
                        }
                    }
                    break;

                // Unlike the other branches here, GDI3 writes the sender fields even when they are
                // empty.
                case AddressBookModel.DeviceGenerations.GDI3:
                    if (!SendSetMessage(OID_kmAddrSendCorpName(index), addr.SendCorpName))
                    {
                        Serr++;
                        strProperties += "addr.SendCorpName, ";
                    }

                    if (!SendSetMessage(OID_kmAddrSendPostName(index), addr.SendPostName))
                    {
                        Serr++;
                        strProperties += "addr.SendPostName, ";
                    }

                    if (!SendSetMessage(OID_kmAddrSendAddrName(index), addr.SendAddrName))
                    {
                        Serr++;
                        strProperties += "addr.SendAddrName, ";
                    }

                    if ((addr.DisplayName != null) && (addr.DisplayName != ""))
                    {
                        if (!SendSetMessage(OID_kmAddrPersonalName(index), addr.DisplayName))
                        {
                            Serr++;
                            strProperties += "addr.DisplayName, ";
                        }
                    }
                    addr.DisplayNameKana =
                        LocaleChecker.IsSubnameAvailable ? addr.DisplayNameKana : addr.DisplayName;

                    if (!SendSetMessage(OID_kmAddrPersonalKana(index), addr.DisplayNameKana))
                    {
                        Serr++;
                        strProperties += "addr.DisplayNameKana, ";
                    }

                    if (isFaxSupported && SendCheckGetMessage(OID_kmAddrFaxNumber(index)))
                    {

                        if (!SendSetMessage(OID_kmAddrFaxNumber(index), addr.FaxNumber))
                        {
                            Serr++;
                            strProperties += "addr.FaxNumber, ";
                        }

                        if (!SendSetMessage(OID_kmAddrFaxCommSpeed(index), (int)addr.FaxCommSpeed))
                        {
                            Serr++;
                            strProperties += "addr.FaxCommSpeed, ";
                        }

                        if (!SendSetMessage(OID_kmAddrFaxEcm(index), (int)addr.FaxECM))
                        {
                            Serr++;
                            strProperties += "addr.FaxECM, ";
                        }
                    }
                    break;

                default:
                    return false;
            }
            if (Serr != 0)
            {
                Log.LogError("AddrBookOp.SetForcePersonByIndex(): Cannot set person record. errProperties: {0}", strProperties);
            }
            return Serr == 0;
        }

        //Groups functions
        private int GetGroupRecordsTotal()
        {
            return SendGetIntMessage(OID_kmAddrGrpTotalCount);
        }

        private int GetGroupNumberByIndex(int index)
        {
            int number = -1;
            if (SendGetIntMessage(OID_kmAddrGrpIDcheck(index)) == 1)
            {
                number = SendGetIntMessage(OID_kmAddrGrpUserID(index));
            }
            return number;
        }

        private GroupAddressValue GetGroupByIndex(int index)
        {
            return GetGroupByIndex(index, false);
        }

        /// <summary>
        /// A group's member lists come back as packed byte arrays. WC1 stores slot indexes, which
        /// are mapped back to contact numbers. Other generations store contact numbers directly.
        /// </summary>
        private GroupAddressValue GetGroupByIndex(int index, bool isTOC)
        {
            Log.LogTrace("AddrBookOp.GetGroupByIndex(): index = {0}, is TOC record = {1}", index, isTOC);
            if (Parent.GetDeviceGeneration() != AddressBookModel.DeviceGenerations.WC1)
            {
                index = recalculateGroupIndex(index);
                Log.LogTrace("AddrBookOp.GetGroupByIndex(): Device is WC2/3, recalculate index. Recalculated index = {0}", index);
            }

            if (SendGetIntMessage(OID_kmAddrGrpIDcheck(index)) == 1)
            {
                GroupAddressValue Group = new GroupAddressValue(SendGetIntMessage(OID_kmAddrGrpUserID(index)));
                Group.DisplayName = SendGetMessage(OID_kmAddrGrpName(index));
                if (GetDeviceGeneration() != AddressBookModel.DeviceGenerations.GDI2)
                {
                    Group.DisplayNameKana = SendGetMessage(OID_kmAddrGrpKana(index));
                }

                if (!isTOC)
                {
                    #region Mail group members
                    // Each call to byteArrayToIDs also sets m_ByteArrayLength. The buffer length
                    // used for later writes comes from the last list read.
                    byte[] temp_vals = SendGetBytesMessage(OID_kmAddrGrpMbrEmailId(index));
                    if (temp_vals != null)
                    {
                        int[] mails = byteArrayToIDs(temp_vals, _mbrDataSize);

                        if (Parent.GetDeviceGeneration() == AddressBookModel.DeviceGenerations.WC1)
                            mails = GetPersonalNumListByIndexList(mails);
                        Group.IdMail = mails;
                    }
                    #endregion

                    #region FAX group members

                    byte[] temp_vals3 = SendGetBytesMessage(OID_kmAddrGrpMbrFaxId(index));
                    byte[] temp_vals3_p2 = null, temp_vals3_p3 = null, temp_vals3_p4 = null;
                    // Paged generations split fax members across blocks 1 to 4, and the blocks are
                    // joined in order.
                    if (Parent.GetDeviceGeneration() != AddressBookModel.DeviceGenerations.WC1)
                    {
                        temp_vals3_p2 = SendGetBytesMessage(OID_kmAddrGrpMbrFaxId(index, 2));
                        temp_vals3_p3 = SendGetBytesMessage(OID_kmAddrGrpMbrFaxId(index, 3));
                        temp_vals3_p4 = SendGetBytesMessage(OID_kmAddrGrpMbrFaxId(index, 4));
                    }
                    if (temp_vals3 != null)
                    {
                        int[] faxes = byteArrayToIDs(temp_vals3, _mbrDataSize);

                        if (Parent.GetDeviceGeneration() == AddressBookModel.DeviceGenerations.WC1)
                            faxes = GetPersonalNumListByIndexList(faxes);
                        else
                        {
                            List<int> faxIDs = new List<int>();
                            faxIDs.AddRange(faxes);
                            if (temp_vals3_p2 != null)
                            {
                                int[] faxesp2 = byteArrayToIDs(temp_vals3_p2, _mbrDataSize);
                                if (faxesp2 != null)
                                {
                                    faxIDs.AddRange(faxesp2);
                                }
                            }
                            if (temp_vals3_p3 != null)
                            {
                                int[] faxesp3 = byteArrayToIDs(temp_vals3_p3, _mbrDataSize);
                                if (faxesp3 != null)
                                {
                                    faxIDs.AddRange(faxesp3);
                                }
                            }
                            if (temp_vals3_p4 != null)
                            {
                                int[] faxesp4 = byteArrayToIDs(temp_vals3_p4, _mbrDataSize);
                                if (faxesp4 != null)
                                {
                                    faxIDs.AddRange(faxesp4);
                                }
                            }
                            faxes = faxIDs.ToArray();
                        }
                        Group.IdFAX = faxes;
                    }
                    #endregion

                    if (isIFaxSupported)
                    {
                        #region IFAX group members
                        byte[] temp_vals8 = SendGetBytesMessage(OID_kmAddrGrpMbrIFaxId(index));
                        if (temp_vals8 != null)
                        {
                            int[] iFaxes = byteArrayToIDs(temp_vals8, _mbrDataSize);
                            if (Parent.GetDeviceGeneration() == AddressBookModel.DeviceGenerations.WC1)
                                iFaxes = GetPersonalNumListByIndexList(iFaxes);
                            Group.IdIFax = iFaxes;
                        }
                        #endregion
                    }

                    #region ftp group members
                    byte[] temp_vals9 = SendGetBytesMessage(OID_kmAddrGrpMbrFTPid(index));
                    if (temp_vals9 != null)
                    {
                        int[] fgrp = byteArrayToIDs(temp_vals9, _mbrDataSize);
                        if (Parent.GetDeviceGeneration() == AddressBookModel.DeviceGenerations.WC1)
                            fgrp = GetPersonalNumListByIndexList(fgrp);
                        Group.IdFTP = fgrp;
                    }
                    #endregion

                    #region smb group members
                    byte[] temp_valsa = SendGetBytesMessage(OID_kmAddrGrpMbrSMBid(index));
                    if (temp_valsa != null)
                    {
                        int[] sgrp = byteArrayToIDs(temp_valsa, _mbrDataSize);
                        if (Parent.GetDeviceGeneration() == AddressBookModel.DeviceGenerations.WC1)
                            sgrp = GetPersonalNumListByIndexList(sgrp);
                        Group.IdSMB = sgrp;
                    }
                    #endregion
                }
                Log.LogTrace("AddrBookOp.GetGroupByIndex(): Returned record:", Group);
                return Group;
            }

            Log.LogWarning("AddrBookOp.GetGroupByIndex(): Record is empty or not used");
            throw new AddressBookControllerException(
                    $"Error reading group N: {index}.",
                    OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.Failed_AddrBookGroupRead);
        }

        /// <summary>
        /// Writes the name and member lists under a 60 s timeout. The write results are combined
        /// with &amp;=, so one failure makes the result false without stopping the remaining
        /// writes. The timeout is not restored if a write throws.
        /// </summary>
        private bool SetGroupByIndex(int index, GroupAddressValue ag)
        {
            Log.LogTrace("AddrBookOp.GetGroupByIndex(): index = {0}", index);
            Log.LogTrace("AddrBookOp.GetGroupByIndex(): Group to set: ", ag);
            if (Parent.GetDeviceGeneration() != AddressBookModel.DeviceGenerations.WC1)
            {
                index = recalculateGroupIndex(index);
                Log.LogTrace("AddrBookOp.GetGroupByIndex(): Device is WC2/3, recalculate index. Recalculated index = {0}", index);
            }
            else
                _secOp.UnlockSecurity();

            setTimeoutSettings(60000, 1);
            bool res = true;
            if (Parent.GetDeviceGeneration() == AddressBookModel.DeviceGenerations.WC1)  //WC 1
            {
                res &= SendSetMessage(OID_kmAddrGrpKana(index), ag.DisplayName);
            }
            else if (Parent.GetDeviceGeneration() == AddressBookModel.DeviceGenerations.GDI2)
            {
                res &= SendSetMessage(OID_kmAddrGrpName(index), ag.DisplayName);
            }
            else if (Parent.GetDeviceGeneration() == AddressBookModel.DeviceGenerations.GDI3)
            {
                res &= SendSetMessage(OID_kmAddrGrpName(index), ag.DisplayName);
                ag.DisplayNameKana = LocaleChecker.IsSubnameAvailable ? ag.DisplayNameKana : ag.DisplayName;
                res &= SendSetMessage(OID_kmAddrGrpKana(index), ag.DisplayNameKana);
            }
            else  //WC2/WC3
            {
                if (string.Empty.Equals(ag.DisplayNameKana))
                {
                    ag.DisplayNameKana = "\x0000";
                }
                res &= SendSetMessage(OID_kmAddrGrpKana(index), ag.DisplayNameKana);
                res &= SendSetMessage(OID_kmAddrGrpName(index), ag.DisplayName);
            }


            if (GetDeviceGeneration() != AddressBookModel.DeviceGenerations.GDI2 && GetDeviceGeneration() != AddressBookModel.DeviceGenerations.GDI3)
            {
                // If no member list has been read yet, the e-mail list is read only to learn the
                // device's buffer length. This makes IDsToByteArray pad to the size the device
                // expects.
                if (m_ByteArrayLength <= 0)
                {
                    byte[] mailings = SendGetBytesMessage(OID_kmAddrGrpMbrEmailId(index));
                    if (mailings != null)
                    {
                        byteArrayToIDs(mailings, _mbrDataSize);
                    }
                }
                int[] mails = ag.IdMail;

                if (Parent.GetDeviceGeneration() == AddressBookModel.DeviceGenerations.WC1)
                    mails = GetPersonalIndexListByNumList(mails);
                byte[] temp_vals = IDsToByteArray(mails, _mbrDataSize);
                res &= SendSetMessage(OID_kmAddrGrpMbrEmailId(index), temp_vals);
            }

            if (isFaxSupported && SendCheckGetMessage(OID_kmAddrGrpMbrFaxId(index)))
            {
                int[] faxes = ag.IdFAX;
                if (Parent.GetDeviceGeneration() == AddressBookModel.DeviceGenerations.WC1)
                    faxes = GetPersonalIndexListByNumList(faxes);
                byte[] temp_vals3 = IDsToByteArray(faxes, _mbrDataSize);
                // On WC2/WC3, a fax list longer than one buffer is split into chunks of
                // m_ByteArrayLength bytes across up to 4 blocks, and anything beyond 4 blocks is
                // dropped. With a 100-byte buffer, 250 bytes go out as 100, 100 and 50, and the
                // last block is zero-padded. If m_ByteArrayLength is 0, the inner loop copies
                // nothing while np still advances.
                int usedBlocks = 1;
                if (temp_vals3.Length > m_ByteArrayLength && Parent.GetDeviceGeneration() != AddressBookModel.DeviceGenerations.WC1 && Parent.GetDeviceGeneration() != AddressBookModel.DeviceGenerations.GDI2
                    && Parent.GetDeviceGeneration() != AddressBookModel.DeviceGenerations.GDI3)
                {
                    for (int i = 0, np = 1; i < temp_vals3.Length && np <= 4; np++)
                    {
                        usedBlocks = np;
                        byte[] temp_vals3_p = new byte[m_ByteArrayLength];
                        for (int j = 0; j < m_ByteArrayLength && i < temp_vals3.Length; j++, i++)
                        {
                            temp_vals3_p[j] = temp_vals3[i];
                        }
                        bool write3 = SendSetMessage(OID_kmAddrGrpMbrFaxId(index, np), temp_vals3_p);
                        res &= write3;
                    }
                }
                else
                    res &= SendSetMessage(OID_kmAddrGrpMbrFaxId(index), temp_vals3);
                // On WC2/WC3, later blocks that still hold members are zeroed.
                if (Parent.GetDeviceGeneration() != AddressBookModel.DeviceGenerations.WC1 && Parent.GetDeviceGeneration() != AddressBookModel.DeviceGenerations.GDI2
                    && Parent.GetDeviceGeneration() != AddressBookModel.DeviceGenerations.GDI3)
                {
                    for (int np = usedBlocks + 1; np <= 4; np++)
                    {
                        byte[] oldBlock = SendGetBytesMessage(OID_kmAddrGrpMbrFaxId(index, np));
                        if (oldBlock != null && Array.Exists(oldBlock, b => b != 0))
                            res &= SendSetMessage(OID_kmAddrGrpMbrFaxId(index, np), new byte[oldBlock.Length]);
                    }
                }
            }

            if (isIFaxSupported && SendCheckGetMessage(OID_kmAddrGrpMbrIFaxId(index)))
            {
                int[] iFaxes = ag.IdIFax;
                if (this.GetDeviceGeneration() == AddressBookModel.DeviceGenerations.WC1)
                    iFaxes = GetPersonalIndexListByNumList(iFaxes);
                byte[] temp_vals8 = IDsToByteArray(iFaxes, _mbrDataSize);
                res &= SendSetMessage(OID_kmAddrGrpMbrIFaxId(index), temp_vals8);
            }

            if (Parent.GetDeviceGeneration() == AddressBookModel.DeviceGenerations.WC1)  //WC 1
            {
                // On WC1, both the FTP and SMB lists are cleared first, and then only one is
                // written back. FTP takes priority over SMB.
                int[] nul = new int[0];
                res &= SendSetMessage(OID_kmAddrGrpMbrFTPid(index), IDsToByteArray(nul, _mbrDataSize));
                res &= SendSetMessage(OID_kmAddrGrpMbrSMBid(index), IDsToByteArray(nul, _mbrDataSize));
                if (ag.IdFTP.Length != 0)
                {
                    int[] ftps = ag.IdFTP;
                    ftps = GetPersonalIndexListByNumList(ftps);
                    byte[] temp_vals9 = IDsToByteArray(ftps, _mbrDataSize);
                    res &= SendSetMessage(OID_kmAddrGrpMbrFTPid(index), temp_vals9);
                }
                else if (ag.IdSMB.Length != 0)
                {
                    int[] smbs = ag.IdSMB;
                    smbs = GetPersonalIndexListByNumList(smbs);
                    byte[] temp_valsa = IDsToByteArray(smbs, _mbrDataSize);
                    res &= SendSetMessage(OID_kmAddrGrpMbrSMBid(index), temp_valsa);
                }
            }
            else if(Parent.GetDeviceGeneration() != AddressBookModel.DeviceGenerations.GDI2 && Parent.GetDeviceGeneration() != AddressBookModel.DeviceGenerations.GDI3) //WC2/WC3
            {
                int[] ftps = ag.IdFTP;
                byte[] temp_vals9 = IDsToByteArray(ftps, _mbrDataSize);
                res &= SendSetMessage(OID_kmAddrGrpMbrFTPid(index), temp_vals9);
                int[] smbs = ag.IdSMB;
                byte[] temp_valsa = IDsToByteArray(smbs, _mbrDataSize);
                res &= SendSetMessage(OID_kmAddrGrpMbrSMBid(index), temp_valsa);
            }

            restoreTimeoutSettings();
            if (!res)
            {
                Log.LogTrace("AddrBookOp.GetGroupByIndex(): Cannot set group record");
            }
            return res;
        }


        //mail group functions
        private int[] GetPersonalNumListByIndexList(int[] personal_index_list)
        {
            if (personal_index_list != null)
            {
                if (personal_index_list.Length == 0)
                {
                    return new int[0];
                }

                // The map is inverted from slot to contact number. Slots that no known contact
                // uses are dropped silently.
                Dictionary<int, int> arr = new Dictionary<int, int>(dictPersonalIndexes.Count);
                foreach (int key in dictPersonalIndexes.Keys)
                    arr.Add(dictPersonalIndexes[key], key);
                int n = personal_index_list.Length;
                List<int> Result = new List<int>(n);
                for (int i = 0; i < n; i++)
                    if (arr.ContainsKey(personal_index_list[i]))
                        Result.Add(arr[personal_index_list[i]]);
                return Result.ToArray();
            }

            return null;
        }

        private int[] GetPersonalIndexListByNumList(int[] personal_number_list)
        {
            if (personal_number_list != null)
            {
                if (personal_number_list.Length == 0)
                {
                    return new int[0];
                }

                int n = personal_number_list.Length;
                List<int> Result = new List<int>(n);
                for (int i = 0; i < n; i++)
                {
                    if (dictPersonalIndexes.ContainsKey(personal_number_list[i]))
                        Result.Add(dictPersonalIndexes[personal_number_list[i]]);
                }
                return Result.ToArray();
            }

            return null;
        }

        //Common funcitons
        private int GetNewID()
        {
            return SendGetIntMessage(OID_kmAddrUserlDcheckMin);
        }

        /// <summary>
        /// Decodes a zero-padded member list. A dataSize of 1 uses one byte per ID. A dataSize of 2
        /// uses big-endian pairs, so {1, 44, 0, 0} gives [300]. Zero entries are skipped. Any other
        /// size returns null. A trailing odd byte is ignored.
        /// </summary>
        private int[] byteArrayToIDs(byte[] byteArray, int dataSize)
        {
            // Every decode records the device buffer length as a side effect, and IDsToByteArray
            // uses it as the minimum output size.
            m_ByteArrayLength = byteArray.Length;
            int len = byteArray.Length / dataSize;
            int[] idArray = null;
            List<int> tmpIdArray = new List<int>();
            if (dataSize == 1)
            {
                for (int i = 0; i < len; i++)
                {
                    if (byteArray[i] != 0)
                    {
                        tmpIdArray.Add(Convert.ToInt32(byteArray[i]));
                    }
                }
            }
            else if (dataSize == 2)
            {
                for (int i = 0; i < len; i++)
                {
                    int t = byteArray[i * 2] * 256 + byteArray[i * 2 + 1];
                    if (t != 0)
                    {
                        tmpIdArray.Add(Convert.ToInt32(t));
                    }
                }
            }
            else // dataSize != 1 && dataSize != 2
            {
                return null;
            }

            idArray = tmpIdArray.ToArray();
            return idArray;
        }

        /// <summary>
        /// Encodes IDs into a zero-filled buffer at least m_ByteArrayLength long, so stale device
        /// entries get overwritten. With dataSize 2, 300 is encoded as {1, 44}. IDs above 65535, or
        /// above 255 with dataSize 1, are truncated. A dataSize other than 1 or 2 returns null.
        /// </summary>
        private byte[] IDsToByteArray(int[] idArray, int dataSize)
        {
            int ba_length = idArray.Length * dataSize;
            if (ba_length < m_ByteArrayLength)
            {
                ba_length = m_ByteArrayLength;
            }
            byte[] byteArray = new byte[ba_length];
            for (int i = 0; i < ba_length; i++)
            {
                byteArray[i] = 0;
            }
            if (dataSize == 1)
            {
                for (int i = 0; i < idArray.Length; i++)
                {
                    byteArray[i] = (byte)idArray[i];
                }
            }
            else if (dataSize == 2)
            {
                for (int i = 0; i < idArray.Length; i++)
                {
                    byteArray[i * 2] = (byte)(idArray[i] / 256);
                    byteArray[i * 2 + 1] = (byte)(idArray[i] % 256);
                }
            }
            else // dataSize != 1 && dataSize != 2
            {
                return null;
            }
            return byteArray;
        }
        #endregion

        /// <summary>
        /// A model capability of 1 or 2 decides the answer. Otherwise an empty WC3 book is assumed
        /// to support IFax. Failing both, IFax support is taken as true if GETNEXT on the IFax
        /// table lands inside that table.
        /// </summary>
        internal bool CheckIsIFaxSupported()
        {
            bool res = false;
            int iFaxCapability = 0;
            try
            {
                if (Model != null)
                {
                    iFaxCapability = Model.PersonalModel.IFaxCapability;
                }
            }
            catch (Exception ex)
            {
                Log.LogError("AddrBookOp.CheckIsIFaxSupported(): Exception caught:", ex);
            }
            Log.LogTrace("AddrBookOp.CheckIsIFaxSupported(): iFaxCapability = {0}", iFaxCapability);
            if (iFaxCapability <= 0)
            {
                AddressBookModel.DeviceGenerations gen = AddressBookModel.DeviceGenerations.Unknown;
                try
                {
                    gen = GetDeviceGeneration();
                }
                catch
                {
                    gen = AddressBookModel.DeviceGenerations.Unknown;
                }
                // An empty WC3 table cannot be probed by GETNEXT, so support is assumed.
                if (gen == AddressBookModel.DeviceGenerations.WC3 && GetPersonRecordsCount() == 0)
                {
                    res = true;
                }
                else
                {
                    string tableOID = OID_kmAddrInetFaxTable();
                    string val = SendGetNextOidMessage(tableOID);

                    if (!val.Equals(""))
                        res = (val.IndexOf(tableOID) > -1);
                }
            }
            else if (iFaxCapability == 1)
                res = true;
            else if (iFaxCapability == 2)
                res = false;
            else
            {
                Log.LogTrace("AddrBookOp.CheckIsIFaxSupported(): iFaxCapability  = {0}", iFaxCapability);
            }
            Log.LogTrace("AddrBookOp.CheckIsIFaxSupported(): Does device support IFax = {0}", res);

            return res;
        }

        /// <summary>
        /// When the model gives no capability, the fax table is probed. FaxIndependent 2
        /// short-circuits to true. Capability 1 compares a host-resources device type OID with a
        /// fixed value.
        /// </summary>
        internal bool CheckIsFaxSupported()
        {
            bool res = false;
            int faxCapability = 0;
            int faxIndependent = 0;
            try
            {
                if (Model != null)
                {
                    faxCapability = Model.PersonalModel.FaxCapability;
                    faxIndependent = Model.PersonalModel.FaxIndependent;
                }
            }
            catch (Exception ex)
            {
                Log.LogError("AddrBookOp.CheckIsFaxSupported(): exception caught:", ex);
            }
            Log.LogTrace("AddrBookOp.CheckIsFaxSupported(): faxCapability = {0}", faxCapability);
            if (faxCapability <= 0)
            {
                string tableOID = OID_kmAddrFaxTable();
                string val = SendGetNextOidMessage(tableOID);
                if (!val.Equals(""))
                    res = (val.IndexOf(tableOID) > -1);
            }
            else if (faxIndependent == 2) return true;
            if (faxCapability == 1)
            {
                string faxCapabilityOid = "1.3.6.1.2.1.25.3.2.1.4.4";
                string idOfFax = SendGetOidMessage(faxCapabilityOid);
                Log.LogTrace("AddrBookOp.CheckIsFaxSupported(): SendGetOidMessage(faxCapabilityOid) = {0}", idOfFax);
                res = (("1.3.6.1.4.1.1347.45.1.2.1") == idOfFax);
            }
            else
            {
                Log.LogTrace("AddrBookOp.CheckIsFaxSupported(): faxCapability  = {0}", faxCapability);
            }
            Log.LogTrace("AddrBookOp.CheckIsFaxSupported(): Does device support Fax = {0}", res);

            return res;
        }

        //Settings isFaxInstalled by checking oids faxFirmware and isFaxExist
        internal bool CheckIsFaxInstalled()
        {
            Log.LogTrace("AddrBookOp.CheckIsFaxInstalled(): Started");
            bool res = false;
            int faxIndependent = 0;
            try
            {
                if (Model != null)
                {
                    faxIndependent = Model.PersonalModel.FaxIndependent;
                }
            }
            catch (Exception ex)
            {
                Log.LogTrace("AddrBookOp.CheckIsFaxInstalled(): exception caught:", ex);
            }
            Log.LogTrace("AddrBookOp.CheckIsFaxInstalled(): faxCapability = {0}", faxIndependent);

            // Only FaxIndependent 1 is checked. Fax counts as installed when a firmware string is
            // present, or when the existence flag equals 2.
            if (faxIndependent == 1)
            {
                string faxFirmware = "1.3.6.1.4.1.1347.45.8.1.1.13.4";
                string faxFirmwareVal = SendGetMessage(faxFirmware);
                if (!String.Empty.Equals(faxFirmwareVal))
                {
                    res = true;
                    Log.LogTrace("AddrBookOp.CheckIsFaxInstalled(): SendGetOidMessage(faxFirmware) = {0}", res);
                }

                if (!res)
                {
                    string isFaxExist = "1.3.6.1.4.1.1347.45.8.1.1.14.4";
                    int isFaxExistVal = SendGetIntMessage(isFaxExist);
                    if (isFaxExistVal == 2)
                    {
                        res = true;
                        Log.LogTrace("AddrBookOp.CheckIsFaxInstalled(): SendGetOidMessage(isFaxExist) = {0}", res);
                    }
                }
            }
            Log.LogTrace("AddrBookOp.CheckIsFaxInstalled(): Fax is installed = {0}", res);
            return res;

        }


        /// <summary>
        /// Keisyou must be declared in the model before the device is probed. The probe is a
        /// GETNEXT with a 30 s timeout that runs while unlocked.
        /// </summary>
        internal bool CheckIsKeisyouSupported()
        {
            bool res = false;
            bool isKeisyou = false;

            try
            {
                if (Model != null)
                {
                    isKeisyou = Model.PersonalModel.Keisyou != null;
                }
            }
            catch (Exception ex)
            {
                Log.LogError("AddrBookOp.CheckIsKeisyouSupported(): Exception caught:", ex);
            }

            if (isKeisyou)
            {
                AddressBookModel.DeviceGenerations gen = AddressBookModel.DeviceGenerations.Unknown;
                try
                {
                    gen = GetDeviceGeneration();
                }
                catch
                {
                    gen = AddressBookModel.DeviceGenerations.Unknown;
                }
                if (gen == AddressBookModel.DeviceGenerations.WC3 && GetPersonRecordsCount() == 0)
                {
                    res = true;
                }
                else
                {
                    _secOp.UnlockSecurity();
                    string tableOID = OID_kmAddrSendKeisyouSupport();
                    string val = SendGetNextOidMessage(tableOID, 30000);
                    _secOp.LockSecurity();

                    if (!val.Equals(""))
                        res = (val.IndexOf(tableOID) > -1);
                }
            }

            Log.LogTrace("AddrBookOp.CheckIsKeisyouSupported(): Is device support Keisyou = {0}", res);
            return res;
        }

        /// <summary>
        /// Visible by default. Byte 18 of the setting block set to 1 hides fax encryption. Shorter
        /// replies leave it visible.
        /// </summary>
        internal bool CheckIsFaxEncriptionVisible()
        {
            bool res = true;
            string password = "4";
            string faxDeviceSettingInfo = $"{OID_kmFaxDeviceSettingInfo}.{password}";
            int faxEncriptionEnabled = 18;

            byte[] intArray = SendGetBytesMessage(faxDeviceSettingInfo);
            if (intArray != null)
            {
                if (intArray.Length > 18)
                {
                    if (intArray[faxEncriptionEnabled] == 1)
                        res = false;
                }
            }

            Log.LogTrace("AddrBookOp.CheckIsFaxEncriptionVisible(): Is FaxEncription Visible = {0}", res);
            return res;
        }

        /// <summary>
        /// Probes key slots 1..20 once and caches the result. A slot counts only if its value has
        /// exactly 16 characters. Any error empties the list instead of leaving it partial.
        /// </summary>
        internal List<int> GetAvailableEnkryptionKeys()
        {
            string str;
            if (availableEncryptionKeys == null)
            {
                Log.LogTrace("AddrBookOp.GetAvailableEnkryptionKeys(): Try to read GetAvailableEnkryptionKeys from device ...");
                availableEncryptionKeys = new List<int>();
                try
                {
                    for (int i = 1; i <= 20; i++)
                    {
                        string valInString = SendGetMessage(OID_kmFaxEncryptionKey, i);
                        if (!String.IsNullOrEmpty(valInString))
                        {
                            if (valInString.Length == 16)
                                availableEncryptionKeys.Add(i);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.LogError("AddrBookOp.GetAvailableEnkryptionKeys(): Exception caught:", ex);
                    availableEncryptionKeys.Clear();
                }
            }
            str = "";
            foreach (int i in availableEncryptionKeys)
            {
                str += i.ToString() + ", ";
            }

            Log.LogTrace("AddrBookOp.GetAvailableEnkryptionKeys(): Finished. Result = {0}", str);
            return availableEncryptionKeys;
        }

        /// <summary>
        /// Reads the generation from _model. This throws NullReferenceException if Model was never
        /// set, and callers catch it as Unknown.
        /// </summary>
        public AddressBookModel.DeviceGenerations GetDeviceGeneration()
        {
            return _model.DeviceGeneration;
        }

        #endregion Private Functions
    }

}
