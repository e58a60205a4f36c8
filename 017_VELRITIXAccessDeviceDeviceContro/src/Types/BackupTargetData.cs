/*
 * Holds one set of backup-target settings as plain strings and takes part in the base class's
 * reflection-driven XML save and load. Init registers twelve of the properties by name, so
 * FillXmlElement writes them as child elements and ParceXmlElement reads them back. All, None and
 * Account are not registered, so they are neither saved nor restored. Equals compares the same
 * twelve properties under a loose rule in which an empty value on either side matches anything.
 */
namespace VELRITIX.AccessDevice.DeviceController.Types
{
    using OBROVIK.Utility.Common.Log;
    using OBROVIK.Utility.Common.Security;
    using System.Collections.Concurrent;
    using System.Diagnostics.CodeAnalysis;

    public class BackupTargetData: BaseDeviceControllerType
    {
        /// <summary>
        /// Every setting is a string in its own field, so flags such as IsChecked are stored, saved
        /// and compared as text.
        /// </summary>
        private string all;
        private string none;
        private string device;
        private string network;
        private string account;
        private string userInformationBox;
        private string customBox;
        private string faxBox;
        private string addressBook;
        private string faxRxData;
        private string mediaCatalog;
        private string jobAccountingUserAuth;
        private string otherDoc;
        private string targetData;
        private string isChecked;

        public string All
        {
            get => all;
            set => all = value;
        }

        public string None
        {
            get => none;
            set => none = value;
        }

        public string Device
        {
            get => device;
            set => device = value;
        }

        public string Network
        {
            get => network;
            set => network = value;
        }

        public string Account
        {
            get => account;
            set => account = value;
        }

        public string UserInformationBox
        {
            get => userInformationBox;
            set => userInformationBox = value;
        }

        public string CustomBox
        {
            get => customBox;
            set => customBox = value;
        }

        public string FaxBox
        {
            get => faxBox;
            set => faxBox = value;
        }

        public string AddressBook
        {
            get => addressBook;
            set => addressBook = value;
        }

        public string FaxRXdata
        {
            get => faxRxData;
            set => faxRxData = value;
        }

        public string MediaCatalog
        {
            get => mediaCatalog;
            set => mediaCatalog = value;
        }

        public string JobAccountingUserAuth
        {
            get => jobAccountingUserAuth;
            set => jobAccountingUserAuth = value;
        }

        public string OtherDoc
        {
            get => otherDoc;
            set => otherDoc = value;
        }

        public string TargetData
        {
            get => targetData;
            set => targetData = value;
        }

        public string IsChecked
        {
            get => isChecked;
            set => isChecked = value;
        }
        
        /// <summary>
        /// Starts from true and ANDs in one test per field. A field matches when either side is
        /// null or empty, or when both hold the same string under ordinal comparison. Example:
        /// this.Device = "ON" and other Device = null match, but "ON" against "OFF" makes the whole
        /// result false. Because empty matches anything, two objects that each equal a third with
        /// an empty Device can still differ from each other.
        /// </summary>
        public override bool Equals(object obj)
        {
            var isEqual = false;
            // Any other type, and null, leave isEqual false.
            if (obj is BackupTargetData)
            {
                var btd = (BackupTargetData)obj;
                isEqual = true;

                isEqual &= (string.IsNullOrEmpty(btd.Device)
                            || string.IsNullOrEmpty(this.Device)
                            || btd.Device == this.Device);

                isEqual &= (string.IsNullOrEmpty(btd.Network)
                            || string.IsNullOrEmpty(this.Network)
                            || btd.Network == this.Network);

                isEqual &= (string.IsNullOrEmpty(btd.UserInformationBox)
                            || string.IsNullOrEmpty(this.UserInformationBox)
                            || btd.UserInformationBox == this.UserInformationBox);

                isEqual &= (string.IsNullOrEmpty(btd.CustomBox)
                            || string.IsNullOrEmpty(this.CustomBox)
                            || btd.CustomBox == this.CustomBox);

                isEqual &= (string.IsNullOrEmpty(btd.FaxBox)
                            || string.IsNullOrEmpty(this.FaxBox)
                            || btd.FaxBox == this.FaxBox);

                isEqual &= (string.IsNullOrEmpty(btd.MediaCatalog)
                            || string.IsNullOrEmpty(this.MediaCatalog)
                            || btd.MediaCatalog == this.MediaCatalog);

                isEqual &= (string.IsNullOrEmpty(btd.AddressBook)
                            || string.IsNullOrEmpty(this.AddressBook)
                            || btd.AddressBook == this.AddressBook);

                isEqual &= (string.IsNullOrEmpty(btd.FaxRXdata)
                            || string.IsNullOrEmpty(this.FaxRXdata)
                            || btd.FaxRXdata == this.FaxRXdata);

                isEqual &= (string.IsNullOrEmpty(btd.JobAccountingUserAuth)
                            || string.IsNullOrEmpty(this.JobAccountingUserAuth)
                            || btd.JobAccountingUserAuth == this.JobAccountingUserAuth);

                isEqual &= (string.IsNullOrEmpty(btd.OtherDoc)
                            || string.IsNullOrEmpty(this.OtherDoc)
                            || btd.OtherDoc == this.OtherDoc);

                isEqual &= (string.IsNullOrEmpty(btd.TargetData)
                            || string.IsNullOrEmpty(this.TargetData)
                            || btd.TargetData == this.TargetData);

                isEqual &= (string.IsNullOrEmpty(btd.IsChecked)
                            || string.IsNullOrEmpty(this.IsChecked)
                            || btd.IsChecked == this.IsChecked);
            }

            return isEqual;
        }

        /// <summary>
        /// Runs from the base constructor, before this class's constructor body. Each name must
        /// match a public property name exactly, because the base looks it up by reflection and
        /// logs an error for any it cannot find. The order here is the order in which elements are
        /// written.
        /// </summary>
        protected override void Init()
        {
            savePropertiesNames.Add("Device");
            savePropertiesNames.Add("Network");
            savePropertiesNames.Add("UserInformationBox");
            savePropertiesNames.Add("CustomBox");
            savePropertiesNames.Add("FaxBox");
            savePropertiesNames.Add("AddressBook");
            savePropertiesNames.Add("FaxRXdata");
            savePropertiesNames.Add("MediaCatalog");
            savePropertiesNames.Add("JobAccountingUserAuth");
            savePropertiesNames.Add("OtherDoc");
            savePropertiesNames.Add("TargetData");
            savePropertiesNames.Add("IsChecked");
        }
    }
}
