/*
 * Holds thirteen optional alert flags, each a nullable bool that starts as null. Callers read and
 * write them through plain properties. Init registers every property name in the inherited
 * savePropertiesNames list, Reset sets all thirteen back to null, and Copy takes all thirteen from
 * another instance. Equals compares the flags one by one, but a null on either side counts as a
 * match. GetHashCode folds all thirteen values together with multiplier 31, counting null as zero.
 * ToString lists each flag as name = value.
 */
using System;
using System.Xml.Serialization;
using System.Text;
using System.Security.Cryptography.Xml;
using System.Security.Cryptography;

namespace VELRITIX.AccessDevice.DeviceController.Types
{
    /// <summary>
	///  Set or get various alerts (email notifications)
	/// </summary>
    public sealed class EventReportItems : BaseDeviceControllerType
    {
        /// <summary>
        ///  AddPaper
        /// </summary>		
        private bool? addPaper = null;

        /// <summary>
        ///  AddToner
        /// </summary>		
        private bool? addToner = null;

        /// <summary>
        ///  CoverOpen
        /// </summary>		
        private bool? coverOpen = null;

        /// <summary>
        ///  PaperJam
        /// </summary>		
        private bool? paperJam = null;

        /// <summary>
        ///  LowToner
        /// </summary>		
        private bool? lowToner = null;

        /// <summary>
        ///  AlmostFullWasteTonerBox
        /// </summary>		
        private bool? almostFullWasteTonerBox = null;

        /// <summary>
        ///  FullWasteTonerBox
        /// </summary>		
        private bool? fullWasteTonerBox = null;

        /// <summary>
        ///  AllOtherErrors
        /// </summary>		
        private bool? allOtherErrors = null;

        /// <summary>
        ///  NotifyWhenSanitizationStarts
        /// </summary>		
        private bool? notifyWhenSanitizationStarts = null;
        
        /// <summary>
        /// SyslogRecordsKeptAlert
        /// </summary>
        private bool? syslogRecordsKeptAlert = null;

        /// <summary>
        /// DetectUnknownProgTamper
        /// </summary>
        private bool? detectUnknownProgTamper = null;

        /// <summary>
        /// MaintenanceTime
        /// </summary>
        private bool? maintenanceTime = null;


        /// <summary>
        /// MaintenanceTimeSoon
        /// </summary>
        private bool? maintenanceTimeSoon = null;

       
        /// <summary>
        /// SetEventReportItemsResponse.AddPaper
        /// </summary>
        public bool? AddPaper
        {
            // Each property in this class only passes its backing field through, with no checks.
            // Null is both the starting value and the value Reset restores. Equals treats null as
            // matching any value, so leaving a flag null makes it neutral in comparisons.
            get
            {
                return addPaper;
            }
            set
            {
                addPaper = value;
            }
        }

        /// <summary>
        /// SetEventReportItemsResponse.AddToner
        /// </summary>
        public bool? AddToner
        {
            get
            {
                return addToner;
            }
            set
            {
                addToner = value;
            }
        }

        /// <summary>
        /// SetEventReportItemsResponse.CoverOpen
        /// </summary>
        public bool? CoverOpen
        {
            get
            {
                return coverOpen;
            }
            set
            {
                coverOpen = value;
            }
        }

        /// <summary>
        /// SetEventReportItemsResponse.PaperJam
        /// </summary>
        public bool? PaperJam
        {
            get
            {
                return paperJam;
            }
            set
            {
                paperJam = value;
            }
        }

        /// <summary>
        /// SetEventReportItemsResponse.LowToner
        /// </summary>
        public bool? LowToner
        {
            get
            {
                return lowToner;
            }
            set
            {
                lowToner = value;
            }
        }

        /// <summary>
        /// SetEventReportItemsResponse.AlmostFullWasteTonerBox
        /// </summary>
        public bool? AlmostFullWasteTonerBox
        {
            get
            {
                return almostFullWasteTonerBox;
            }
            set
            {
                almostFullWasteTonerBox = value;
            }
        }

        /// <summary>
        /// SetEventReportItemsResponse.FullWasteTonerBox
        /// </summary>
        public bool? FullWasteTonerBox
        {
            get
            {
                return fullWasteTonerBox;
            }
            set
            {
                fullWasteTonerBox = value;
            }
        }

        /// <summary>
        /// SetEventReportItemsResponse.AllOtherErrors
        /// </summary>
        public bool? AllOtherErrors
        {
            get
            {
                return allOtherErrors;
            }
            set
            {
                allOtherErrors = value;
            }
        }

        /// <summary>
        /// SetEventReportItemsResponse.NotifyWhenSanitizationStarts
        /// </summary>
        public bool? NotifyWhenSanitizationStarts
        {
            get
            {
                return notifyWhenSanitizationStarts;
            }
            set
            {
                notifyWhenSanitizationStarts = value;
            }
        }

        /// <summary>
        /// SetEventReportItemsResponse.SyslogRecordsKeptAlert
        /// </summary>
        public bool? SyslogRecordsKeptAlert
        {
            get
            {
                return syslogRecordsKeptAlert;
            }
            set
            {
                syslogRecordsKeptAlert = value;
            }
        }

        /// <summary>
        /// SetEventReportItemsResponse.DetectUnknownProgTamper
        /// </summary>
        public bool? DetectUnknownProgTamper
        {
            get
            {
                return detectUnknownProgTamper;
            }
            set
            {
                detectUnknownProgTamper = value;
            }
        }

        /// <summary>
        /// SetEventReportItemsResponse.MaintenanceTime
        /// </summary>
        public bool? MaintenanceTime
        {
            get
            {
                return maintenanceTime;
            }
            set
            {
                maintenanceTime = value;
            }
        }

        /// <summary>
        /// SetEventReportItemsResponse.MaintenanceTimeSoon
        /// </summary>
        public bool? MaintenanceTimeSoon
        {
            get
            {
                return maintenanceTimeSoon;
            }
            set
            {
                maintenanceTimeSoon = value;
            }
        }

        /// <summary>
        /// Registers the names of all thirteen properties in savePropertiesNames, which is
        /// inherited from BaseDeviceControllerType. The entries are plain strings, so each must
        /// match a property name exactly. If a property is renamed or added, its entry here has to
        /// be changed by hand to stay in step.
        /// </summary>
        protected override void Init()
        {
            savePropertiesNames.Add("AddPaper");
            savePropertiesNames.Add("AddToner");
            savePropertiesNames.Add("CoverOpen");
            savePropertiesNames.Add("PaperJam");
            savePropertiesNames.Add("LowToner");
            savePropertiesNames.Add("AlmostFullWasteTonerBox");
            savePropertiesNames.Add("FullWasteTonerBox");
            savePropertiesNames.Add("AllOtherErrors");
            savePropertiesNames.Add("NotifyWhenSanitizationStarts");
            savePropertiesNames.Add("SyslogRecordsKeptAlert");
            savePropertiesNames.Add("DetectUnknownProgTamper");
            savePropertiesNames.Add("MaintenanceTime");
            savePropertiesNames.Add("MaintenanceTimeSoon");
        }


		/// <summary>
        ///  Resets all data values to null
        /// </summary>
        public void Reset()
        {
            // Clears every flag through its setter. Because Equals treats null as a match, a reset
            // instance then equals any other EventReportItems, whatever that object's flags hold.
            AddPaper = null;
            AddToner = null;
            CoverOpen = null;
            PaperJam = null;
            LowToner = null;
            AlmostFullWasteTonerBox = null;
            FullWasteTonerBox = null;
            AllOtherErrors = null;
            NotifyWhenSanitizationStarts = null;
            SyslogRecordsKeptAlert = null;
            DetectUnknownProgTamper = null;
            MaintenanceTime = null;
            MaintenanceTimeSoon = null;
        }


        /// <summary>
        ///  Copy
        /// </summary>
        public void Copy(EventReportItems eventReportItem)
        {
            // Copies all thirteen values from the argument, nulls included, so this instance ends
            // up with the same settings as the argument. Passing null throws
            // NullReferenceException on the first read. The values are nullable bools, so later
            // changes to the source do not reach this copy.
            AddPaper = eventReportItem.AddPaper;
            AddToner = eventReportItem.AddToner;
            CoverOpen = eventReportItem.CoverOpen;
            PaperJam = eventReportItem.PaperJam;
            LowToner = eventReportItem.LowToner;
            AlmostFullWasteTonerBox = eventReportItem.AlmostFullWasteTonerBox;
            FullWasteTonerBox = eventReportItem.FullWasteTonerBox;
            AllOtherErrors = eventReportItem.AllOtherErrors;
            NotifyWhenSanitizationStarts = eventReportItem.NotifyWhenSanitizationStarts;
            SyslogRecordsKeptAlert = eventReportItem.SyslogRecordsKeptAlert;
            DetectUnknownProgTamper = eventReportItem.DetectUnknownProgTamper;
            MaintenanceTime = eventReportItem.MaintenanceTime;
            MaintenanceTimeSoon = eventReportItem.MaintenanceTimeSoon;
        }


        /// <summary>
        ///  Equals
        /// </summary>
        /// <param name="obj">object</param>
        /// <returns>true/false</returns>
        public override bool Equals(object obj)
        {
            // Same reference: equal at once, with no per-flag checks.
            if ((object)this == obj)
                return true;

            if (obj == null)
                return false;

            // The runtime types must match exactly. An instance of any other type is rejected here
            // before the cast, so the cast below cannot fail.
            if (GetType() != obj.GetType())
                return false;

            EventReportItems other = (EventReportItems)obj;

            // Each flag passes if either side is null or both hold the same bool. Example:
            // AddPaper true against AddPaper false gives false, while AddPaper true against
            // AddPaper null passes that flag. A false from any flag ends the && chain early.
            return (AddPaper == null || other.AddPaper == null || AddPaper.Equals(other.AddPaper))
                    && (AddToner == null || other.AddToner == null || AddToner.Equals(other.AddToner))
                    && (CoverOpen == null || other.CoverOpen == null || CoverOpen.Equals(other.CoverOpen))
                    && (PaperJam == null || other.PaperJam == null || PaperJam.Equals(other.PaperJam))
                    && (LowToner == null || other.LowToner == null || LowToner.Equals(other.LowToner))
                    && (AlmostFullWasteTonerBox == null || other.AlmostFullWasteTonerBox == null || AlmostFullWasteTonerBox.Equals(other.AlmostFullWasteTonerBox))
                    && (FullWasteTonerBox == null || other.FullWasteTonerBox == null || FullWasteTonerBox.Equals(other.FullWasteTonerBox))
                    && (AllOtherErrors == null || other.AllOtherErrors == null || AllOtherErrors.Equals(other.AllOtherErrors))
                    && (NotifyWhenSanitizationStarts == null || other.NotifyWhenSanitizationStarts == null || NotifyWhenSanitizationStarts.Equals(other.NotifyWhenSanitizationStarts))
                    && (SyslogRecordsKeptAlert == null || other.SyslogRecordsKeptAlert == null || SyslogRecordsKeptAlert.Equals(other.SyslogRecordsKeptAlert))
                    && (DetectUnknownProgTamper == null || other.DetectUnknownProgTamper == null || DetectUnknownProgTamper.Equals(other.DetectUnknownProgTamper))
                    && (MaintenanceTime == null || other.MaintenanceTime == null || MaintenanceTime.Equals(other.MaintenanceTime))
                    && (MaintenanceTimeSoon == null || other.MaintenanceTimeSoon == null || MaintenanceTimeSoon.Equals(other.MaintenanceTimeSoon));        
        }


        /// <summary>
        ///  GetHashCode
        /// </summary>
        /// <returns>hash code</returns>
        public override int GetHashCode()
        {

            // Uses the usual multiply-by-31-and-add scheme over all thirteen flags. Under C#'s
            // default unchecked arithmetic, the products wrap around when they go past the int
            // range.
            int prime = 31;
            int result = 1;
            // A null flag adds 0, and a set flag adds the bool's hash: 1 for true, 0 for false.
            // Example: AddPaper true gives 31*1+1 = 32. Then AddToner null gives 31*32+0 = 992.
            result = prime * result + ((AddPaper == null) ? 0 : AddPaper.GetHashCode());
            result = prime * result + ((AddToner == null) ? 0 : AddToner.GetHashCode());
            // Here the order differs from the declaration order. The first eight flags are taken
            // alphabetically and the last five in declaration order. Reordering these lines
            // changes every hash value.
            result = prime * result + ((AllOtherErrors == null) ? 0 : AllOtherErrors.GetHashCode());
            result = prime * result + ((AlmostFullWasteTonerBox == null) ? 0 : AlmostFullWasteTonerBox.GetHashCode());
            result = prime * result + ((CoverOpen == null) ? 0 : CoverOpen.GetHashCode());
            result = prime * result + ((FullWasteTonerBox == null) ? 0 : FullWasteTonerBox.GetHashCode());
            result = prime * result + ((LowToner == null) ? 0 : LowToner.GetHashCode());
            result = prime * result + ((PaperJam == null) ? 0 : PaperJam.GetHashCode());
            result = prime * result + ((NotifyWhenSanitizationStarts == null) ? 0 : NotifyWhenSanitizationStarts.GetHashCode());
            result = prime * result + ((SyslogRecordsKeptAlert == null) ? 0 : SyslogRecordsKeptAlert.GetHashCode());
            result = prime * result + ((DetectUnknownProgTamper == null) ? 0 : DetectUnknownProgTamper.GetHashCode());
            result = prime * result + ((MaintenanceTime == null) ? 0 : MaintenanceTime.GetHashCode());
            result = prime * result + ((MaintenanceTimeSoon == null) ? 0 : MaintenanceTimeSoon.GetHashCode());

            // A false flag and a null flag both add 0, so the two hash the same.
            return result;
        }

        /// <summary>
        ///  ToString
        /// </summary>
        /// <returns>information about object</returns>
        public override string ToString()
        {
            // Builds one line with a leading space before each entry and a semicolon after it.
            StringBuilder res = new StringBuilder();
            // A null flag is formatted as an empty string, giving " AddPaper = ;". A set flag
            // prints as True or False, as in " AddPaper = True;".
            res.AppendFormat(" AddPaper = {0};", AddPaper);
            res.AppendFormat(" AddToner = {0};", AddToner);
            res.AppendFormat(" CoverOpen = {0};", CoverOpen);
            res.AppendFormat(" PaperJam = {0};", PaperJam);
            res.AppendFormat(" LowToner = {0};", LowToner);
            res.AppendFormat(" AlmostFullWasteTonerBox = {0};", AlmostFullWasteTonerBox);
            res.AppendFormat(" FullWasteTonerBox = {0};", FullWasteTonerBox);
            res.AppendFormat(" AllOtherErrors = {0};", AllOtherErrors);
            res.AppendFormat(" NotifyWhenSanitizationStarts = {0};", NotifyWhenSanitizationStarts);
            res.AppendFormat(" SyslogRecordsKeptAlert = {0};", SyslogRecordsKeptAlert);
            res.AppendFormat(" DetectUnknownProgTamper = {0};", DetectUnknownProgTamper);
            res.AppendFormat(" MaintenanceTime = {0};", MaintenanceTime);
            res.AppendFormat(" MaintenanceTimeSoon = {0};", MaintenanceTimeSoon);
            // The result is used only as text. Nothing in this class parses it back.
            return res.ToString();
        }
    }
}
