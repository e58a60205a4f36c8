namespace VELRITIX.Utility.DomainModel.CertificateManagement
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Certificate subject alternative names
    /// </summary>
    [DataContract(Name = "subjectAlternativeNames")]
    public class SubjectAlternativeNames
    {
        /// <summary>
        /// First SAN type
        /// </summary>
        [DataMember(Name = "san1Type")]
        public string San1Type { get; set; }

        /// <summary>
        /// First SAN value
        /// </summary>
        [DataMember(Name = "san1Value")]
        public string San1Value { get; set; }

        /// <summary>
        /// Second SAN type
        /// </summary>
        [DataMember(Name = "san2Type")]
        public string San2Type { get; set; }

        /// <summary>
        /// Second SAN value
        /// </summary>
        [DataMember(Name = "san2Value")]
        public string San2Value { get; set; }

        /// <summary>
        /// Third SAN type
        /// </summary>
        [DataMember(Name = "san3Type")]
        public string San3Type { get; set; }

        /// <summary>
        /// Third SAN value
        /// </summary>
        [DataMember(Name = "san3Value")]
        public string San3Value { get; set; }

        /// <summary>
        /// Fourth SAN type
        /// </summary>
        [DataMember(Name = "san4Type")]
        public string San4Type { get; set; }

        /// <summary>
        /// Fourth SAN value
        /// </summary>
        [DataMember(Name = "san4Value")]
        public string San4Value { get; set; }

        /// <summary>
        /// Fifth SAN type
        /// </summary>
        [DataMember(Name = "san5Type")]
        public string San5Type { get; set; }

        /// <summary>
        /// Fifth SAN value
        /// </summary>
        [DataMember(Name = "san5Value")]
        public string San5Value { get; set; }
    }
}
