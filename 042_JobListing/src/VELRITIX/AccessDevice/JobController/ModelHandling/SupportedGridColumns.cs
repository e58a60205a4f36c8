/*
 * Holds the grid column flags that JobModelGroupHandler sets by property name from the elements
 * nested under a Destination entry.
 */
namespace VELRITIX.AccessDevice.JobController.ModelHandling
{
    public class SupportedGridColumns
    {
        /// <summary>
        /// All flags start false, so a column the configuration does not name reads as unsupported.
        /// </summary>
        private bool type = false;

        private bool destinationAddress = false;

        private bool jobResult = false;

        private bool port = false;

        private bool emailType = false;

        /// <summary>
        /// These property names, with exact case, are the values the nested elements' property
        /// attributes must use.
        /// </summary>
        public bool Type
        {
            get
            {
                return this.type;
            }
            set
            {
                this.type = value;
            }
        }

        public bool DestinationAddress
        {
            get
            {
                return this.destinationAddress;
            }
            set
            {
                this.destinationAddress = value;
            }
        }

        public bool JobResult
        {
            get
            {
                return this.jobResult;
            }
            set
            {
                this.jobResult = value;
            }
        }

        public bool Port
        {
            get
            {
                return this.port;
            }
            set
            {
                this.port = value;
            }
        }

        public bool EmailType
        {
            get
            {
                return this.emailType;
            }
            set
            {
                this.emailType = value;
            }
        }
    }
}
