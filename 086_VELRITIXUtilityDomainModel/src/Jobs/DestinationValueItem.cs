using System.Runtime.Serialization;
using Microsoft.AspNetCore.Mvc;

namespace VELRITIX.Utility.DomainModel.Jobs
{   
    /// <summary>
    ///  Class DestinationValueItem - Represents the properties of job destinations
    /// </summary>
    [DataContract(Name="destinationValueItem")]
    public class DestinationValueItem
    {   
        /// <summary>
        /// Every int member defaults to 0 when it is missing from the form or body.
        /// </summary>
        private int _type;
        private string _destination;
        private int _port;
        private int _jobResult;
        /// <summary>
        /// GET/SET Type - represents a job type destination e.g a device
        /// </summary>
        [FromForm(Name="type")]
        [DataMember(Name="type")]
        public int Type { get => _type; set => _type = value; }
        /// <summary>
        /// GET/SET Destination - represetns IP Address of discovered device
        /// </summary>
        [FromForm(Name="destination")]
        [DataMember(Name="destination")]
        public string Destination { get => _destination; set => _destination = value; }
        /// <summary>
        /// GET/SET Port - represents the port on which the device was found
        /// </summary>
        [FromForm(Name="port")]
        [DataMember(Name="port")]
        public int Port { get => _port; set => _port = value; }
        /// <summary>
        /// GET/SET JobResult - represents the job result eg. successful/failed
        /// </summary>
        [FromForm(Name="jobResult")]
        [DataMember(Name="jobResult")]
        public int JobResult { get => _jobResult; set => _jobResult = value; }
    }
}
