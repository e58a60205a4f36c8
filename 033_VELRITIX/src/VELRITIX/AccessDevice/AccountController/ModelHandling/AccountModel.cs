/*
 * Plain data holder for one device model as job accounting sees it: generation, limits, color and
 * MFP flags, supported balance counters, media types and sizes, and whether the model can be a
 * source or a destination. AccountModelGroupHandler fills it from the model XML. The only logic is
 * in the constructor, which creates the three lists so the handler and the two Add methods always
 * have a list to append to.
 */
using System.Collections.Generic;

namespace VELRITIX.AccessDevice.AccountController.ModelHandling
{
    public class AccountModel
    {
        /// <summary>
        /// The XML modeltype attribute becomes one of these through Enum.Parse, so it may hold a
        /// member name (matched case-sensitively) or a number. The numbers are set by hand and are
        /// not in declaration order; for example WC4 is 7 and GDI3 is 8.
        /// </summary>
        public enum DeviceGenerations
        {
            Unknown = 0,
            /// <summary>
            /// The model handler branches on SF to choose the scan counter, the error report flags,
            /// the cancel flags and whether the model can be a destination.
            /// </summary>
            SF = 1,
            WC1 = 2,
            WC2 = 3,
            WC3 = 4,
            GDI3 = 8,
            WC4 = 7,
            Nx_Generation = 9,
            // Names of the job accounting worker: First to Sixth stand for SF, WC1, WC2, WC3, WC4 and
            // GDI3, which its helpers now name; no caller fixes the numbers below.
            First = 10,
            Second = 11,
            Third = 12,
            Fourth = 13,
            Fifth = 14,
            Sixth = 15,
            XEROX = 16
        }

        /// <summary>
        /// SNMP is 0, so a field of this type that is never set reads as SNMP.
        /// </summary>
        public enum ControllerTypes
        {
            SNMP = 0,
            BRAVALIA = 1
        }

        private string modelName;
        public string ModelName
        {
            get { return modelName; }
            set { modelName = value; }
        }

        private int maxAccount;
        public int MaxAccount
        {
            get { return maxAccount; }
            set { maxAccount = value; }
        }

        private bool caption;
        /// <summary>
        /// Read from the caption attribute. Together with IsMFP, it makes the handler turn
        /// Support_Cancel_IllegalAccount off and Support_Cancel_Exceeded_AlertOnly on.
        /// </summary>
        public bool Caption
        {
            get { return caption; }
            set { caption = value; }
        }

        private DeviceGenerations deviceGeneration;
        /// <summary>
        /// Stays Unknown (0) when the XML entry has no modeltype attribute.
        /// </summary>
        public DeviceGenerations DeviceGeneration
        {
            get { return deviceGeneration; }
            set { deviceGeneration = value; }
        }

        private string modelGroup;
        public string ModelGroup
        {
            get { return modelGroup; }
            set { modelGroup = value; }
        }

        private bool mfp;
        public bool IsMFP
        {
            get { return mfp; }
            set { mfp = value; }
        }

        private bool color;
        public bool IsColor
        {
            get { return color; }
            set { color = value; }
        }

        private bool singleColor;
        /// <summary>
        /// For a color MFP, this adds TotalMonoColorPrint and CopyMonoColor to the balance list, so
        /// it must be set before that list is built.
        /// </summary>
        public bool IsSingleColor
        {
            get { return singleColor; }
            set { singleColor = value; }
        }

        /// <summary>
        /// Appends without checking for duplicates. It and Add_Supportlist_balance do the same
        /// thing, and both rely on the list the constructor creates.
        /// </summary>
        public void Add_supportlist_balance(string balanceName)
        {
            this.Supportlist_balance.Add(balanceName);
        }

        private int maxFaxPortNum;
        public int MaxFaxPortNum
        {
            get { return maxFaxPortNum; }
            set { maxFaxPortNum = value; }
        }

        private int mediaCounters;
        public int MediaCounters
        {
            get { return mediaCounters; }
            set { mediaCounters = value; }
        }

        private int maxCounter;
        public int MaxCounter
        {
            get { return maxCounter; }
            set { maxCounter = value; }
        }

        private List<string> supportlist_balance;
        /// <summary>
        /// The handler clears this and rebuilds it for each model it reads, adding counter names in
        /// a fixed order. Both Add methods need it to be non-null.
        /// </summary>
        public List<string> Supportlist_balance
        {
            get { return supportlist_balance; }
            set { supportlist_balance = value; }
        }

        private bool support_JobAccountAccess;
        public bool Support_JobAccountAccess
        {
            get { return support_JobAccountAccess; }
            set { support_JobAccountAccess = value; }
        }

        private bool detailedCountersSupport;
        public bool DetailedCountersSupport
        {
            get { return detailedCountersSupport; }
            set { detailedCountersSupport = value; }
        }

        public void Add_Supportlist_balance(string balanceName)
        {
            this.Supportlist_balance.Add(balanceName);
        }

        private bool support_ErrorReport;
        public bool Support_ErrorReport
        {
            get { return support_ErrorReport; }
            set { support_ErrorReport = value; }
        }

        private bool support_ErrorReport_EachSetting;
        public bool Support_ErrorReport_EachSetting
        {
            get { return support_ErrorReport_EachSetting; }
            set { support_ErrorReport_EachSetting = value; }
        }

        private bool support_Cancel_IllegalAccount;
        public bool Support_Cancel_IllegalAccount
        {
            get { return support_Cancel_IllegalAccount; }
            set { support_Cancel_IllegalAccount = value; }
        }

        private bool support_Cancel_Exceeded_AlertOnly;
        public bool Support_Cancel_Exceeded_AlertOnly
        {
            get { return support_Cancel_Exceeded_AlertOnly; }
            set { support_Cancel_Exceeded_AlertOnly = value; }
        }

        private bool support_Account_mode_main;
        public bool Support_AccountModeMain
        {
            get { return support_Account_mode_main; }
            set { support_Account_mode_main = value; }
        }

        private List<string> media_Size;
        private List<string> media_Type;

        /// <summary>
        /// Filled by the handler from the numeric mediasize code. It stays empty when that code is
        /// absent or is anything other than 1 or 2.
        /// </summary>
        public List<string> Media_Size
        {
            get { return media_Size; }
            set { media_Size = value; }
        }

        /// <summary>
        /// Filled from the numeric mediatype code, which selects one of fifteen fixed lists. Any
        /// other code leaves it empty.
        /// </summary>
        public List<string> Media_Type
        {
            get { return media_Type; }
            set { media_Type = value; }
        }

        private bool canBeSource;
        /// <summary>
        /// The handler sets this true for every model it matches in the XML. CanBeDestination is
        /// false only for SF models in a fixed list of model groups.
        /// </summary>
        public bool CanBeSource
        {
            get { return canBeSource; }
            set { canBeSource = value; }
        }

        private bool canBeDestination;
        public bool CanBeDestination
        {
            get { return canBeDestination; }
            set { canBeDestination = value; }
        }

        /// <summary>
        /// Creates the three lists up front, so a new model never has null lists and the handler
        /// can append to them directly.
        /// </summary>
        public AccountModel()
        {
            supportlist_balance = new List<string>();
            media_Type = new List<string>();
            media_Size = new List<string>();
        }

    }
}
