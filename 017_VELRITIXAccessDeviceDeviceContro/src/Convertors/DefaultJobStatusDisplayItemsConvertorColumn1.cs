#pragma warning disable 1591
namespace VELRITIX.AccessDevice.DeviceController.Convertors
{
    using System.Collections.Generic;
    using System.Linq;
    using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;

    /// <summary>
    /// Base converter class for PrintJobStatusDisplayItems, SendJobStatusDisplayItems and StoreJobStatusDisplayItems
    /// </summary>
    internal abstract class BaseStatusJobConverter : IPropertyConvertor
    {
        /// <summary>
        /// Dictionary from the server
        /// </summary>
        private readonly Dictionary<string, string> VO2UiDict = new Dictionary<string, string>();

        /// <summary>
        /// Dictionary for the UI
        /// </summary>
        private readonly Dictionary<string, string> UI2VoDict = new Dictionary<string, string>();

        /// <summary>
        /// The column to support - allows to map ui labels in dico with column location ui
        /// </summary>
        private int column;

        /// <summary>
        /// Listing of string to code VO - do not use Enum as we are dealing by column
        /// </summary>
        /// <returns>
        /// The UI items listing
        /// </returns>
        protected abstract string[][] Listing();

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="_column">Column to support</param>
        protected BaseStatusJobConverter(int _column)
        {
            // This is the zero-based index of the single column this converter reads and writes.
            // Vo2Ui and Ui2Vo both index lists at this position, so every list passed in must have
            // more than this many items.
            this.column = _column;
        }

        /// <summary>
        /// Initialize the convertor
        /// </summary>
        /// <param name="valueMap">The value map</param>
        /// <param name="prop">The property being loaded</param>
        public void Initialize(List<System.Xml.XmlNode> valueMap, KmwsDeviceController.KmwsProperty prop)
        {
            // The value map from the caller is ignored. Each mapping comes from the subclass
            // Listing, where item 0 is the VO enum name and item 1 is the UI label.
            string[][] listing = this.Listing();
            for (int i = 0; i < listing.Length; i++)
            {
                string voValue = listing[i][0];
                string uiValue = listing[i][1];
                // Labels and enum names must be unique within a listing. A repeated one would
                // overwrite an earlier entry in that direction.
                this.VO2UiDict[voValue] = uiValue;
                this.UI2VoDict[uiValue] = voValue;
            }
        }

        /// <summary>
        /// Convert the VO object into a native UI object
        /// </summary>
        /// <param name="obj">The VO object</param>
        /// <returns>The UI object</returns>
        public object Vo2Ui(object obj)
        {
            // A list shorter than column + 1 makes the indexing below throw
            // IndexOutOfRangeException, and nothing here catches it.
            string[] list = obj as string[];

            if (list == null)
            {
                return null;
            }

            // Columns up to the supported one - those not visible to be empty
            var results = Enumerable.Repeat(string.Empty, this.column + 1).ToArray();

            // Get the UI representation
            string vo = list[this.column];
            // An enum name with no label shows as an empty string instead of failing.
            string ui = this.VO2UiDict.ContainsKey(vo) ? this.VO2UiDict[vo] : string.Empty;
            results[this.column] = ui;

            // Return the list back to the UI
            return new System.Collections.ArrayList(results);
        }

        /// <summary>
        /// Convert the native UI object into a VO object
        /// </summary>
        /// <param name="obj">The UI object</param>
        /// <returns>The VO object</returns>
        public object Ui2Vo(object obj)
        {
            var list = obj as System.Collections.IList;

            if (list == null)
            {
                return null;
            }

            // Columns up to the supported one - those not visible to be empty
            var results = Enumerable.Repeat(string.Empty, this.column + 1).ToArray();

            // Get the VO representation
            string ui = list[this.column].ToString();
            string vo = this.UI2VoDict.ContainsKey(ui) ? this.UI2VoDict[ui] : string.Empty;
            // The result keeps the same layout as in Vo2Ui, with only this column filled and
            // earlier positions empty.
            results[this.column] = vo;

            // Return the list back to the VO
            return results;
        }
    }

    /// <summary>
    /// Converts a multiselect listbox for those in the Default Job Status Display Items
    /// </summary>
    internal class BasePrintJobStatusDisplayItemsConvertor : BaseStatusJobConverter
    {
        /// <summary>
        /// ItemName in the DefaultJobStatusDisplayItems
        /// </summary>
        public const string PRINT_JOB_STATUS_DISPLAY_ITEM_JOB_NAME_CHOICE = "Job name";

        /// <summary>
        /// ItemName in the DefaultJobStatusDisplayItems
        /// </summary>
        public const string PRINT_JOB_STATUS_DISPLAY_ITEM_USER_NAME_CHOICE = "User name";

        /// <summary>
        /// ItemName in the DefaultJobStatusDisplayItems
        /// </summary>
        public const string PRINT_JOB_STATUS_DISPLAY_ITEM_COPIES_CHOICE = "Printed pages x copies";

        /// <summary>
        /// ItemName in the DefaultJobStatusDisplayItems
        /// </summary>
        public const string PRINT_JOB_STATUS_DISPLAY_ITEM_ORIGINAL_INFORMATION_CHOICE = "Color/Black & White";

        /// <summary>
        /// ItemName in the DefaultJobStatusDisplayItems
        /// </summary>
        public const string PRINT_JOB_STATUS_DISPLAY_ITEM_PRINT_OUT_COUNT_CHOICE = "Total printed pages";

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="_column">Column to support - PrintJobStatusDisplayItemsConvertorColumn1 or PrintJobStatusDisplayItemsConvertorColumn2</param>
        protected BasePrintJobStatusDisplayItemsConvertor(int _column)
            : base(_column)
        {
        }

        /// <summary>
        /// Listing of string to code VO - do not use Enum as we are dealing by column
        /// </summary>
        /// <returns>
        /// The UI items listing
        /// </returns>
        protected override string[][] Listing()
        {
            // Each row is an enum name from ToString paired with its label. Adding an enum value
            // to the mapping means adding a row here.
            return new string[][]
            {
                new string[] { PRINT_JOB_STATUS_DISPLAY_ITEM_TYPE.JOB_NAME.ToString(), PRINT_JOB_STATUS_DISPLAY_ITEM_JOB_NAME_CHOICE },
                new string[] { PRINT_JOB_STATUS_DISPLAY_ITEM_TYPE.USER_NAME.ToString(), PRINT_JOB_STATUS_DISPLAY_ITEM_USER_NAME_CHOICE },
                new string[] { PRINT_JOB_STATUS_DISPLAY_ITEM_TYPE.COPIES.ToString(), PRINT_JOB_STATUS_DISPLAY_ITEM_COPIES_CHOICE },
                new string[] { PRINT_JOB_STATUS_DISPLAY_ITEM_TYPE.ORIGINAL_INFORMATION.ToString(), PRINT_JOB_STATUS_DISPLAY_ITEM_ORIGINAL_INFORMATION_CHOICE },
                new string[] { PRINT_JOB_STATUS_DISPLAY_ITEM_TYPE.PRINT_OUT_COUNT.ToString(), PRINT_JOB_STATUS_DISPLAY_ITEM_PRINT_OUT_COUNT_CHOICE },
            };
        }
    }

    /// <summary>
    /// Converts a multiselect listbox for those in the Default Job Status Display Items > PrintJobStatusDisplayItems - Column 1
    /// </summary>
    internal class PrintJobStatusDisplayItemsConvertorColumn1 : BasePrintJobStatusDisplayItemsConvertor
    {
        /// <summary>
        /// Column supported by this convertor
        /// </summary>
        private const int Column = 0;

        /// <summary>
        /// Constructor with column = 0 - we have 2 displays
        /// </summary>
        public PrintJobStatusDisplayItemsConvertorColumn1()
            : base(Column)
        {
        }
    }

    /// <summary>
    /// Converts a multiselect listbox for those in the Default Job Status Display Items > PrintJobStatusDisplayItems - Column 2
    /// </summary>
    internal class PrintJobStatusDisplayItemsConvertorColumn2 : BasePrintJobStatusDisplayItemsConvertor
    {
        /// <summary>
        /// Column supported by this convertor
        /// </summary>
        private const int Column = 1;

        /// <summary>
        /// Constructor with column = 1 - we have 2 displays
        /// </summary>
        public PrintJobStatusDisplayItemsConvertorColumn2()
            : base(Column)
        {
        }
    }

    /// <summary>
    /// Converts a multiselect listbox for those in the Default Job Status Display Items
    /// </summary>
    internal class BaseSendJobStatusDisplayItemsConvertor : BaseStatusJobConverter
    {
        /// <summary>
        /// ItemName in the DefaultJobStatusDisplayItems
        /// </summary>
        public const string SEND_JOB_STATUS_DISPLAY_ITEM_DESTINATION_CHOICE = "Destination";

        /// <summary>
        /// ItemName in the DefaultJobStatusDisplayItems
        /// </summary>
        public const string SEND_JOB_STATUS_DISPLAY_ITEM_USER_NAME_CHOICE = "User name";

        /// <summary>
        /// ItemName in the DefaultJobStatusDisplayItems
        /// </summary>
        public const string SEND_JOB_STATUS_DISPLAY_ITEM_JOB_NAME_CHOICE = "Job name";

        /// <summary>
        /// ItemName in the DefaultJobStatusDisplayItems
        /// </summary>
        public const string SEND_JOB_STATUS_DISPLAY_ITEM_ORIGINAL_PAGES_CHOICE = "Original pages";

        /// <summary>
        /// ItemName in the DefaultJobStatusDisplayItems
        /// </summary>
        public const string SEND_JOB_STATUS_DISPLAY_ITEM_ORIGINAL_INFORMATION_CHOICE = "Color/Black & White";

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="_column">Column to support - SendJobStatusDisplayItemsConvertorColumn1 or SendJobStatusDisplayItemsConvertorColumn2</param>
        protected BaseSendJobStatusDisplayItemsConvertor(int _column)
            : base(_column)
        {
        }

        /// <summary>
        /// Listing of string to code VO - do not use Enum as we are dealing by column
        /// </summary>
        /// <returns>
        /// The UI items listing
        /// </returns>
        protected override string[][] Listing()
        {
            // This is the same row layout as the print listing, using the send job enum.
            return new string[][]
            {
                new string[] { SEND_JOB_STATUS_DISPLAY_ITEM_TYPE.DESTINATION.ToString(), SEND_JOB_STATUS_DISPLAY_ITEM_DESTINATION_CHOICE },
                new string[] { SEND_JOB_STATUS_DISPLAY_ITEM_TYPE.USER_NAME.ToString(), SEND_JOB_STATUS_DISPLAY_ITEM_USER_NAME_CHOICE },
                new string[] { SEND_JOB_STATUS_DISPLAY_ITEM_TYPE.JOB_NAME.ToString(), SEND_JOB_STATUS_DISPLAY_ITEM_JOB_NAME_CHOICE },
                new string[] { SEND_JOB_STATUS_DISPLAY_ITEM_TYPE.ORIGINAL_PAGES.ToString(), SEND_JOB_STATUS_DISPLAY_ITEM_ORIGINAL_PAGES_CHOICE },
                new string[] { SEND_JOB_STATUS_DISPLAY_ITEM_TYPE.ORIGINAL_INFORMATION.ToString(), SEND_JOB_STATUS_DISPLAY_ITEM_ORIGINAL_INFORMATION_CHOICE },
            };
        }
    }

    /// <summary>
    /// Converts a multiselect listbox for those in the Default Job Status Display Items > SendJobStatusDisplayItemsConvertor - Column 1
    /// </summary>
    internal class SendJobStatusDisplayItemsConvertorColumn1 : BaseSendJobStatusDisplayItemsConvertor
    {
        /// <summary>
        /// Column supported by this convertor
        /// </summary>
        private const int Column = 0;

        /// <summary>
        /// Constructor with column = 0 - we have 2 displays
        /// </summary>
        public SendJobStatusDisplayItemsConvertorColumn1()
            : base(Column)
        {
        }
    }

    /// <summary>
    /// Converts a multiselect listbox for those in the Default Job Status Display Items > SendJobStatusDisplayItemsConvertor - Column 2
    /// </summary>
    internal class SendJobStatusDisplayItemsConvertorColumn2 : BaseSendJobStatusDisplayItemsConvertor
    {
        /// <summary>
        /// Column supported by this convertor
        /// </summary>
        private const int Column = 1;

        /// <summary>
        /// Constructor with column = 1 - we have 2 displays
        /// </summary>
        public SendJobStatusDisplayItemsConvertorColumn2()
            : base(Column)
        {
        }
    }

    /// <summary>
    /// Converts a multiselect listbox for those in the Default Job Status Display Items
    /// </summary>
    internal class BaseStoreJobStatusDisplayItemsConvertor : BaseStatusJobConverter
    {
        /// <summary>
        /// ItemName in the DefaultJobStatusDisplayItems
        /// </summary>
        public const string STORE_JOB_STATUS_DISPLAY_ITEM_JOB_NAME_CHOICE = "Job name";

        /// <summary>
        /// ItemName in the DefaultJobStatusDisplayItems
        /// </summary>
        public const string STORE_JOB_STATUS_DISPLAY_ITEM_USER_NAME_CHOICE = "User name";

        /// <summary>
        /// ItemName in the DefaultJobStatusDisplayItems
        /// </summary>
        public const string STORE_JOB_STATUS_DISPLAY_ITEM_ORIGINAL_PAGES_CHOICE = "Original pages";

        /// <summary>
        /// ItemName in the DefaultJobStatusDisplayItems
        /// </summary>
        public const string STORE_JOB_STATUS_DISPLAY_ITEM_ORIGINAL_INFORMATION_CHOICE = "Color/Black & White";

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="_column">Column to support - StoreJobStatusDisplayItemsConvertorColumn1 or StoreJobStatusDisplayItemsConvertorColumn2</param>
        protected BaseStoreJobStatusDisplayItemsConvertor(int _column)
            : base(_column)
        {
        }

        /// <summary>
        /// Listing of string to code VO - do not use Enum as we are dealing by column
        /// </summary>
        /// <returns>
        /// The UI items listing
        /// </returns>
        protected override string[][] Listing()
        {
            // The store listing has four rows and no destination row. A store value outside these
            // four shows as empty in Vo2Ui.
            return new string[][]
            {
                new string[] { STORE_JOB_STATUS_DISPLAY_ITEM_TYPE.JOB_NAME.ToString(), STORE_JOB_STATUS_DISPLAY_ITEM_JOB_NAME_CHOICE },
                new string[] { STORE_JOB_STATUS_DISPLAY_ITEM_TYPE.USER_NAME.ToString(), STORE_JOB_STATUS_DISPLAY_ITEM_USER_NAME_CHOICE },
                new string[] { STORE_JOB_STATUS_DISPLAY_ITEM_TYPE.ORIGINAL_PAGES.ToString(), STORE_JOB_STATUS_DISPLAY_ITEM_ORIGINAL_PAGES_CHOICE },
                new string[] { STORE_JOB_STATUS_DISPLAY_ITEM_TYPE.ORIGINAL_INFORMATION.ToString(), STORE_JOB_STATUS_DISPLAY_ITEM_ORIGINAL_INFORMATION_CHOICE },
            };
        }
    }

    /// <summary>
    /// Converts a multiselect listbox for those in the Default Job Status Display Items > StoreJobStatusDisplayItems - Column 1
    /// </summary>
    internal class StoreJobStatusDisplayItemsConvertorColumn1 : BaseStoreJobStatusDisplayItemsConvertor
    {
        /// <summary>
        /// Column supported by this convertor
        /// </summary>
        private const int Column = 0;

        /// <summary>
        /// Constructor with column = 0 - we have 2 displays
        /// </summary>
        public StoreJobStatusDisplayItemsConvertorColumn1()
            : base(Column)
        {
        }
    }

    /// <summary>
    /// Converts a multiselect listbox for those in the Default Job Status Display Items > StoreJobStatusDisplayItems - Column 2
    /// </summary>
    internal class StoreJobStatusDisplayItemsConvertorColumn2 : BaseStoreJobStatusDisplayItemsConvertor
    {
        /// <summary>
        /// Column supported by this convertor
        /// </summary>
        private const int Column = 1;

        /// <summary>
        /// Constructor with column = 1 - we have 2 displays
        /// </summary>
        public StoreJobStatusDisplayItemsConvertorColumn2()
            : base(Column)
        {
        }
    }
}
