/*
 * Checks a home-menu item list against the current environment and the target device, and trims
 * the list in place. IsValid keeps only the registered items and fails at once if fax-type items
 * appear while SavedEnvironment.FAX is empty. It then removes one JOB_BOX or CUSTOM_BOX entry when
 * the printer options are missing. Finally it reads the device's functionality list through
 * base.GetProperty, drops non-app items the device lacks, and copies device Ids onto the matching
 * items. The list is held in a static field, so every instance shares it, and Data returns it
 * after these edits.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Log;

using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Core.Protocol;
using VELRITIX.AccessDevice.DeviceController.Core.Protocol.Device;
using VELRITIX.AccessDevice.DeviceController.Core.Protocol.Discoveries;
using VELRITIX.AccessDevice.DeviceController.Core.Protocol.DiscoverySettings.UA;
using VELRITIX.AccessDevice.DeviceController.Core.Protocol.Discovery;
using VELRITIX.AccessDevice.DeviceController.Core.Protocol.Discoveries.MIBInterfaceTable;
using VELRITIX.AccessDevice.DeviceController.Core.Protocol.Snmp;
using VELRITIX.AccessDevice.DeviceController.Core.Protocol.Snmp.ObjectIdentifiers;
using VELRITIX.AccessDevice.DeviceController.DataOrganizer;
using VELRITIX.AccessDevice.DeviceController.Types;

using OBROVIK.Utility.Resources;

namespace VELRITIX.AccessDevice.DeviceController.SupportedParametersValidators
{
    class HomeMenuMainFunctionalityItemTypeValidator : SupportedParametersBaseValidator
    {
        /// <summary>
        /// One logger is shared by all instances; IsValid writes to it when it catches an
        /// exception.
        /// </summary>
        private static readonly ILogger<HomeMenuMainFunctionalityItemTypeValidator> _log = Logger.Create<HomeMenuMainFunctionalityItemTypeValidator>();

        /// <summary>
        /// This is the item count taken at the start of IsValid, before any entries are removed.
        /// </summary>
        private int _homeMenuItemCollectionSize;

        /// <summary>
        /// Because this field is static, a later IsValid call on any instance replaces the list
        /// that Data returns on every instance.
        /// </summary>
        private static IList _homeMenuItemCollection;

        public HomeMenuMainFunctionalityItemTypeValidator() : base()
        {
        }

        /// <summary>
        /// Retrieves array length of the supported parameters item.
        /// Validation of the homeMenuItemCollection is being made individually so it is mandatory for this parameter to return hints for the supported parameter at the device side about expected array size.
        /// </summary>
        public int DataSize
        {
            get
            {
                // This value stays at the count seen when IsValid started. If IsValid removes
                // entries, it can be larger than the current count of Data.
                return _homeMenuItemCollectionSize;
            }
        }

        /// <summary>
        /// Retrieves object which contains data which has to be validated against requirements of the target device.
        /// </summary>
        public object Data
        {
            get
            {
                // This returns the same list that IsValid trimmed and whose items got their Ids
                // set. It is not a copy.
                return _homeMenuItemCollection;
            }
        }

        /// <summary>
        /// PROGRAM, WIZARD and APPLICATION count as apps; every other type counts as a device
        /// functionality. The trimming step uses this split to decide which items must exist on the
        /// device.
        /// </summary>
        private static bool ValidateIfFunctionalityIsApp(HomeMenuMainFunctionalityAreaItem item)
        {
            bool isApp = false;

            if ((item.Type == HomeMenuMainFunctionalityAreaItemType.PROGRAM) ||
                (item.Type == HomeMenuMainFunctionalityAreaItemType.WIZARD) ||
                 (item.Type == HomeMenuMainFunctionalityAreaItemType.APPLICATION))
            {
                isApp = true;
            }
            return isApp;
        }
        /// <summary>
        /// FAX, FAX_BOX, FAX_POLLING_BOX and FAX_CONFIRMATION_BOX count as fax items. ValidateFAX
        /// uses this with FindAll.
        /// </summary>
        private static bool ValidateIfFunctionalityIsFAX(HomeMenuMainFunctionalityAreaItem item)
        {
            bool isFax = false;

            if ((item.Type == HomeMenuMainFunctionalityAreaItemType.FAX) ||
                (item.Type == HomeMenuMainFunctionalityAreaItemType.FAX_BOX) ||
                (item.Type == HomeMenuMainFunctionalityAreaItemType.FAX_POLLING_BOX) ||
                (item.Type == HomeMenuMainFunctionalityAreaItemType.FAX_CONFIRMATION_BOX))
            {
                isFax = true;
            }

            return isFax;
        }
        /// <summary>
        /// Validation if item in list homeMenuItemCollection has all devices which device support
        /// condition applies for app and fax
        /// </summary>
        /// <param name="items">List of item to check</param>
        /// <param name="deviceItems">Device list of item</param>
        /// <returns>True if validation pass else false</returns>
        private bool ValidatePrograms(IEnumerable<HomeMenuMainFunctionalityAreaItem> items,
                                        List<HomeMenuMainFunctionalityAreaItem> deviceItems)
        {
            if (items == null || deviceItems == null)
            {
                return false;
            }

            List<HomeMenuMainFunctionalityAreaItem> appItems = (from HomeMenuMainFunctionalityAreaItem item in items where ValidateIfFunctionalityIsApp(item) select item).ToList();

            if (appItems.Any())
            {
                //Checking if every single App / Program existis on the target device.
                bool isValid = false;
                StringBuilder sb = new StringBuilder("HomeMenuMainFunctionalityItemTypeValidator.IsValidPrograms(): Following functional names have not been found on the target device: ");
                foreach (HomeMenuMainFunctionalityAreaItem item in appItems)
                {
                    if ((deviceItems.Find(m => string.CompareOrdinal(m.Name, item.Name) == 0)) == null)
                    {
                        sb.AppendFormat("[{0}]{1}", item.Name, "; ");

                        isValid = true;
                    }
                }

                if (isValid == true)
                {
                    if (sb.Length > "; ".Length)
                    {
                        sb.Remove(sb.Length - "; ".Length, "; ".Length);
                    }

                    _log.LogError(sb.ToString());

                    return false;
                }
            }
            IEnumerable<HomeMenuMainFunctionalityAreaItem> invalidPrograms = items.Where(m => !ValidateIfFunctionalityIsApp(m)).Where(m=>!deviceItems.Contains(m));
            if (invalidPrograms != null && invalidPrograms.Any())
            {
                foreach (HomeMenuMainFunctionalityAreaItem item in invalidPrograms)
                {
                    _log.LogError("IsValidPrograms(): Invalid Item Found: " + item);
                }

                return false;
            }

            return true;
        }

        /// <summary>
        /// Validate FAX functions if device has not fax etc.
        /// </summary>
        /// <param name="items">List of items to check.</param>
        private bool ValidateFAX(List<HomeMenuMainFunctionalityAreaItem> items)
        {
            // The result is false only when SavedEnvironment.FAX is null or empty and at least one
            // fax-type item is present. In every other case it is true, including an empty list.
            bool valid = true;
            //Checking if if the current device has FAX options and FAX settings are being set on another device.
            if (String.IsNullOrEmpty(SavedEnvironment.FAX))
            {
                List<HomeMenuMainFunctionalityAreaItem> faxMachines = items.FindAll(ValidateIfFunctionalityIsFAX);
                if (faxMachines.Count > 0)
                {
                    StringBuilder errMessage = new StringBuilder(" Incorrect values dependent on FAX option have been found. Following items are not allowed: ");
                    foreach (HomeMenuMainFunctionalityAreaItem item in faxMachines)
                    {
                        errMessage.AppendFormat("[{0}]{1}", item, " ,");
                    }

                    if (errMessage.Length > " ,".Length)
                    {
                        errMessage.Remove(errMessage.Length - " ,".Length, " ,".Length);
                    }
                    string message = errMessage.ToString();
                    valid = false;
                }
            }

            return valid;
        }
        /// <summary>
        /// Validates if the parameter is dependent on the options provided by the user and if it is compliant with them.
        /// </summary>
        /// <returns>True if any of the job box related options is available.</returns>
        private bool ValidatePrinterOptions()
        {
            // The result is true if any one of three options is present: LP, Printported, or at
            // least one custom box. For example, LP false, Printported false and
            // NumberOfCustomBoxes 0 gives false, and IsValid then removes a JOB_BOX entry.
            bool VISIBLEJOBBOX = SavedEnvironment.LP;
            bool SAVEDJOBBOX = SavedEnvironment.Printported;
            bool HasCBR = SavedEnvironment.NumberOfCustomBoxes > 0;
            return VISIBLEJOBBOX || SAVEDJOBBOX || HasCBR;
        }

        /// <summary>
        /// Only the LP flag decides this. IsValid removes a CUSTOM_BOX entry when LP is false,
        /// whatever the custom box count is.
        /// </summary>
        private bool ValidateJOBBOX()
        {
            bool VISIBLEJOBBOX = SavedEnvironment.LP;
            return VISIBLEJOBBOX;
        }

        /// <summary>
        /// Removes items which are not applications and are not available at the target device.
        /// </summary>
        /// <param name="items">List of items</param>
        /// <param name="deviceItems">List at target device.</param>
        private void ValidateSettingsWhichAppliesPrinterAndFax(IEnumerable<HomeMenuMainFunctionalityAreaItem> items,
                                                               List<HomeMenuMainFunctionalityAreaItem> deviceItems)
        {
            // This picks the non-app items that the device list does not contain, using that
            // list's Contains equality. The query is lazy and reads items, which is the separate
            // suppliedItems copy, so removing entries from the shared list does not upset it.
            IEnumerable<HomeMenuMainFunctionalityAreaItem> deviceFunctionalityItems = items.Where(m => !ValidateIfFunctionalityIsApp(m)).Where(m => !deviceItems.Contains(m));

            if (deviceFunctionalityItems != null && deviceFunctionalityItems.Any())
            {
                foreach (HomeMenuMainFunctionalityAreaItem item in deviceFunctionalityItems)
                {
                    // For each missing item, only the first entry of the same Type in the full
                    // collection is removed, whether or not that entry is registered. The break is
                    // required because a foreach cannot go on after its list has changed.
                    foreach (HomeMenuMainFunctionalityAreaItem collectionItem in _homeMenuItemCollection)
                        if (collectionItem.Type == item.Type)
                        {
                            _homeMenuItemCollection.Remove(collectionItem);
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Validate id of homeMenu item collection.
        /// So id is equal to value
        /// </summary>
        /// <param name="items">List of item to validation</param>
        /// <param name="deviceItems">List of target device.</param>
        private void ValidateIdOfHomeMenuItemCollection(IEnumerable<HomeMenuMainFunctionalityAreaItem> items,
                                                                  List<HomeMenuMainFunctionalityAreaItem> deviceItems)
        {
            foreach (HomeMenuMainFunctionalityAreaItem systemItem in items)
            {
                // A device item matches when both Name and Type are equal. If a device item's Name
                // is null, this throws and IsValid reports false.
                HomeMenuMainFunctionalityAreaItem item = deviceItems.FirstOrDefault(
                    m => m.Name.Equals(systemItem.Name) && m.Type.Equals(systemItem.Type));
                if (item != null)
                {
                    // suppliedItems holds the same objects as the shared collection, so setting Id
                    // here also updates the items that Data returns.
                    systemItem.Id = item.Id;
                }
            }
        }

        /// <summary>
        /// Validates homeMenuItemCollection
        /// </summary>
        /// <param name="value">Collection of home menu items.</param>
        /// <returns>True if data are valid false if not</returns>
        public override bool IsValid(object value)
        {
            // The result stays true unless the fax check fails or an exception is thrown. Removing
            // entries does not by itself make the result false.
            bool isValid = true;

            try
            {
                // This copy holds only the registered items. The checks and the device matching
                // read this copy, while removals act on the full shared list.
                List<HomeMenuMainFunctionalityAreaItem> suppliedItems = new List<HomeMenuMainFunctionalityAreaItem>();

                _homeMenuItemCollection = value as IList;
                _homeMenuItemCollectionSize = _homeMenuItemCollection.Count;
                if (_homeMenuItemCollection != null)
                {
                    suppliedItems.AddRange(_homeMenuItemCollection.Cast<HomeMenuMainFunctionalityAreaItem>().Where(m => m.Registered));
                }

                // The fax check runs first and ends validation with no changes made to the
                // collection.
                if (ValidateFAX(suppliedItems) == false)
                {
                    return false;
                }

                // The JOB_BOX entry is removed only when a registered JOB_BOX exists and none of
                // the printer options are present. The entry taken out is the first JOB_BOX in the
                // full list.
                if (suppliedItems.Exists(m => m.Type == HomeMenuMainFunctionalityAreaItemType.JOB_BOX) &&
                    ValidatePrinterOptions() == false)
                {
                    foreach (HomeMenuMainFunctionalityAreaItem item in _homeMenuItemCollection)
                    {
                        if (item.Type == HomeMenuMainFunctionalityAreaItemType.JOB_BOX)
                        {
                            _homeMenuItemCollection.Remove(item);
                            // Stopping after the first removal keeps the foreach from moving on
                            // over a list that has changed.
                            break;
                        }
                    }
                }
                // A CUSTOM_BOX entry is removed when a registered CUSTOM_BOX exists and LP is
                // false. Only the first such entry in the full list is taken out.
                if (suppliedItems.Exists(m => m.Type == HomeMenuMainFunctionalityAreaItemType.CUSTOM_BOX) &&
                    ValidateJOBBOX() == false)
                {
                    foreach (HomeMenuMainFunctionalityAreaItem item in _homeMenuItemCollection)
                    {
                        if (item.Type == HomeMenuMainFunctionalityAreaItemType.CUSTOM_BOX)
                        {
                            _homeMenuItemCollection.Remove(item);
                            break;
                        }
                    }
                }

                // The device's functionality list is read as property 30300. If the result is not
                // a RequestResult, both device steps below are skipped and IsValid still returns
                // true.
                RequestResult result = base.GetProperty(30300) as RequestResult;

                if (result != null)
                {
                    // If the value is not a FunctionalityItemCollection, ToList runs on null and
                    // throws, and the catch below then returns false.
                    FunctionalityItemCollection optionsCollection = result.getValue() as FunctionalityItemCollection;

                    List<HomeMenuMainFunctionalityAreaItem> collection = optionsCollection.ToList();

                    // Missing non-app items are pruned before the Ids are copied, so the Id step
                    // goes over every registered item, including ones whose entries were just
                    // removed from the shared list.
                    ValidateSettingsWhichAppliesPrinterAndFax(suppliedItems, collection);

                    ValidateIdOfHomeMenuItemCollection(suppliedItems, collection);
                }
            }
            catch (Exception ex)
            {
                // Any failure in the steps above, including a cast or a null dereference, is
                // logged and turns into a false result instead of being thrown to the caller.
                _log.LogError("IsValid(): Exception caught:", ex);
                isValid = false;
            }

            return isValid;
        }
    }
}
