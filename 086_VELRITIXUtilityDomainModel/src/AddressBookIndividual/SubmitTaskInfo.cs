/*
 * Data contract pairing a task name with an AddressBookIndividualSubmittingData value; the Name
 * arguments submitTaskInfo, taskName and addressBookIndividualBookSubmittingData, not the C#
 * names, define the wire format. Neither property checks for null.
 */
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.AddressBookIndividual
{
    [DataContract(Name = "submitTaskInfo")]
    public class SubmitTaskInfo
    {
        private string _taskName;
        private AddressBookIndividualSubmittingData _addressBookSubmittingData;

        [DataMember(Name = "taskName")]
        public string TaskName
        {
            get { return _taskName; }
            set { _taskName = value; }
        }

        [DataMember(Name = "addressBookIndividualBookSubmittingData")]
        public AddressBookIndividualSubmittingData SubmittingData
        {
            get { return _addressBookSubmittingData; }
            set { _addressBookSubmittingData = value; }
        }
    }
}
