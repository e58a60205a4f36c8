/*
 * Holds the flags that say which job fields a list type supports, plus nested grid column flags,
 * the list type and a fax flag. JobModelGroupHandler fills it by property name through reflection.
 * The property names here are therefore the values the configuration file must use, with exact
 * case.
 */
namespace VELRITIX.AccessDevice.JobController.ModelHandling
{
    public class SupportProperties
    {
        /// <summary>
        /// Every field flag starts false, so a field the configuration does not name reads as
        /// unsupported.
        /// </summary>
        private bool jobNumber = false;

        private bool status = false;

        private bool jobType = false;

        private bool jobName = false;

        private bool accountName = false;

        private bool userName = false;

        private bool loginUserName = false;

        private bool startTime = false;

        private bool endTime = false;

        private bool originalPages = false;

        private bool colorMono = false;

        private bool printedPages = false;

        private bool copies = false;

        private bool pages = false;

        private bool numberOfCompletedCopies = false;

        private bool senderInfo = false;

        private bool boxType = false;

        private bool destination = false;

        /// <summary>
        /// Replaced by a fresh instance in the constructor, so the getter returns an object unless
        /// a caller sets null.
        /// </summary>
        private SupportedGridColumns supportedGridColumns = null;

        /// <summary>
        /// The only flag that starts true, so a list type reads as supported unless the
        /// configuration sets IsSupported to false.
        /// </summary>
        private bool isSupported = true;

        /// <summary>
        /// Backing field of isFaxInstalled; the configuration can reach it only under that
        /// lower-case name.
        /// </summary>
        private bool isFax = false;

        /// <summary>
        /// Holds a JobListTypes value rather than a bool, so a support attribute, which is parsed
        /// as a bool, cannot set it.
        /// </summary>
        private JobController.JobListTypes jobType_;

        /// <summary>
        /// Creates the grid column flags up front, because GetSupportProperties writes into this
        /// instance when it reads a Destination element.
        /// </summary>
        public SupportProperties()
        {
            this.supportedGridColumns = new SupportedGridColumns();
        }

        public bool JobNumber
        {
            get
            {
                return this.jobNumber;
            }
            set
            {
                this.jobNumber = value;
            }
        }

        public bool Status
        {
            get
            {
                return this.status;
            }
            set
            {
                this.status = value;
            }
        }

        public bool JobType
        {
            get
            {
                return this.jobType;
            }
            set
            {
                this.jobType = value;
            }
        }

        public bool JobName
        {
            get
            {
                return this.jobName;
            }
            set
            {
                this.jobName = value;
            }
        }

        public bool AccountName
        {
            get
            {
                return this.accountName;
            }
            set
            {
                this.accountName = value;
            }
        }

        public bool UserName
        {
            get
            {
                return this.userName;
            }
            set
            {
                this.userName = value;
            }
        }

        public bool LoginUserName
        {
            get
            {
                return this.loginUserName;
            }
            set
            {
                this.loginUserName = value;
            }
        }

        public bool StartTime
        {
            get
            {
                return this.startTime;
            }
            set
            {
                this.startTime = value;
            }
        }

        public bool EndTime
        {
            get
            {
                return this.endTime;
            }
            set
            {
                this.endTime = value;
            }
        }

        public bool OriginalPages
        {
            get
            {
                return this.originalPages;
            }
            set
            {
                this.originalPages = value;
            }
        }

        public bool ColorMono
        {
            get
            {
                return this.colorMono;
            }
            set
            {
                this.colorMono = value;
            }
        }

        public bool PrintedPages
        {
            get
            {
                return this.printedPages;
            }
            set
            {
                this.printedPages = value;
            }
        }

        public bool Copies
        {
            get
            {
                return this.copies;
            }
            set
            {
                this.copies = value;
            }
        }

        public bool Pages
        {
            get
            {
                return this.pages;
            }
            set
            {
                this.pages = value;
            }
        }

        public bool NumberOfCompletedCopies
        {
            get
            {
                return this.numberOfCompletedCopies;
            }
            set
            {
                this.numberOfCompletedCopies = value;
            }
        }

        public bool SenderInfo
        {
            get
            {
                return this.senderInfo;
            }
            set
            {
                this.senderInfo = value;
            }
        }

        public bool BoxType
        {
            get
            {
                return this.boxType;
            }
            set
            {
                this.boxType = value;
            }
        }

        /// <summary>
        /// The configuration element that sets this flag also carries the nested
        /// SupportedGridColumns flags.
        /// </summary>
        public bool Destination
        {
            get
            {
                return this.destination;
            }
            set
            {
                this.destination = value;
            }
        }

        /// <summary>
        /// GetSupportProperties sets its column flags on whatever instance this holds.
        /// </summary>
        public SupportedGridColumns SupportedGridColumns
        {
            get
            {
                return this.supportedGridColumns;
            }
            set
            {
                this.supportedGridColumns = value;
            }
        }

        public bool IsSupported
        {
            get
            {
                return this.isSupported;
            }
            set
            {
                this.isSupported = value;
            }
        }

        /// <summary>
        /// Named in lower case, unlike the other properties; reflection lookups must use this exact
        /// name.
        /// </summary>
        public bool isFaxInstalled
        {
            get
            {
                return this.isFax;
            }
            set
            {
                this.isFax = value;
            }
        }

        public JobController.JobListTypes JobListType
        {
            get
            {
                return this.jobType_;
            }
            set
            {
                this.jobType_ = value;
            }
        }
    }
}
